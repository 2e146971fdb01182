// Stand-in for the engine's coroutines: an IEnumerator stepped once a frame, WaitForSeconds by Time.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        private IEnumerator m_Routine;
        private float m_WaitUntil = -1.0f;
        private Coroutine m_WaitFor;
        internal bool m_bDone;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        internal void Step()
        {
            if (m_bDone || Time.time < m_WaitUntil || (m_WaitFor != null && !m_WaitFor.m_bDone))
            {
                return;
            }
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (System.Exception ex)
            {
                // As the engine does: the exception is logged and only this coroutine ends.
                Debug.LogException(ex);
                more = false;
            }
            if (!more)
            {
                m_bDone = true;
                return;
            }
            object current = m_Routine.Current;
            m_WaitUntil = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).m_Seconds : -1.0f;
            m_WaitFor = current as Coroutine;
            if (current is IEnumerator)
            {
                m_WaitFor = m_Owner.StartCoroutine((IEnumerator)current);
            }
        }
    }
}
