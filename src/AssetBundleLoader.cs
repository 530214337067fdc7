/*
 * Loads asset bundles one at a time and then loads the assets that were requested from them.
 * LoadAsset serves a cached asset right away; otherwise it queues the request under its bundle in
 * LoadBundleReqMgr and calls TryLoadBundle, which starts a coroutine for the head of the queue
 * unless one is already running. GameMain also calls StartLoadBundle every frame, so queued
 * bundles keep starting. LoadBundle loads missing dependencies first and records them as
 * referenced, then loads the bundle itself, serves every pending request, and finally hands the
 * bundle to AssetBundleUnloader. A patched copy under persistentDataPath is preferred over the one
 * in streamingAssets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class AssetBundleLoader
{
    /// <summary>
    /// True while a LoadBundle coroutine runs. Both exit paths of LoadBundle clear it, so the next
    /// queued bundle can start.
    /// </summary>
    static bool isLoading = false;
    static int assetLoadPriority = 0;

    public static void SetAssetLoadPriority(int priority)
    {
        assetLoadPriority = priority;
    }

    public static void StartLoadBundle()
    {
        TryLoadBundle();
    }

    static void TryLoadBundle()
    {
        if (isLoading)
        {
            return;
        }
        // TopBundle only peeks at the queue. The name leaves the queue in LoadBundle, after
        // loading finishes.
        string bundleName = LoadBundleReqMgr.TopBundle();
        if (bundleName == null)
        {
            return;
        }
        isLoading = true;
        AsyncLoader.Instance().StartCoroutine(LoadBundle(bundleName));
    }

    static IEnumerator LoadBundleDirectly(string bundleName)
    {
        AssetBundle bundle = null;
        {
            string relativePath = "/AssetBundle/" + bundleName;

            string fullPath = Application.persistentDataPath + "/patches/" + relativePath;
            if (File.Exists(fullPath))
            {
                AssetBundleCreateRequest createReq = AssetBundle.LoadFromFileAsync(fullPath);
                // The extra priority is added only on the patched-file path; bundles loaded from
                // streamingAssets keep the default priority.
                createReq.priority += assetLoadPriority;

                yield return createReq;
                bundle = createReq.assetBundle;
            }
            else
            {
                fullPath = Application.streamingAssetsPath + relativePath;
                AssetBundleCreateRequest createReq = AssetBundle.LoadFromFileAsync(fullPath);
                yield return createReq;
                bundle = createReq.assetBundle;
            }
        }

        // A failed load leaves nothing in the cache, and LoadBundle detects this through
        // CachedBundleMgr.Find.
        if (bundle != null)
        {
            CachedBundleMgr.Add(bundleName, bundle);
        }
    }

    static IEnumerator LoadBundle(string bundleName)
    {
        CachedBundle thisBundle = CachedBundleMgr.Find(bundleName);
        if (thisBundle == null)
        {
            // Dependencies are loaded one after another, each awaited in turn. The list is empty
            // until the manifest has loaded.
            foreach (string depName in AssetBundleDepency.GetBundleDenpendencies(bundleName))
            {
                CachedBundle dep = CachedBundleMgr.Find(depName);
                if (dep != null)
                {
                    // Records that bundleName uses this dependency, so TryUnload keeps the
                    // dependency while bundleName is still cached.
                    dep.AddRefBundle(bundleName);
                }
                else
                {
                    yield return (AsyncLoader.Instance().StartCoroutine(LoadBundleDirectly(depName)));
                    // A dependency that failed to load is not cached, so there is nothing to hold.
                    dep = CachedBundleMgr.Find(depName);
                    if (dep != null)
                    {
                        dep.AddRefBundle(bundleName);
                    }
                }
            }
            yield return (AsyncLoader.Instance().StartCoroutine(LoadBundleDirectly(bundleName)));
            thisBundle = CachedBundleMgr.Find(bundleName);
        }

        // The list is read before Remove. Requests that arrive during the load join this same list
        // and are reached by the loop below; requests made after Remove start a new queue entry.
        LinkedList<LoadAssetReq> reqList = LoadBundleReqMgr.Find(bundleName);
        LoadBundleReqMgr.Remove(bundleName);

        // On failure the pending requests are discarded, and their callbacks are never called.
        if (thisBundle == null)
        {
            Debug.LogError("Failed to load assetBundle " + bundleName);
            isLoading = false;
            yield break;
        }

        Dictionary<string, Object> tmpAssets = new Dictionary<string, Object>();

        // The count stays raised while assets load, so CachedBundle.CanUnload returns false for
        // this bundle during the loop.
        thisBundle.IncRefAssetCount();
        for (LinkedListNode<LoadAssetReq> node = reqList.First; node != null; node = node.Next)
        {
            LoadAssetReq req = node.Value;
            // Drops requests made before a scene change, unless the caller opted out of dropping.
            if (req.ignoreOnSceneChanged && req.sceneVersion != SceneVersion.CurrentVersion())
            {
                continue;
            }
            // Check duplicated request, such as the target bundle contains the same "assetName" asset.
            if (tmpAssets.ContainsKey(req.assetName))
            {
                req.function(tmpAssets[req.assetName]);
            }
            else
            {
                string assetPath = Asset2BundleMappingMgr.GetAssetPath(req.assetName);

                AssetBundleRequest loadAssetReq = thisBundle.bundle.LoadAssetAsync(assetPath);
                loadAssetReq.priority += assetLoadPriority;
                yield return loadAssetReq;

                // tmpAssets lets later requests for the same name in this batch reuse the asset,
                // even when CachedAssetMgr declines to cache it.
                tmpAssets[req.assetName] = loadAssetReq.asset;
                CachedAssetMgr.Add(req.assetName, loadAssetReq.asset);

                req.function(loadAssetReq.asset);
            }
        }
        thisBundle.DecRefAssetCount();

        isLoading = false;
        // Queues the bundle for an unload check; AssetBundleUnloader waits at least 2 seconds
        // before trying.
        AssetBundleUnloader.Add(bundleName);
    }

    /// <summary>
    /// Load asset by name.
    /// </summary>
    /// <param name="assetName">Asset name.</param>
    /// <param name="function">Function.</param>
    public static void LoadAsset(string assetName, OnAssetLoaded function, bool ignoreOnSceneChanged = true)
    {
        // the asset is loaded.
        Object cachedAsset = CachedAssetMgr.Find(assetName);
        // A cache hit calls the callback synchronously, before LoadAsset returns.
        if (cachedAsset != null)
        {
            function(cachedAsset);
            return;
        }

        string bundleName = Asset2BundleMappingMgr.GetAssetBundleName(assetName);
        if (bundleName == null)
        {
            // A name that is not in the mapping is ignored: its callback is never called.
            return;
        }
        LoadAssetReq req = new LoadAssetReq(assetName, function, SceneVersion.CurrentVersion(), ignoreOnSceneChanged);
        // The return value is not used. If another bundle is loading, TryLoadBundle does nothing
        // and the request waits for a later call.
        LoadBundleReqMgr.Add(bundleName, req);
        TryLoadBundle();
    }

    public static string DetailDebugInfo()
    {
        // Always returns an empty string.
        return string.Empty;
    }
}
