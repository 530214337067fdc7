/*
 * Saves and restores baked lightmap assignments for the MeshRenderers under this object. SaveInfo
 * records each child renderer's lightmap index and scale/offset. Awake, which also runs in edit
 * mode, replays the list through LoadInfo so the assignments come back when the object loads.
 */
using UnityEngine;
using System.Collections.Generic;

[    ExecuteInEditMode,    DisallowMultipleComponent]
public class CustomLightmapInfo : MonoBehaviour
{
    [System.Serializable]
    public struct RendererInfo
    {
        public Renderer renderer;
        public Terrain terrain;
        public int lightmapIndex;
        public Vector4 lightmapScaleOffset;
    }

    // Use this for initialization
    void Awake()
    {
        LoadInfo();
    }

    public void LoadInfo()
    {
        if (infoList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < infoList.Count; ++i)
        {
            RendererInfo info = infoList[i];
            // Entries whose renderer is unset or destroyed are skipped.
            if (info.renderer != null)
            {
                info.renderer.lightmapIndex = info.lightmapIndex;
                info.renderer.lightmapScaleOffset = info.lightmapScaleOffset;
            }
        }
    }

    public void SaveInfo()
    {
        // The list is rebuilt from scratch, and renderers with index -1, which are not
        // lightmapped, are left out.
        infoList.Clear();
        var renderers = this.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer renderer in renderers)
        {
            if (renderer.lightmapIndex != -1)
            {
                RendererInfo info = new RendererInfo();
                info.renderer = renderer;
                info.lightmapIndex = renderer.lightmapIndex;
                info.lightmapScaleOffset = renderer.lightmapScaleOffset;

                infoList.Add(info);
            }
        }
    }

    public List<RendererInfo> infoList = new List<RendererInfo>();
}
