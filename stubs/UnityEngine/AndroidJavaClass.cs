// Stands in for UnityEngine.AndroidJavaClass: a Java class of the stand-in device, whose only static
// field is com.unity3d.player.UnityPlayer's currentActivity (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null)
        {
        }
    }
}
