/*
 * Tracks what keeps a loaded bundle alive: refAssetCount counts asset loads in progress, and
 * refBundles names the cached bundles that depend on this one. CanUnload is true only when there
 * are none of either.
 */
using UnityEngine;
using System.Collections.Generic;

public class CachedBundle
{
    public AssetBundle bundle;
    public int refAssetCount;
    public HashSet<string> refBundles;

    public CachedBundle(AssetBundle bundle)
    {
        this.bundle = bundle;
        this.refBundles = new HashSet<string>();
    }

    public bool CanUnload()
    {
        return (refAssetCount <= 0 && refBundles.Count == 0);
    }

    public void AddRefBundle(string bundleName)
    {
        // Set semantics make each dependent count once, however many times it is loaded.
        if (!refBundles.Contains(bundleName))
        {
            refBundles.Add(bundleName);
        }
    }

    public void RemoveRefBundle(string bundleName)
    {
        if (refBundles.Contains(bundleName))
        {
            refBundles.Remove(bundleName);
        }
    }

    public void IncRefAssetCount()
    {
        this.refAssetCount += 1;
    }

    public void DecRefAssetCount()
    {
        refAssetCount -= 1;
    }
}
