// Stand-in for Unity's Coroutine, and the scheduler that runs coroutines. A step runs the routine to its
// next yield; what it yields decides when the next step runs: null or anything else - next frame;
// WaitForSeconds - once Time.time has advanced enough; WaitForEndOfFrame - at the end of the frame;
// AsyncOperation - once isDone; an IEnumerator (CustomYieldInstruction too) - started as a nested
// coroutine and waited for; a Coroutine - waited for. A coroutine stops when its MonoBehaviour is
// destroyed or its GameObject deactivated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait
        {
            None,
            NextFrame,
            Seconds,
            EndOfFrame,
            Operation,
            Routine,
        }

        static readonly List<Coroutine> s_All = new List<Coroutine>();
        static int s_EndOfFramePhase;

        readonly MonoBehaviour m_Owner;
        readonly IEnumerator m_Routine;
        readonly Coroutine m_NestedIn;
        bool m_Done;
        Wait m_Wait;
        int m_Stamp;
        double m_ResumeAt;
        AsyncOperation m_Operation;
        Coroutine m_WaitFor;
        List<Coroutine> m_Waiters;

        Coroutine(MonoBehaviour owner, IEnumerator routine, Coroutine nestedIn)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_NestedIn = nestedIn;
        }

        // Registers the coroutine and runs its first step at once, as Unity does.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, Coroutine nestedIn)
        {
            Coroutine coroutine = new Coroutine(owner, routine, nestedIn);
            s_All.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        bool OwnerAlive
        {
            get { return !m_Owner.m_Destroyed && m_Owner.m_GameObject != null && m_Owner.m_GameObject.activeInHierarchy; }
        }

        void Step()
        {
            while (!m_Done)
            {
                if (!OwnerAlive)
                {
                    Stop();
                    return;
                }
                m_Wait = Wait.None;
                object current;
                try
                {
                    if (!m_Routine.MoveNext())
                    {
                        Finish();
                        return;
                    }
                    current = m_Routine.Current;
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    Finish();
                    return;
                }
                Coroutine waitFor = current as Coroutine;
                if (current is IEnumerator nested)
                {
                    waitFor = Start(m_Owner, nested, this);
                }
                if (waitFor != null)
                {
                    if (waitFor.m_Done)
                    {
                        continue;
                    }
                    m_Wait = Wait.Routine;
                    m_WaitFor = waitFor;
                    (waitFor.m_Waiters ??= new List<Coroutine>()).Add(this);
                    return;
                }
                m_Stamp = Time.frameCount;
                if (current is WaitForSeconds seconds)
                {
                    m_Wait = Wait.Seconds;
                    m_ResumeAt = Time.s_Time + seconds.m_Seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    m_Wait = Wait.EndOfFrame;
                    m_Stamp = s_EndOfFramePhase;
                }
                else if (current is AsyncOperation operation)
                {
                    m_Wait = Wait.Operation;
                    m_Operation = operation;
                }
                else
                {
                    m_Wait = Wait.NextFrame;
                }
                return;
            }
        }

        void Finish()
        {
            m_Done = true;
            if (m_Waiters == null)
            {
                return;
            }
            foreach (Coroutine waiter in m_Waiters)
            {
                if (!waiter.m_Done && waiter.m_WaitFor == this)
                {
                    waiter.m_WaitFor = null;
                    waiter.Step();
                }
            }
            m_Waiters = null;
        }

        // Stops this coroutine and the nested one it waits for; coroutines waiting on it stay waiting.
        internal void Stop()
        {
            if (m_Done)
            {
                return;
            }
            m_Done = true;
            if (m_WaitFor != null && m_WaitFor.m_NestedIn == this)
            {
                m_WaitFor.Stop();
            }
        }

        // Stops the owner's coroutines, or only those running the given enumerator.
        internal static void StopAll(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine coroutine in s_All.ToArray())
            {
                if (coroutine.m_Owner == (object)owner && (routine == null || coroutine.m_Routine == routine))
                {
                    coroutine.Stop();
                }
            }
        }

        bool Ready(bool endOfFrame)
        {
            switch (m_Wait)
            {
                case Wait.NextFrame:
                    return !endOfFrame && Time.frameCount > m_Stamp;
                case Wait.Seconds:
                    return !endOfFrame && Time.frameCount > m_Stamp && Time.s_Time + 1e-5 >= m_ResumeAt;
                case Wait.Operation:
                    return !endOfFrame && Time.frameCount > m_Stamp && m_Operation.isDone;
                case Wait.EndOfFrame:
                    return endOfFrame && m_Stamp < s_EndOfFramePhase;
                default:
                    return false;
            }
        }

        // Resumes the coroutines whose wait is over; those started during the phase wait for the next.
        internal static void RunPhase(bool endOfFrame)
        {
            if (endOfFrame)
            {
                s_EndOfFramePhase++;
            }
            int count = s_All.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine coroutine = s_All[i];
                if (coroutine.m_Done)
                {
                    continue;
                }
                if (!coroutine.OwnerAlive)
                {
                    coroutine.Stop();
                }
                else if (coroutine.Ready(endOfFrame))
                {
                    coroutine.Step();
                }
            }
            s_All.RemoveAll(c => c.m_Done);
        }

        internal static void Clear()
        {
            foreach (Coroutine coroutine in s_All)
            {
                coroutine.m_Done = true;
            }
            s_All.Clear();
        }
    }
}
