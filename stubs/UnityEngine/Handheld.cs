// Stands in for UnityEngine.Handheld: the stand-in device has no video player, so a full-screen
// movie is logged and ends at once.
namespace UnityEngine
{
    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie(" + path + ", " + controlMode + ")");
            return true;
        }
    }
}
