// Stands in for UnityEngine.RuntimePlatform; the values are Unity's.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }
}
