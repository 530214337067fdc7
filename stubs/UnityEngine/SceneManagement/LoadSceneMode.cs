// Stand-in for Unity's LoadSceneMode: only Single (replace the loaded scene) is supported.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
    }
}
