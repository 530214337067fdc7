/*
 * Records the lightmap index and scale/offset of each lightmapped MeshRenderer and Terrain under
 * this object, then writes them back at runtime. SaveInfo rebuilds infoList from the children, and
 * LoadInfo replays it onto the same components. Start runs LoadInfo before
 * StaticBatchingUtility.Combine, so the stored lightmap values are already on the children when
 * they are combined.
 */
using UnityEngine;
using System.Collections.Generic;

[DisallowMultipleComponent]
public class LightmapInfo : MonoBehaviour {
	
	[System.Serializable]
	public struct RendererInfo
	{
	    public Renderer renderer;
	    public Terrain terrain;
		public int lightmapIndex;
		public Vector4 lightmapScaleOffset;
	}
	/// <summary>
	/// SaveInfo fills each entry with either a renderer or a terrain, not both.
	/// </summary>
	public List<RendererInfo> infoList = new List<RendererInfo>();

	void Awake()
	{
	}
	
	void Start ()
	{
		LoadInfo();
		StaticBatchingUtility.Combine(gameObject);
	}

	public void LoadInfo()
	{
		if (infoList.Count <= 0)
			return;
		
		for (int i = 0; i < infoList.Count; i++)
		{
			RendererInfo info = infoList[i];
		    // An entry with both set only updates its renderer; an entry with neither is skipped.
		    if (info.renderer != null)
		    {
                info.renderer.lightmapIndex = info.lightmapIndex;
                info.renderer.lightmapScaleOffset = info.lightmapScaleOffset;
            }
		    else if (info.terrain != null)
		    {
                info.terrain.lightmapIndex = info.lightmapIndex;
                info.terrain.lightmapScaleOffset = info.lightmapScaleOffset;
            }
        }
	}
	
	public void SaveInfo()
	{
		// Clearing first keeps repeated saves from piling up duplicate entries.
		infoList.Clear();
		MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer renderer in renderers)
		{
		    // An index of -1 means no lightmap is assigned, so such renderers are not stored.
		    if (renderer.lightmapIndex != -1)
		    {
		        RendererInfo info = new RendererInfo();
                info.renderer = renderer;
                info.lightmapIndex = renderer.lightmapIndex;
                info.lightmapScaleOffset = renderer.lightmapScaleOffset;

		        infoList.Add(info);
		    }
		}
	    // Terrains are appended after all mesh renderers.
	    Terrain[] terrains = GetComponentsInChildren<Terrain>();
	    foreach (Terrain terrain in terrains)
	    {
            if (terrain.lightmapIndex != -1)
            {
                RendererInfo info = new RendererInfo();
                info.terrain = terrain;
                info.lightmapIndex = terrain.lightmapIndex;
                info.lightmapScaleOffset = terrain.lightmapScaleOffset;

                infoList.Add(info);
            }
        }
	}
}
