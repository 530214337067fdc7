// Stand-in for Unity's UnityEngine.UI.IMaterialModifier.

namespace UnityEngine.UI
{
    public interface IMaterialModifier
    {
    }
}
