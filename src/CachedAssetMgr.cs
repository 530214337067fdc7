/*
 * Caches loaded assets by name, but only names in the current configuration: the app-wide set from
 * SetAppCache joined with the scene set passed to ResetSceneCache. ResetSceneCache destroys and
 * drops cached assets that are no longer in the configuration. Find returns null on a miss.
 */
using System.Collections.Generic;
using UnityEngine;

public class CachedAssetMgr
{
	static Dictionary<string, Object> cachedAssets = new Dictionary<string, Object>();
    static HashSet<string> appCacheCfg = new HashSet<string>();
    static HashSet<string> curCacheCfg = new HashSet<string>();

    public static void SetAppCache(string[] assetNames)
    {
        appCacheCfg = new HashSet<string>(assetNames);
        // Both fields point to the same set until the first ResetSceneCache.
        curCacheCfg = appCacheCfg;
    }

    public static void ResetSceneCache(string[] assetNames)
    {
        curCacheCfg = new HashSet<string>(assetNames);
        // App-wide names stay cached across every scene change.
        curCacheCfg.UnionWith(appCacheCfg);

        // Names are collected first because removing entries from a dictionary while enumerating
        // it throws.
        LinkedList<string> toUnload = new LinkedList<string>();
        foreach (var kv in cachedAssets)
        {
            string assetName = kv.Key;
            if (!curCacheCfg.Contains(assetName))
            {
                toUnload.AddLast(assetName);
            }
        }
        for (LinkedListNode<string> node = toUnload.First; node != null; node = node.Next)
        {
            Object asset = CachedAssetMgr.Find(node.Value);
            if (asset != null)
            {
                // Passing true allows Unity to destroy asset objects, such as those loaded from
                // bundles.
                Object.DestroyImmediate(asset, true/*allowDestroyingAssets*/);
            }
            CachedAssetMgr.cachedAssets.Remove(node.Value);
        }
    }
	
	public static void Add(string assetName, Object asset)
	{
        // If asset is not necessary, do not cache it.
        if (!curCacheCfg.Contains(assetName))
        {
            return;
        }
		cachedAssets[assetName] = asset;
	}
	
	public static Object Find(string assetName)
	{
		Object asset = null;
		cachedAssets.TryGetValue(assetName, out asset);
		return asset;
	}
}
