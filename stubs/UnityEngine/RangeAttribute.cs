// Stand-in for Unity's UnityEngine.RangeAttribute.

namespace UnityEngine
{
    public class RangeAttribute : UnityEngine.PropertyAttribute
    {
        public RangeAttribute() { }
        /// <summary>
        /// Drops min and max, which Unity keeps in its min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
