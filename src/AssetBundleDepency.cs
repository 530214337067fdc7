/*
 * Holds the AssetBundleManifest once it has loaded asynchronously. GetBundleDenpendencies returns
 * an empty array until the manifest is set, so dependency lookups made before then find no
 * dependencies.
 */
using UnityEngine;

public class AssetBundleDepency
{
    static AssetBundleManifest manifest = null;

    public static void LoadAssetBundleManifestAsync(OnAssetLoaded function)
    {
        OnAssetLoaded handle = delegate(UnityEngine.Object asset)
        {
            manifest = asset as AssetBundleManifest;
            function(asset);
        };

        // The final argument, true, means the callback is dropped if the scene version changes
        // before the manifest finishes loading.
        AssetBundleLoader.LoadAsset("assetbundlemanifest", handle, true);
    }

    public static string[] GetBundleDenpendencies(string bundleName)
    {
        if (manifest == null)
        {
            return new string[] { };
        }

        return manifest.GetAllDependencies(bundleName);
    }
}
