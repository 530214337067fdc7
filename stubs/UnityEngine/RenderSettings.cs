// Stand-in for Unity's UnityEngine.RenderSettings.

namespace UnityEngine
{
    public sealed class RenderSettings : UnityEngine.Object
    {
        // A new scene's fog settings until set.
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogEndDistance { get; set; } = 300f;
        public static float fogStartDistance { get; set; }
    }
}
