// Stand-in for Unity's Component: something attached to a GameObject; the lookups forward to it.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public Component()
        {
            m_GameObject = GameObject.s_Constructing;
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject?.m_Transform; }
        }

        internal override string GetName()
        {
            return m_GameObject != null ? m_GameObject.m_Name : m_Name;
        }

        internal override void SetName(string value)
        {
            if (m_GameObject != null)
            {
                m_GameObject.m_Name = value;
            }
            else
            {
                m_Name = value;
            }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        // Removes this component from its GameObject (a Transform cannot be removed on its own).
        internal override void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            if (m_GameObject == null)
            {
                m_Destroyed = true;
                return;
            }
            if (this is Transform)
            {
                if (!m_GameObject.m_Destroying)
                {
                    Debug.LogError("Can't destroy Transform component of '" + m_GameObject.m_Name + "'. Destroy the GameObject instead.");
                }
                return;
            }
            if (this is MonoBehaviour behaviour)
            {
                PlayerLoop.Shutdown(behaviour);
                if (behaviour.m_Awoken)
                {
                    MessageDispatch.Send(behaviour, "OnDestroy");
                }
            }
            m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
        }
    }
}
