// Stand-in for Unity's UnityEngine.DisallowMultipleComponent.

namespace UnityEngine
{
    public class DisallowMultipleComponent : System.Attribute
    {
        public DisallowMultipleComponent() { }
    }
}
