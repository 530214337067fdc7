// Stand-in for Unity's GameObject: a named, activatable list of components whose first entry is its
// Transform (or RectTransform). Scene objects are registered with PlayerLoop; objects made inside
// PlayerLoop.CreateAsset are assets (prefabs): outside every scene and never sent messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Calls on a destroyed object fail quietly in this stub, unlike Unity, which throws
    /// MissingReferenceException: activeInHierarchy gives false, SetActive does nothing and
    /// AddComponent gives null.
    /// </summary>
    public class GameObject : Object
    {
        [ThreadStatic] internal static GameObject s_Constructing;

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroy;
        internal bool m_Destroying;
        int m_Layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, HasRectTransform(components))
        {
            foreach (Type type in components ?? Type.EmptyTypes)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(string name, bool rectTransform)
        {
            m_Name = name;
            m_IsAsset = PlayerLoop.s_AssetDepth > 0;
            m_Transform = (Transform)CreateComponent(rectTransform ? typeof(RectTransform) : typeof(Transform));
            if (!m_IsAsset)
            {
                PlayerLoop.s_Objects.Add(this);
            }
        }

        static bool HasRectTransform(Type[] components)
        {
            return components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed)
                {
                    return false;
                }
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // "Untagged" unless set (a prefab node's "tag"); Camera.main is the first camera tagged MainCamera.
        public string tag { get; set; } = "Untagged";

        public int layer
        {
            get { return m_Layer; }
            set
            {
                if (value < 0 || value > 31)
                {
                    Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                    return;
                }
                m_Layer = value;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            m_ActiveSelf = value;
            PlayerLoop.RefreshHierarchy(this);
        }

        public T AddComponent<T>()
        {
            return (T)(object)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + componentType + "' is not a component type that can be added.");
                return null;
            }
            if (m_Destroyed)
            {
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
                {
                    return UseRectTransform();
                }
                Debug.LogError("AddComponent: '" + name + "' already has a " + m_Transform.GetType().Name + ".");
                return null;
            }
            AddRequiredComponents(componentType);
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null)
            {
                Debug.LogError("AddComponent: '" + name + "' already has a " + componentType.Name + " and it allows only one.");
                return null;
            }
            Component component = CreateComponent(componentType);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.Refresh(behaviour);
            }
            return component;
        }

        // [RequireComponent(typeof(X), ...)] on the type or its bases: read from the attribute's
        // constructor arguments, as the attribute class itself keeps nothing.
        void AddRequiredComponents(Type componentType)
        {
            for (Type t = componentType; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (CustomAttributeData data in t.GetCustomAttributesData())
                {
                    if (data.AttributeType != typeof(RequireComponent))
                    {
                        continue;
                    }
                    foreach (CustomAttributeTypedArgument argument in data.ConstructorArguments)
                    {
                        if (argument.Value is Type required && GetComponent(required) == null)
                        {
                            AddComponent(required);
                        }
                    }
                }
            }
        }

        // Makes the component and attaches it, without any message (AddComponent and the cloner send them).
        internal Component CreateComponent(Type componentType)
        {
            GameObject previous = s_Constructing;
            s_Constructing = this;
            Component component;
            try
            {
                component = (Component)Activator.CreateInstance(componentType, true);
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
            finally
            {
                s_Constructing = previous;
            }
            component.m_GameObject = this;
            m_Components.Add(component);
            if (component is MonoBehaviour behaviour && !m_IsAsset)
            {
                PlayerLoop.s_Behaviours.Add(behaviour);
            }
            return component;
        }

        // Replaces the Transform by a RectTransform in place, as Unity does when a UI component needs one.
        internal RectTransform UseRectTransform()
        {
            if (m_Transform is RectTransform existing)
            {
                return existing;
            }
            Transform old = m_Transform;
            RectTransform rect = (RectTransform)Activator.CreateInstance(typeof(RectTransform), true);
            rect.m_GameObject = this;
            m_Components[0] = rect;
            m_Transform = rect;
            rect.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = rect;
            }
            foreach (Transform child in old.m_Children)
            {
                child.m_Parent = rect;
                rect.m_Children.Add(child);
            }
            old.m_Children.Clear();
            rect.m_LocalRotation = old.m_LocalRotation;
            rect.m_LocalScale = old.m_LocalScale;
            rect.localPosition = old.m_LocalPosition;
            old.m_Destroyed = true;
            return rect;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in m_Components)
            {
                Type t = component.GetType();
                if (t.Name == type || t.FullName == type)
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                CollectInChildren(this, includeInactive, found);
            }
            return found.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.m_ActiveSelf)
            {
                return;
            }
            foreach (Component component in go.m_Components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectInChildren(child.m_GameObject, includeInactive, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (t.m_GameObject.activeInHierarchy)
                {
                    T found = t.m_GameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// Unity gives every primitive a mesh, a default material and a collider of its shape
        /// (SphereCollider for a sphere, CapsuleCollider for a capsule or cylinder, MeshCollider
        /// for a plane or quad); this stub assigns no mesh or material here and adds a BoxCollider
        /// to cubes only, so other primitives get no collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Cube)
            {
                go.AddComponent<BoxCollider>();
            }
            return go;
        }

        // An active object of the loaded scene or the DontDestroyOnLoad ones, by name, or by a path
        // "root/child/grandchild" whose first part names a root object.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in PlayerLoop.RootObjects())
                {
                    if (root.m_Name != rootName)
                    {
                        continue;
                    }
                    Transform found = slash < 0 ? root.m_Transform : root.m_Transform.Find(path.Substring(slash + 1));
                    if (found != null && found.m_GameObject.activeInHierarchy)
                    {
                        return found.m_GameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in PlayerLoop.s_Objects)
            {
                if (go.m_Name == name && !go.m_Destroyed && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void SetDontDestroy(bool value)
        {
            m_DontDestroy = value;
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.SetDontDestroy(value);
            }
        }

        internal void CollectHierarchy(List<GameObject> all)
        {
            all.Add(this);
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.CollectHierarchy(all);
            }
        }

        // OnDisable then OnDestroy to the behaviours of the whole hierarchy, then every object in it is
        // marked destroyed and unlinked from its parent and from the scene.
        internal override void DestroyNow()
        {
            if (m_Destroyed || m_Destroying)
            {
                return;
            }
            List<GameObject> all = new List<GameObject>();
            CollectHierarchy(all);
            foreach (GameObject go in all)
            {
                go.m_Destroying = true;
            }
            foreach (GameObject go in all)
            {
                foreach (Component component in go.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        PlayerLoop.Shutdown(behaviour);
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component component in go.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.m_Awoken && !behaviour.m_Destroyed)
                    {
                        MessageDispatch.Send(behaviour, "OnDestroy");
                    }
                }
            }
            if (m_Transform.m_Parent != null)
            {
                m_Transform.m_Parent.m_Children.Remove(m_Transform);
            }
            foreach (GameObject go in all)
            {
                foreach (Component component in go.m_Components)
                {
                    component.m_Destroyed = true;
                }
                go.m_Destroyed = true;
                if (!go.m_IsAsset)
                {
                    PlayerLoop.s_Objects.Remove(go);
                }
            }
        }
    }
}
