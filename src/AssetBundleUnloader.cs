/*
 * Defers the unloading of bundles. Each finished load is queued with a timestamp, and StartUnload,
 * which GameMain calls once a second, takes at most one entry that has waited 2 seconds or more
 * and tries to unload it. TryUnload unloads a bundle only when CachedBundleMgr allows it, then
 * releases that bundle's hold on each of its dependencies and tries those recursively.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleUnloader
{
    private class UnloadBundleCandidate
    {
        public string bundleName;
        public DateTime addTime;

        public UnloadBundleCandidate(string bundleName)
        {
            this.bundleName = bundleName;
            addTime = DateTime.Now;
        }
    }

    static LinkedList<UnloadBundleCandidate> candidates = new LinkedList<UnloadBundleCandidate>();

    public static void Add(string bundleName)
    {
        candidates.AddLast(new UnloadBundleCandidate(bundleName));
    }
    
    public static void StartUnload()
    {
        LinkedListNode<UnloadBundleCandidate> first = candidates.First;
        if (first == null)
        {
            return;
        }
        DateTime now = DateTime.Now;
        // The whole time waited, in seconds.
        double pass = (now - first.Value.addTime).TotalSeconds;
        // Only the head is checked, and entries sit in the order they were added. For example, an
        // entry added at 10.0 s and checked at 11.5 s has waited 1.5 and stays; at 12.0 s it is
        // taken.
        if (pass < 2)
        {
            return;
        }
        candidates.RemoveFirst();
        TryUnload(first.Value.bundleName);
    }

    public static void TryUnload(string bundleName)
    {
        // Refused when the bundle is in the current cache configuration, has assets loading, has
        // dependent bundles, or is not cached.
        if (!CachedBundleMgr.CanUnload(bundleName))
        {
            return;
        }
        CachedBundleMgr.Remove(bundleName);
        string[] dependencies = AssetBundleDepency.GetBundleDenpendencies(bundleName);
        for (int i = 0; i < dependencies.Length; ++i)
        {
            CachedBundle cachedBundle = CachedBundleMgr.Find(dependencies[i]);
            if (cachedBundle != null)
            {
                cachedBundle.RemoveRefBundle(bundleName);
                // With this bundle gone, the dependency may have no referrers left and can be
                // unloaded too.
                TryUnload(dependencies[i]);
            }
        }
    }
}
