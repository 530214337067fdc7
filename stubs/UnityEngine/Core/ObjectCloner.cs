// Stand-in for Unity's Object.Instantiate copying. A GameObject is copied with its whole hierarchy and
// components; every instance field of a component (declared on its class and bases below the stand-in
// MonoBehaviour/Behaviour/Component) is copied, references to objects inside the copied hierarchy being
// remapped to their copies. Arrays, List<T> and [Serializable] classes get their own copies (remapped the
// same way); delegates and UnityEvents are not copied (the copy keeps its own, as Unity keeps only
// serialized data). Awake/OnEnable run on the copies once all of them exist. A Component is copied with
// its GameObject; any other Object is copied memberwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.m_GameObject;
            if (source == null)
            {
                Object copy = original.CloneAsset();
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> originals = new List<Component>();
            GameObject root;
            PlayerLoop.BeginDefer();
            try
            {
                root = CopyStructure(source, parent, map, originals);
                root.m_Name = source.m_Name + "(Clone)";
                foreach (Component component in originals)
                {
                    CopyFields(component, (Component)map[component], map);
                }
                foreach (Component component in originals)
                {
                    if (map[component] is MonoBehaviour behaviour)
                    {
                        PlayerLoop.Refresh(behaviour);
                    }
                }
            }
            finally
            {
                PlayerLoop.EndDefer();
            }
            return original is Component ? (Object)map[original] : root;
        }

        static GameObject CopyStructure(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> originals)
        {
            GameObject go = new GameObject(source.m_Name, source.m_Transform is RectTransform);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            Transform transform = go.m_Transform;
            if (parent != null)
            {
                transform.m_Parent = parent;
                parent.m_Children.Add(transform);
                go.m_DontDestroy = parent.m_GameObject.m_DontDestroy;
            }
            transform.CopyFrom(source.m_Transform);
            map[source] = go;
            map[source.m_Transform] = transform;
            foreach (Component component in source.m_Components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = go.CreateComponent(component.GetType());
                if (copy != null)
                {
                    map[component] = copy;
                    originals.Add(component);
                }
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                CopyStructure(child.m_GameObject, transform, map, originals);
            }
            return go;
        }

        static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
        {
            if (source is Behaviour behaviour)
            {
                ((Behaviour)copy).m_Enabled = behaviour.m_Enabled;
            }
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                CopyDeclaredFields(t, source, copy, map);
            }
        }

        static void CopyDeclaredFields(Type type, object source, object copy, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in type.GetFields(Declared))
            {
                object value = field.GetValue(source);
                // A UnityEvent's persistent listeners, which Unity copies with the other
                // serialized data, are not carried over to the copy here.
                if (value is Delegate || value is UnityEventBase)
                {
                    if (field.GetValue(copy) == null && value is UnityEventBase)
                    {
                        field.SetValue(copy, Activator.CreateInstance(value.GetType(), true));
                    }
                    continue;
                }
                // Every instance field is copied here, private ones included. Unity gives the copy
                // only serialized fields (public or [SerializeField], not [NonSerialized]) and
                // leaves the rest at their initial values.
                field.SetValue(copy, CopyValue(value, map));
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A [Serializable] struct is copied below, so that the object references it holds are remapped.
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType && !value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }
            // An instance reached through two fields stays one shared copy here. Unity, without
            // [SerializeReference], gives each field its own copy.
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array arrayCopy = (Array)array.Clone();
                map[value] = arrayCopy;
                if (array.Rank == 1 && !type.GetElementType().IsValueType)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                }
                return arrayCopy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(type);
                map[value] = listCopy;
                foreach (object item in (IList)value)
                {
                    listCopy.Add(CopyValue(item, map));
                }
                return listCopy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !(value is UnityEventBase))
            {
                object copy = s_MemberwiseClone.Invoke(value, null);
                map[value] = copy;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    CopyDeclaredFields(t, value, copy, map);
                }
                return copy;
            }
            // A class without [Serializable] ends up shared by the original and the copy here.
            // Unity does not serialize it, so the copy keeps what its own initializer gave.
            return value;
        }
    }
}
