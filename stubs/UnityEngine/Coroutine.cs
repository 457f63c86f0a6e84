// Stand-in for the Unity engine: Coroutine, a running IEnumerator and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal bool m_done;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        int m_yieldFrame;
        double m_until = double.NegativeInfinity;
        AsyncOperation m_operation;
        Coroutine m_inner;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        // Never resumes in the frame it yielded; then per what it yielded.
        internal bool Ready
        {
            get
            {
                if (Time.s_frameCount <= m_yieldFrame) return false;
                if (m_operation != null) return m_operation.isDone;
                if (m_inner != null) return m_inner.m_done;
                return Time.s_time + Time.Epsilon >= m_until;
            }
        }

        // Runs to the next yield; nested IEnumerators run in place.
        internal void Advance()
        {
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " (in a coroutine of " + m_owner.GetType().Name + ")\n" + e.StackTrace);
                    m_done = true;
                    return;
                }
                if (m_done) return;
                if (!more)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0) m_done = true;
                    continue;
                }
                object y = top.Current;
                m_yieldFrame = Time.s_frameCount;
                m_until = double.NegativeInfinity;
                m_operation = null;
                m_inner = null;
                if (y is IEnumerator) { m_stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) m_until = Time.s_time + ((WaitForSeconds)y).m_Seconds;
                else if (y is AsyncOperation) m_operation = (AsyncOperation)y;
                else if (y is Coroutine) m_inner = (Coroutine)y;
                // Anything else yielded, null included, waits only for the next frame. In Unity,
                // WaitForFixedUpdate resumes after the next fixed step and WaitForEndOfFrame
                // resumes at the end of the same frame.
                return;
            }
        }
    }
}
