// Scene 1: traffic and the car wash.
namespace Example
{
    public static partial class GameScene
    {
        static void Traffic()
        {
        }
    }
}
