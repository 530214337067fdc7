// Stands in for UnityEngine.Screen on a phone whose display is StandInSettings.screenWidth x screenHeight.
namespace UnityEngine
{
    public sealed class Screen
    {
        static int renderWidth, renderHeight;

        /// <summary>Width the game renders at: the display's, or the last SetResolution's.</summary>
        public static int width
        {
            get { return renderWidth > 0 ? renderWidth : StandInSettings.screenWidth; }
        }

        public static int height
        {
            get { return renderHeight > 0 ? renderHeight : StandInSettings.screenHeight; }
        }

        /// <summary>The display's own resolution, which SetResolution does not change.</summary>
        public static Resolution currentResolution
        {
            get { return new Resolution { width = StandInSettings.screenWidth, height = StandInSettings.screenHeight }; }
        }

        /// <summary>Seconds of no input before the screen dims; starts as SleepTimeout.SystemSetting (-2).</summary>
        public static int sleepTimeout { get; set; } = -2;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            renderWidth = width;
            renderHeight = height;
        }
    }
}
