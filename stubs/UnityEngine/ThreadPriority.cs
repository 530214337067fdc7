// Stand-in for Unity's UnityEngine.ThreadPriority.

namespace UnityEngine
{
    public enum ThreadPriority
    {
        High,
        Low,
    }
}
