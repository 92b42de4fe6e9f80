// Scene 1: the prize wheel, the diamond shop, the rewarded ad and the other menus.
namespace Example
{
    public static partial class GameScene
    {
        static void Extras()
        {
        }
    }
}
