// Stand-in for Unity's UnityEngine.Input: the stand-in device has no keys, so none is ever pressed.
namespace UnityEngine
{
    public sealed class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }
}
