// Stand-in for Unity's UnityEngine.PropertyAttribute.

namespace UnityEngine
{
    public class PropertyAttribute : System.Attribute
    {
    }
}
