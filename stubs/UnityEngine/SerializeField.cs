// Stand-in for Unity's UnityEngine.SerializeField.

namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
        public SerializeField() { }
    }
}
