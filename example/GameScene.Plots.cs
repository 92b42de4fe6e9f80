// Scene 1: the plots with their construction, the plan shop, and the buildings to repair.
namespace Example
{
    public static partial class GameScene
    {
        static void Plots()
        {
        }
    }
}
