// Stand-in for Unity's UnityEngine.Animator: the current state (its hash and normalized time) and the
// playback speed. Of its controller, only the default state and the parameters are kept (a prefab gives
// them as "defaultState" and "parameters"); there is no clip, so nothing is evaluated or moved.

namespace UnityEngine
{
    public class Animator : UnityEngine.Behaviour
    {
        int m_StateHash;
        float m_NormalizedTime;

        public AnimatorControllerParameter[] parameters { get; set; }

        // Stand-in only: the controller's default state, which the animator is in until it plays another.
        public string defaultState
        {
            get { return m_DefaultState; }
            set
            {
                m_DefaultState = value;
                Play(StringToHash(value), 0, 0f);
            }
        }
        string m_DefaultState;
        public float speed { get; set; } = 1f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = m_StateHash, normalizedTime = m_NormalizedTime };
        }

        // normalizedTime negative infinity keeps the state's current time, as in Unity.
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_StateHash = stateNameHash;
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                m_NormalizedTime = normalizedTime;
            }
        }

        // Triggers set and not yet reset: nothing consumes them, as there are no transitions here.
        // Immutable, so that a copy made by Instantiate never shares later changes.
        System.Collections.Immutable.ImmutableHashSet<string> m_Triggers = System.Collections.Immutable.ImmutableHashSet<string>.Empty;

        public void SetTrigger(string name) { m_Triggers = m_Triggers.Add(name); }
        public void ResetTrigger(string name) { m_Triggers = m_Triggers.Remove(name); }
        // Whether the trigger is set (the stand-in keeps no bool parameters).
        public bool GetBool(string name) { return m_Triggers.Contains(name); }

        // Unity's hash of a state or parameter name: the CRC-32 of its UTF-8 bytes.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; ++k)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return (int)~crc;
        }

        // Evaluates the animator at once in Unity; Play has already switched the state here and there is
        // no clip to apply.
        public void Update(float deltaTime)
        {
        }
    }
}
