// Stand-in for Unity's UnityEngine.AddComponentMenu.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu() { }
        public AddComponentMenu(string menuName) { }
    }
}
