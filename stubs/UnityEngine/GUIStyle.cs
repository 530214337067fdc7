// Stand-in for Unity's UnityEngine.GUIStyle.

namespace UnityEngine
{
    public sealed class GUIStyle
    {
    }
}
