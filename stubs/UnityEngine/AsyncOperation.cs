// Stand-in for the Unity engine: AsyncOperation, the handle of a background scene load.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;

        public bool isDone { get { return m_done; } }
    }
}
