// Stand-in for Unity's Transform: position, rotation and scale relative to the parent, and the
// parent/child hierarchy of GameObjects. World values are computed through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        Vector3 m_EulerHint;
        bool m_HasEulerHint;
        bool m_HasChanged = true;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return GetLocalPosition(); }
            set
            {
                SetLocalPosition(value);
                MarkChanged();
            }
        }

        internal virtual Vector3 GetLocalPosition()
        {
            return m_LocalPosition;
        }

        internal virtual void SetLocalPosition(Vector3 value)
        {
            m_LocalPosition = value;
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set
            {
                m_LocalRotation = value;
                m_HasEulerHint = false;
                MarkChanged();
            }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        // Keeps the angles last set, as Unity does, so that reading back gives the same values, each
        // normalised to 0..360 as Unity reads them back (-90 reads 270).
        public Vector3 localEulerAngles
        {
            get { return m_HasEulerHint ? new Vector3(Mathf.Repeat(m_EulerHint.x, 360f), Mathf.Repeat(m_EulerHint.y, 360f), Mathf.Repeat(m_EulerHint.z, 360f)) : m_LocalRotation.eulerAngles; }
            set
            {
                m_LocalRotation = Quaternion.Euler(value);
                m_EulerHint = value;
                m_HasEulerHint = true;
                MarkChanged();
            }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set
            {
                m_LocalScale = value;
                MarkChanged();
            }
        }

        public bool hasChanged
        {
            get { return m_HasChanged; }
            set { m_HasChanged = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        /// <summary>
        /// Internal here, while Unity's root is public.
        /// </summary>
        internal Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list here, while
            // Unity throws a UnityException.
            return m_Children[index];
        }

        // A direct child by name, or a path "a/b/c" through direct children ("..": the parent).
        public Transform Find(string name)
        {
            // A null name gives null here, while Unity throws ArgumentNullException.
            if (name == null)
            {
                return null;
            }
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                if (part == "..")
                {
                    current = current.m_Parent;
                }
                else
                {
                    Transform next = null;
                    foreach (Transform child in current.m_Children)
                    {
                        if (child.m_GameObject.m_Name == part)
                        {
                            next = child;
                            break;
                        }
                    }
                    current = next;
                }
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void SetAsFirstSibling()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Insert(0, this);
            }
        }

        public void SetAsLastSibling()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Add(this);
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent)
            {
                return;
            }
            for (Transform t = parent; t != null; t = t.m_Parent)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: '" + name + "' cannot become a child of itself or of its own child.");
                    return;
                }
            }
            GameObject go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = LossyScale();
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
                go.SetDontDestroy(parent.m_GameObject.m_DontDestroy);
            }
            if (worldPositionStays)
            {
                m_LocalRotation = parent == null ? worldRotation : Quaternion.Inverse(parent.rotation) * worldRotation;
                m_HasEulerHint = false;
                m_LocalScale = parent == null ? worldScale : Divide(worldScale, parent.LossyScale());
                position = worldPosition;
            }
            MarkChanged();
            if (wasActive != go.activeInHierarchy)
            {
                PlayerLoop.RefreshHierarchy(go);
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the children taken at this call, so children added, removed or
            // reordered during the loop are not seen. Unity's enumerator reads the live child list
            // by index as it goes.
            return m_Children.ToArray().GetEnumerator();
        }

        // Local point of this transform to world space.
        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + m_LocalRotation * Multiply(m_LocalScale, point);
            return m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(m_LocalRotation) * (p - localPosition), m_LocalScale);
        }

        // World scale ignoring the skew rotated parents give (Unity's lossyScale is also approximate).
        internal Vector3 LossyScale()
        {
            return m_Parent == null ? m_LocalScale : Multiply(m_Parent.LossyScale(), m_LocalScale);
        }

        internal virtual void CopyFrom(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalRotation = other.m_LocalRotation;
            m_LocalScale = other.m_LocalScale;
            m_EulerHint = other.m_EulerHint;
            m_HasEulerHint = other.m_HasEulerHint;
        }

        internal void MarkChanged()
        {
            m_HasChanged = true;
            foreach (Transform child in m_Children)
            {
                child.MarkChanged();
            }
        }

        static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }
}
