// Stand-in for Unity's UnityEngine.AddComponentMenu.

namespace UnityEngine
{
    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu() { }
        /// <summary>
        /// menuName is dropped here, while Unity keeps it as componentMenu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
