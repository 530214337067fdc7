// Stand-in for Unity's UnityEngine.HideInInspector.

namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
        public HideInInspector() { }
    }
}
