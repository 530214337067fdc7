// Stand-in for Unity's MonoBehaviour.Invoke / InvokeRepeating timers: methods called by name once
// Time.time reaches their time, checked once a frame by PlayerLoop. Destroying the behaviour cancels them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Invoker
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string methodName;
            public double due;
            public double repeatRate;
            public bool cancelled;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            s_Entries.Add(new Entry { owner = owner, methodName = methodName, due = Time.s_Time + time, repeatRate = repeatRate });
        }

        internal static void Cancel(MonoBehaviour owner, string methodName)
        {
            foreach (Entry entry in s_Entries)
            {
                if (entry.owner == (object)owner && (methodName == null || entry.methodName == methodName))
                {
                    entry.cancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            foreach (Entry entry in s_Entries)
            {
                if (!entry.cancelled && entry.owner == (object)owner && (methodName == null || entry.methodName == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        // One call per timer and frame; a repeating one is then due repeatRate later.
        internal static void Run()
        {
            int count = s_Entries.Count;
            for (int i = 0; i < count; i++)
            {
                Entry entry = s_Entries[i];
                if (entry.cancelled || Time.s_Time + 1e-5 < entry.due)
                {
                    continue;
                }
                if (entry.owner.m_Destroyed)
                {
                    entry.cancelled = true;
                    continue;
                }
                if (entry.repeatRate > 0)
                {
                    entry.due += entry.repeatRate;
                }
                else
                {
                    entry.cancelled = true;
                }
                MethodInfo method = MessageDispatch.Find(entry.owner.GetType(), entry.methodName);
                if (method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.methodName + " couldn't be called.");
                    entry.cancelled = true;
                    continue;
                }
                MessageDispatch.Call(entry.owner, method, null);
            }
            s_Entries.RemoveAll(e => e.cancelled);
        }

        internal static void Clear()
        {
            s_Entries.Clear();
        }
    }
}
