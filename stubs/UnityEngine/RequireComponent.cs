// Stand-in for Unity's UnityEngine.RequireComponent.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent() { }
        /// <summary>
        /// Drops the type, which Unity keeps in m_Type0.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
