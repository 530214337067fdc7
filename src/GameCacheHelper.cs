/*
 * Converts Lua tables of names into string arrays and passes them to the bundle, asset, sprite and
 * sound cache managers. The Set calls go to each manager's app-level cache, and the Reset calls go
 * to its scene-level cache.
 */
using UnityEngine;
using LuaInterface;

public class GameCacheHelper : MonoBehaviour
{
    public static void SetAppBundleCache(LuaTable bundleNames)
    {
        string[] bundles = bundleNames.ToArray<string>();
        CachedBundleMgr.SetAppCache(bundles);
    }
    public static void ResetSceneBundleCache(LuaTable bundleNames)
    {
        string[] bundles = bundleNames.ToArray<string>();
        CachedBundleMgr.ResetSceneCache(bundles);
    }
    public static void ResetSceneAssetCache(LuaTable assetNames)
    {
        string[] assets = assetNames.ToArray<string>();
        // Assets have only a scene-level call here; this helper has no app-level asset setter.
        CachedAssetMgr.ResetSceneCache(assets);
    }

    public static void SetAppSpriteCache(LuaTable bundleNames)
    {
        string[] bundles = bundleNames.ToArray<string>();
        CachedSpriteMgr.SetAppCache(bundles);
    }
    public static void ResetSpriteSceneCache(LuaTable bundleNames)
    {
        string[] bundles = bundleNames.ToArray<string>();
        CachedSpriteMgr.ResetSceneCache(bundles);
    }

    public static void SetAppSoundCache(LuaTable soundNames)
    {
        string[] sounds = soundNames.ToArray<string>();
        CachedSoundMgr.SetAppCache(sounds);
    }

    public static void ResetSceneSoundCache(LuaTable soundNames)
    {
        string[] sounds = soundNames.ToArray<string>();
        CachedSoundMgr.ResetSceneCache(sounds);
    }
}
