// Stand-in for Unity's UnityEngine.ExecuteInEditMode.

namespace UnityEngine
{
    public class ExecuteInEditMode : System.Attribute
    {
        public ExecuteInEditMode() { }
    }
}
