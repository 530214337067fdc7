// Stand-in for Unity's UnityEngine.Material: a shader and the values of its properties, kept by name
// (floats; colours and vectors, which share one slot per name as in Unity; textures; a texture's tiling
// in its "<name>_ST" vector). Nothing is drawn.
using System.Collections.Immutable;

namespace UnityEngine
{
    public class Material : UnityEngine.Object
    {
        // Immutable, so that a copy made by Instantiate (memberwise) never shares later changes.
        ImmutableDictionary<string, float> m_Floats = ImmutableDictionary<string, float>.Empty;
        ImmutableDictionary<string, Vector4> m_Vectors = ImmutableDictionary<string, Vector4>.Empty;
        ImmutableDictionary<string, Texture> m_Textures = ImmutableDictionary<string, Texture>.Empty;

        // The renderer this material was copied for by Renderer.material.
        internal Renderer m_InstanceOwner;

        public Material(Shader shader)
        {
            this.shader = shader;
            m_Name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            m_Name = source.m_Name;
            m_Floats = source.m_Floats;
            m_Vectors = source.m_Vectors;
            m_Textures = source.m_Textures;
        }

        public Shader shader { get; set; }

        // An unset property reads as 0 (a zero vector, a null texture), as Unity reads one the shader lacks.
        public Vector4 GetVector(string name)
        {
            return m_Vectors.GetValueOrDefault(name);
        }

        public Color GetColor(string name)
        {
            Vector4 v = GetVector(name);
            return new Color(v.x, v.y, v.z, v.w);
        }

        public float GetFloat(string name)
        {
            return m_Floats.GetValueOrDefault(name);
        }

        public Texture GetTexture(string name)
        {
            return m_Textures.GetValueOrDefault(name);
        }

        public Vector2 GetTextureScale(string name)
        {
            Vector4 st;
            return m_Vectors.TryGetValue(name + "_ST", out st) ? new Vector2(st.x, st.y) : new Vector2(1f, 1f);
        }

        public void SetFloat(string name, float value)
        {
            m_Floats = m_Floats.SetItem(name, value);
        }

        public void SetColor(string name, Color color)
        {
            SetVector(name, new Vector4(color.r, color.g, color.b, color.a));
        }

        public void SetTexture(string name, Texture texture)
        {
            m_Textures = m_Textures.SetItem(name, texture);
        }

        public void SetTextureScale(string name, Vector2 value)
        {
            Vector4 st = m_Vectors.GetValueOrDefault(name + "_ST");
            SetVector(name + "_ST", new Vector4(value.x, value.y, st.z, st.w));
        }

        public void SetVector(string name, Vector4 vector)
        {
            m_Vectors = m_Vectors.SetItem(name, vector);
        }
    }
}
