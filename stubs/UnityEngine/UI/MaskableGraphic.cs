// Stand-in for Unity's UnityEngine.UI.MaskableGraphic.

namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : UnityEngine.UI.Graphic, UnityEngine.UI.IMaterialModifier
    {
    }
}
