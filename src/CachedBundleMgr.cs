/*
 * Holds loaded bundles by name, each wrapped in a CachedBundle. CanUnload refuses any bundle named
 * in the cache configuration, which is the app-wide set joined with the current scene set.
 * ResetSceneCache replaces the scene set and passes each cached bundle that is no longer
 * configured to AssetBundleUnloader.TryUnload, which calls back into CanUnload and Remove. Bundles
 * are unloaded with Unload(false), so assets already loaded from them stay in memory.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Text;

public class CachedBundleMgr
{
    static Dictionary<string, CachedBundle> cachedBundles = new Dictionary<string, CachedBundle>();
    static HashSet<string> appCacheCfg = new HashSet<string>();
    static HashSet<string> curCacheCfg = new HashSet<string>();

    /// <summary>
    /// Set app cache configuration, only called when game start.
    /// </summary>
    public static void SetAppCache(string[] bundleNames)
    {
        appCacheCfg = new HashSet<string>(bundleNames);
        // Both fields point to the same set until the first ResetSceneCache.
        curCacheCfg = appCacheCfg;
    }

    /// <summary>
    /// Called every time load a new scene.
    /// </summary>
    public static void ResetSceneCache(string[] bundleNames)
    {
        curCacheCfg = new HashSet<string>(bundleNames);
        curCacheCfg.UnionWith(appCacheCfg);

        // Names are collected first because TryUnload removes entries from cachedBundles, and
        // modifying a dictionary during enumeration throws.
        LinkedList<string> toUnload = new LinkedList<string>();
        foreach (var kv in cachedBundles)
        {
            string bundleName = kv.Key;
            if (!curCacheCfg.Contains(bundleName))
            {
                toUnload.AddLast(bundleName);
            }
        }
        for (LinkedListNode<string> node = toUnload.First; node != null; node = node.Next)
        {
            AssetBundleUnloader.TryUnload(node.Value);
        }
    }

    public static void Add(string bundleName, AssetBundle bundle)
    {
        // The new wrapper starts with no asset count and no dependents.
        cachedBundles[bundleName] = new CachedBundle(bundle);
    }

    public static void Remove(string bundleName)
    {
        CachedBundle cachedBundle = Find(bundleName);
        if (cachedBundle != null)
        {
            // Passing false unloads only the bundle data and leaves objects already loaded from it
            // alive.
            cachedBundle.bundle.Unload(false);
            cachedBundles.Remove(bundleName);
        }
    }

    public static CachedBundle Find(string bundleName)
    {
        CachedBundle bundle = null;
        cachedBundles.TryGetValue(bundleName, out bundle);
        return bundle;
    }

    public static void Clear()
    {
        foreach (var kv in cachedBundles)
        {
            kv.Value.bundle.Unload(false);
        }
        cachedBundles.Clear();
    }

    public static bool CanUnload(string bundleName)
    {
        if (curCacheCfg.Contains(bundleName))
        {
            return false;
        }
        CachedBundle cachedBundle = Find(bundleName);
        if (cachedBundle != null)
        {
            return cachedBundle.CanUnload();
        }
        // A bundle that is not cached reports false, so TryUnload does nothing for it.
        return false;
    }

    public static string DetailDebugInfo()
    {
        var sb = new StringBuilder();
        // Sorted by name; each line lists the bundles that depend on that entry, for example
        // "common => ui_login ui_main".
        foreach (var kv in cachedBundles.OrderBy(i => i.Key))
        {
            sb.Append(kv.Key);
            sb.Append(" => ");
            foreach (string dep in kv.Value.refBundles)
            {
                sb.Append(dep);
                sb.Append(" ");
            }
            sb.Append("\n");
        }
        return sb.ToString();
    }
}
