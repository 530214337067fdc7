// Stand-in for Unity's MonoBehaviour: the script base class. Its messages (Awake, Start, Update, ...) are
// found by name and sent by PlayerLoop; coroutines run in Coroutine, Invoke timers in Core/Invoker.cs.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;
        internal bool m_DeferQueued;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null.");
                return null;
            }
            if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.StopAll(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Invoker.Add(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Invoker.Add(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Invoker.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Invoker.Cancel(this, methodName);
        }

        public bool IsInvoking()
        {
            return Invoker.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return Invoker.IsInvoking(this, methodName);
        }
    }
}
