// Stand-in for Unity's AsyncOperation: a coroutine yielding it resumes once isDone. Stand-in code that
// starts an operation finishes it with Complete() (safe from any thread) and may report SetProgress.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_IsDone;
        volatile float m_Progress;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_Progress; }
        }

        public int priority { get; set; }

        public bool allowSceneActivation { get; set; } = true;

        internal void SetProgress(float value)
        {
            m_Progress = value;
        }

        internal void Complete()
        {
            m_Progress = 1f;
            m_IsDone = true;
        }
    }
}
