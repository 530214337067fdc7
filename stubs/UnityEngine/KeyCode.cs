// Stand-in for Unity's UnityEngine.KeyCode.

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
    }
}
