// Stand-in for Unity's Time: simulated frame time advanced by PlayerLoop.RunFrame by
// 1 / Application.targetFrameRate per frame (1/30 when that is not positive), times timeScale.
// realtimeSinceStartup is real time.
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Time
    {
        /// <summary>
        /// Counts from when the Time class is initialised, not from player start as in Unity, and
        /// Reset leaves it running.
        /// </summary>
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        internal static double s_Time;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }

        internal static void Advance()
        {
            int rate = Application.targetFrameRate;
            unscaledDeltaTime = rate > 0 ? 1f / rate : 1f / 30f;
            deltaTime = unscaledDeltaTime * timeScale;
            s_Time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
