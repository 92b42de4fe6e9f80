// Scene 1: the gas station and the hotel.
namespace Example
{
    public static partial class GameScene
    {
        static void Stations()
        {
        }
    }
}
