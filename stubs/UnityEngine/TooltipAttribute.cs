// Stand-in for Unity's UnityEngine.TooltipAttribute.

namespace UnityEngine
{
    public class TooltipAttribute : UnityEngine.PropertyAttribute
    {
        public TooltipAttribute() { }
        /// <summary>
        /// The text is dropped, while Unity keeps it in the tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }
}
