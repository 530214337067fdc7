// Stand-in for Unity's UnityEngine.Shader: shaders found by name, property names' IDs and the global
// property values (kept by ID). Nothing is compiled or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : UnityEngine.Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_IDs = new Dictionary<string, int>();
        static readonly Dictionary<int, float> s_GlobalFloats = new Dictionary<int, float>();
        static readonly Dictionary<int, Vector4> s_GlobalVectors = new Dictionary<int, Vector4>();

        // Every name is found (the player is taken to include every shader), the same Shader each time.
        public static Shader Find(string name)
        {
            lock (s_Shaders)
            {
                Shader shader;
                if (!s_Shaders.TryGetValue(name, out shader))
                {
                    shader = new Shader();
                    shader.m_Name = name;
                    s_Shaders[name] = shader;
                }
                return shader;
            }
        }

        // The same ID for the same name for the whole run, as in Unity.
        public static int PropertyToID(string name)
        {
            lock (s_IDs)
            {
                int id;
                if (!s_IDs.TryGetValue(name, out id))
                {
                    id = s_IDs.Count + 1;
                    s_IDs[name] = id;
                }
                return id;
            }
        }

        public static void SetGlobalFloat(int nameID, float value)
        {
            lock (s_GlobalFloats)
            {
                s_GlobalFloats[nameID] = value;
            }
        }

        public static void SetGlobalVector(int nameID, Vector4 value)
        {
            lock (s_GlobalVectors)
            {
                s_GlobalVectors[nameID] = value;
            }
        }

        public static float GetGlobalFloat(int nameID)
        {
            lock (s_GlobalFloats)
            {
                return s_GlobalFloats.GetValueOrDefault(nameID);
            }
        }

        public static Vector4 GetGlobalVector(int nameID)
        {
            lock (s_GlobalVectors)
            {
                return s_GlobalVectors.GetValueOrDefault(nameID);
            }
        }
    }
}
