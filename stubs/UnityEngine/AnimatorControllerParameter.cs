// Stand-in for Unity's UnityEngine.AnimatorControllerParameter.

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's class, this one has no defaultFloat, defaultInt, defaultBool or nameHash.
    /// </summary>
    public class AnimatorControllerParameter
    {
        public AnimatorControllerParameterType type { get; set; }
        public string name { get; set; }
    }
}
