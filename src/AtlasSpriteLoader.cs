/*
 * Maps png names to atlas names read from atlaslist.txt and loads a sprite by loading its whole
 * atlas. LoadSprite resolves the atlas. LoadAtlas either reuses one that CachedSpriteMgr already
 * holds or fetches it through AssetBundleLoader and registers it via TryAddAtlas, before the
 * sprite is looked up. Init must run first, since both static collections are null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// this loader uses asset manager internally to to load the atlas, but remove it from cache when its not needed.
public class AtlasSpriteLoader
{
    /// <summary>
    /// Png name to atlas name; a repeated png keeps the atlas from its last line.
    /// </summary>
    static Dictionary<string, string> pngName2Atlas;
    static HashSet<string> loadingAtlasNames;

    public static void Init()
    {
        pngName2Atlas = new Dictionary<string, string>();
        loadingAtlasNames = new HashSet<string>();
        LoadAtlasList();
    }

    public static bool IsLoading(string atlasName)
    {
        return loadingAtlasNames.Contains(atlasName);
    }
    
    public static string GetAtlasName(string pngName)
    {
        string atlasName = null;
        pngName2Atlas.TryGetValue(pngName, out atlasName);
        return atlasName;
    }

    public static void LoadSprite(string pngName, OnSpriteLoaded func)
    {
        string atlasName = GetAtlasName(pngName);
        if (atlasName == null)
        {
            Debug.LogError(pngName + " cannot be found in atlas");
            return;
        }

        // The sprite comes from the cache, not from the asset passed in.
        OnAssetLoaded onAtlasLoaded = delegate(UnityEngine.Object asset)
        {
            Sprite sprite = CachedSpriteMgr.Find(pngName);
            func(sprite);
        };
        LoadAtlas(atlasName, onAtlasLoaded);
    }

    public static void LoadAtlas(string atlasName, OnAssetLoaded onAtlasLoaded)
    {
        GameObject go = CachedSpriteMgr.FindAtlas(atlasName);
        if (go != null)
        {
            onAtlasLoaded(go); //already loaded
            return;
        }

        // load the game object and add it to cached sprite and gameobject to manage life cycle
        OnAssetLoaded onObjectLoaded = delegate(UnityEngine.Object asset)
        {          
            GameObject atlasGameObject = null;
            // Unity appends a clone suffix to an instantiated copy's name, so the name is reset to
            // asset.name to match the atlas key. This is skipped if the atlas was registered in
            // the meantime.
            if (CachedSpriteMgr.FindAtlas(asset.name) == null)
            {
                atlasGameObject = UnityEngine.Object.Instantiate(asset) as GameObject;
                atlasGameObject.name = asset.name;
                CachedSpriteMgr.TryAddAtlas(asset as GameObject, atlasGameObject);
               
            }
            onAtlasLoaded(asset);
            if (atlasGameObject != null)
            {
                GameObject.Destroy(atlasGameObject);
            }
        };

        AssetBundleLoader.LoadAsset(atlasName, onObjectLoaded, true);
    }

    static void LoadAtlasList()
    {
        byte[] data = ResourceMgr.GetFileRawData("atlaslist.txt");
        if (data == null)
        {
            Debug.LogError("Failed to get atlaslist.txt");
            return;
        }
        string[] lines = System.Text.Encoding.UTF8.GetString(data).Split('\n');

        // The piece after the last newline is skipped, so the file must end with one. Each line
        // needs an atlas name, one space, then a png name.
        for (int i = 0; i < lines.Length - 1; i++)
        {
            string[] rd = lines[i].Split(' ');
            string atlasName = rd[0].TrimEnd();
            string pngName = rd[1].TrimEnd();
            pngName2Atlas[pngName] = atlasName;
        }
    }
}
