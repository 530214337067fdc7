// Stand-in for Unity's UnityEngine.StaticBatchingUtility.

namespace UnityEngine
{
    public sealed class StaticBatchingUtility
    {
        // Merges the static meshes under the root for fewer draw calls in Unity; nothing is drawn here.
        public static void Combine(GameObject staticBatchRoot)
        {
        }
    }
}
