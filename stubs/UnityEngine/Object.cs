// Stand-in for Unity's UnityEngine.Object: the base of every engine object. A destroyed Object compares
// equal to null (Unity's "fake null"); Instantiate copies objects (see Core/ObjectCloner.cs); Destroy is
// carried out at the end of the frame by PlayerLoop, DestroyImmediate at once.
using System;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceID;

        internal int m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
        internal string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DestroyQueued;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value;
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return ObjectCloner.Clone(original, parent);
        }

        public static T Instantiate<T>(T original)
        {
            return (T)(object)Instantiate((Object)(object)original, null);
        }

        public static T Instantiate<T>(T original, Transform parent)
        {
            return (T)(object)Instantiate((Object)(object)original, parent);
        }

        public static void Destroy(Object obj)
        {
            if (obj is null || obj.m_Destroyed)
            {
                return;
            }
            PlayerLoop.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj is null || obj.m_Destroyed)
            {
                return;
            }
            obj.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go is null && target is Component component)
            {
                go = component.m_GameObject;
            }
            if (go is null || go.m_Destroyed || go.m_IsAsset)
            {
                return;
            }
            go.m_Transform.root.m_GameObject.SetDontDestroy(true);
        }

        // Marks the object destroyed; GameObject and Component extend this with messages and unlinking.
        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }

        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            copy.m_DestroyQueued = false;
            copy.m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
            return copy;
        }

        static bool IsAlive(Object o)
        {
            return !(o is null) && !o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (x is null)
            {
                return !IsAlive(y);
            }
            if (y is null)
            {
                return !IsAlive(x);
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return IsAlive(exists);
        }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && !IsAlive(this);
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override string ToString()
        {
            return IsAlive(this) ? name + " (" + GetType().FullName + ")" : "null";
        }
    }
}
