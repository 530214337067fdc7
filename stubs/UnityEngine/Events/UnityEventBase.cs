// Stand-in for Unity's UnityEngine.Events: listeners kept in order and called in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        protected void InvokeAll(params object[] args)
        {
            foreach (Delegate listener in listeners.ToArray())
            {
                listener.DynamicInvoke(args);
            }
        }
    }
}
