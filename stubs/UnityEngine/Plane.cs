// Stand-in for Unity's Plane.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Plane
    {
        Vector3 m_Normal;
        float m_Distance;

        // Normal is normalized; distance is from the origin along the normal, negated (as Unity).
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public Vector3 normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }

        public float distance
        {
            get { return m_Distance; }
            set { m_Distance = value; }
        }

        // False with enter = 0 when the ray is parallel to the plane; false with a negative or zero enter
        // when the plane lies behind the ray's origin.
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, m_Normal);
            float ndot = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            if (Mathf.Approximately(vdot, 0F))
            {
                enter = 0F;
                return false;
            }
            enter = ndot / vdot;
            return enter > 0F;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(normal:({0:F1}, {1:F1}, {2:F1}), distance:{3:F1})",
                m_Normal.x, m_Normal.y, m_Normal.z, m_Distance);
        }
    }
}
