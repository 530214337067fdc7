// Stand-in for Unity's CustomYieldInstruction: a coroutine yielding one waits while keepWaiting is true
// (checked once a frame). WWW derives from it.
using System.Collections;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }
}
