/*
 * Static entry points that forward settings to components on a given GameObject: grass textures, a
 * river's mask index, a marching army and a march path. Each call catches any exception and logs
 * its message instead of throwing. The grass, army and path calls do nothing when the component is
 * absent.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CityOutHelper
{
    public static void SetGrassAndMask2Shader(GameObject go, int textureId, float grassU, float grassV, float tiling1, float tiling2)
    {
        try
        {
            GrassTexture grass = go.GetComponent<GrassTexture>();
            if (grass != null)
            {
                grass.SetGrassAndMask2Shader(textureId, grassU, grassV, tiling1, tiling2);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception " + e.Message);
        }

    }

    public static void SetWaterMaskIndex(GameObject river, int maskIndex)
    {
        try
        {
            // Packs the index into vertex color: red is index mod 4 in quarters, green is index
            // div 4 in quarters plus a quarter. For example, index 6 gives red 0.5 and green 0.5.
            Color maskIndexColor = new Color((float)(maskIndex % 4) / 4f, (float)(maskIndex / 4) * 0.25f + 0.25f, 0f);
            // MeshFilter.mesh gives this river its own mesh instance, so the new colors do not
            // reach other objects that share the mesh.
            Mesh m = river.GetComponent<MeshFilter>().mesh;
            Vector3[] vertices = m.vertices;
            Color[] colors = new Color[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
                colors[i] = maskIndexColor;
            m.colors = colors;
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception " + e.Message);
        }

    }

    public static void SetMarchArmy(GameObject go, Vector3 src, Vector3 dst, float firstCall, float repeatRate, float totalTime)
    {
        try
        {
            MarchArmy army = go.GetComponent<MarchArmy>();
            if(null != army)
            {
                army.SetArmy(src, dst, firstCall, repeatRate, totalTime);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception " + e.Message);
        }

    }

    public static void SetMarchPath(GameObject go, Vector3 src, Vector3 dst, int unitWidth, float interval, float uvXIncrement, bool ignorePhase1)
    {
        try
        {
            MarchPath path = go.GetComponent<MarchPath>();
            if (null != path)
            {
                path.SetPath(src, dst, unitWidth, interval, uvXIncrement, ignorePhase1);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("C# exception " + e.Message);
        }
    }
}
