// Stand-in for Unity's UnityEngine.Events.UnityEvent.
namespace UnityEngine.Events
{
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokeAll(arg0);
        }
    }
}
