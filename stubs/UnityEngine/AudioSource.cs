// Stand-in for Unity's UnityEngine.AudioSource.
// Nothing is heard: a played clip counts as playing for its length in Time from Play, or until Stop
// when looping.

namespace UnityEngine
{
    public sealed class AudioSource : UnityEngine.Behaviour
    {
        bool m_Playing;
        double m_StartTime;

        public AudioClip clip { get; set; }

        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.s_Time - m_StartTime < clip.length); }
        }

        public bool loop { get; set; }

        // From the start of the clip; Unity refuses a disabled source or an inactive object.
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            m_Playing = true;
            m_StartTime = Time.s_Time;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}
