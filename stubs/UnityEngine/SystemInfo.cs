// Stands in for UnityEngine.SystemInfo on an OpenGL ES 3 Android phone; identity strings come from
// StandInSettings.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return StandInSettings.deviceUniqueIdentifier; }
        }

        public static string operatingSystem
        {
            get { return StandInSettings.operatingSystem; }
        }

        /// <summary>OpenGLES3, in Unity's numbering of GraphicsDeviceType.</summary>
        public static GraphicsDeviceType graphicsDeviceType
        {
            get { return (GraphicsDeviceType)11; }
        }

        /// <summary>35 is what Unity reports for OpenGL ES 3.0.</summary>
        public static int graphicsShaderLevel
        {
            get { return 35; }
        }

        public static bool supportsImageEffects
        {
            get { return true; }
        }

        public static bool supportsRenderTextures
        {
            get { return true; }
        }

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }

        public static bool SupportsTextureFormat(TextureFormat format)
        {
            return true;
        }
    }
}
