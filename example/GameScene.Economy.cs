// Scene 1: the warehouse, orders, recycling, energy, tutorial and office.
namespace Example
{
    public static partial class GameScene
    {
        static void Economy()
        {
        }
    }
}
