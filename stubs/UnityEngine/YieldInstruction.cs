// Stand-in for the Unity engine: YieldInstruction, the base of what coroutines yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
