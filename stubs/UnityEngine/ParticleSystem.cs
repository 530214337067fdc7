// Stand-in for Unity's UnityEngine.ParticleSystem: whether it plays, is paused or is stopped (Play, Pause
// and Stop act on the child systems too, as Unity's do by default). No particles are simulated or drawn.

namespace UnityEngine
{
    public sealed class ParticleSystem : UnityEngine.Component
    {
        enum State { Stopped, Playing, Paused }

        State m_State;
        bool m_Controlled;

        // Until Play, Pause or Stop is first called, a system set to play on awake plays while its
        // object is active.
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get { return CurrentState() == State.Playing; }
        }

        public bool isPaused
        {
            get { return CurrentState() == State.Paused; }
        }

        public bool isStopped
        {
            get { return CurrentState() == State.Stopped; }
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Play()
        {
            Play(true);
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Pause(bool withChildren)
        {
            Set(State.Paused, withChildren);
        }

        public void Play(bool withChildren)
        {
            Set(State.Playing, withChildren);
        }

        public void Stop(bool withChildren)
        {
            Set(State.Stopped, withChildren);
        }

        State CurrentState()
        {
            if (m_Controlled)
            {
                return m_State;
            }
            return playOnAwake && gameObject.activeInHierarchy ? State.Playing : State.Stopped;
        }

        void Set(State state, bool withChildren)
        {
            ParticleSystem[] systems = withChildren
                ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
            foreach (ParticleSystem system in systems)
            {
                system.m_State = state;
                system.m_Controlled = true;
            }
        }
    }
}
