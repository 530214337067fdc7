// Stand-in for Unity's UnityEngine.AnimatorStateInfo.

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; set; }
        public float normalizedTime { get; set; }
        // The state played by that name's hash (Animator.StringToHash).
        public bool IsName(string name) { return Animator.StringToHash(name) == fullPathHash; }
    }
}
