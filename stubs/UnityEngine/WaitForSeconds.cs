// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes once scaled Time.time has
// advanced by the given seconds (at the earliest in the next frame).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}
