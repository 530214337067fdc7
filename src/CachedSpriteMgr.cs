/*
 * Holds sprites and atlas game objects in two tiers: strong dictionaries that keep them alive, and
 * weak references that let them be collected. Find and FindAtlas check the strong tier first, then
 * a live weak entry. TryAddAtlas picks the tier by whether the atlas name is in the current bundle
 * set, which SetAppCache and ResetSceneCache define; ResetSceneCache also destroys strong entries
 * whose atlas left that set. Sprite keys are the sprite's name plus ".png", matching the png names
 * AtlasSpriteLoader uses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class CachedSpriteMgr
{
    static Dictionary<string, Sprite> cachedSprites = new Dictionary<string, Sprite>();
    static Dictionary<string, GameObject> cachedAtlas = new Dictionary<string, GameObject>(); //game object instantiated from prefab
    /// <summary>
    /// Weak entries are overwritten but never removed, so a key can remain after its target is
    /// collected; lookups treat that as a miss.
    /// </summary>
    static Dictionary<string, WeakReference> weakRefCacheSprites = new Dictionary<string, WeakReference>();
    static Dictionary<string, WeakReference> weakRefCacheAtlas = new Dictionary<string, WeakReference>();

    static HashSet<string> appCacheBundles = new HashSet<string>();
    static HashSet<string> curCacheBundles = new HashSet<string>();

    public static Sprite Find(string pngName)
    {
        Sprite result = null;
        cachedSprites.TryGetValue(pngName, out result);
        if (result != null)
        {
            return result;
        }
        
        WeakReference w;
        weakRefCacheSprites.TryGetValue(pngName, out w);
        if (w == null || w.Target == null)
        {
            return null;
        }
        return w.Target as Sprite;
    }

    public static bool ContainsAtlas(string atlasName)
    {
        return cachedAtlas.ContainsKey(atlasName);
    }

    public static GameObject FindAtlas(string atlasName)
    {
        GameObject result = null;
        cachedAtlas.TryGetValue(atlasName, out result);
        if (result != null)
        {
            return result;
        }

        WeakReference w = null;
        weakRefCacheAtlas.TryGetValue(atlasName, out w);
        if (w == null || w.Target == null)
        {
            return null;
        }
        return w.Target as GameObject;
    }

    public static void Add(string pngName, Sprite sprite)
    {
        weakRefCacheSprites[pngName] = new WeakReference(sprite);
    }

    /// <summary>
    /// Affects only the strong tier, so a weak entry for the same png still lets Find return it
    /// while it is alive.
    /// </summary>
    public static void Remove (string pngName)
    {
        if (cachedSprites.ContainsKey(pngName))
        {
            cachedSprites.Remove(pngName);
        }
    }

    /// <summary>
    /// Registers each non-null sprite of the SpriteAsset under its name plus ".png"; for example,
    /// sprite "btn_ok" becomes key "btn_ok.png". A second call for the same atlas name only swaps
    /// the stored object and logs, without registering the sprites again.
    /// </summary>
    public static void AddAtlas (GameObject atlasGameObject)
    {
        if (cachedAtlas.ContainsKey(atlasGameObject.name))
        {
            cachedAtlas[atlasGameObject.name] = atlasGameObject;
            Debug.LogError("atlas already exsits " + atlasGameObject.name);
            return;
        }

        garnoNor.UI.SpriteAsset sa = atlasGameObject.GetComponent<garnoNor.UI.SpriteAsset>();
        if (sa == null)
        {
            Debug.LogError("unexpected sprite atlas gameobject. name " + atlasGameObject.name);
            return;
        }

        for (int i = 0; i < sa.sprites.Count; i++)
        {
            if (sa.sprites[i] == null)
            {
                Debug.LogErrorFormat("Missing sprite in atlas: {0}[{1} ", atlasGameObject.name, i);
            }
            else
            {
                cachedSprites[sa.sprites[i].name + ".png"] = sa.sprites[i];
            }

        }

        cachedAtlas.Add(atlasGameObject.name, atlasGameObject);
    }

    /// <summary>
    /// Runs the same scan as AddAtlas but stores weak references, overwriting any earlier weak
    /// entries of the same names.
    /// </summary>
    public static void AddWeakRefAtlas (GameObject atlasGameObject)
    {
        garnoNor.UI.SpriteAsset sa = atlasGameObject.GetComponent<garnoNor.UI.SpriteAsset>();
        if (sa == null)
        {
            Debug.LogError("unexpected sprite atlas gameobject. name " + atlasGameObject.name);
            return;
        }

        for (int i = 0; i < sa.sprites.Count; i++)
        {
            if (sa.sprites[i] == null)
            {
                Debug.LogErrorFormat("Missing sprite in atlas: {0}[{1} ", atlasGameObject.name, i);
            }
            else
            {
                weakRefCacheSprites[sa.sprites[i].name + ".png"] = new WeakReference(sa.sprites[i]);
            }
        }

        weakRefCacheAtlas[atlasGameObject.name] = new WeakReference(atlasGameObject);
    }

    /// <summary>
    /// Strong-caches the prefab asset when its name is in the current bundle set. Otherwise it
    /// weak-registers the instance, unless a live weak entry of that name already exists.
    /// </summary>
    public static void TryAddAtlas (GameObject atlasAsset, GameObject atlasGameObject)
    {
        if (curCacheBundles.Contains(atlasAsset.name))
        {
            AddAtlas(atlasAsset);
            return;
        }

        WeakReference w = null;
        weakRefCacheAtlas.TryGetValue(atlasGameObject.name, out w);
        if (w != null && w.Target != null)
        {
            return; // avoid regitser same game object twice
        }

        AddWeakRefAtlas(atlasGameObject);
    }

    public static void Clear()
    {
        // The strong sprites and their atlases are dropped, so a later request registers the atlas
        // again; the weak entries stay.
        cachedSprites.Clear();
        cachedAtlas.Clear();
    }

    public static void SetAppCache(string[] bundleNames)
    {
        appCacheBundles = new HashSet<string>(bundleNames);
        // Both fields share one set until ResetSceneCache replaces curCacheBundles with a new one,
        // so UnionWith there leaves the app set unchanged.
        curCacheBundles = appCacheBundles;
    }

    public static void ResetSceneCache(string[] bundleNames)
    {
        // The kept set is the scene bundles plus the app bundles; for example, scene {"battle"}
        // and app {"common"} keep the atlases battle and common and their sprites.
        curCacheBundles = new HashSet<string>(bundleNames);
        curCacheBundles.UnionWith(appCacheBundles);
        LinkedList<string> toBeRemoved = new LinkedList<string>();

        foreach (string key in cachedSprites.Keys)
        {
            string atlasName = AtlasSpriteLoader.GetAtlasName(key);
            // Sprites whose png has no atlas mapping are never removed here.
            if (atlasName == null)
            {
                continue;
            }
            if (!curCacheBundles.Contains(atlasName))
            {
                toBeRemoved.AddLast(key);
            }
        }

        // Removal waits until after the enumeration because changing a dictionary during foreach
        // throws. DestroyImmediate with true also destroys the asset objects themselves.
        for (LinkedListNode<string> node = toBeRemoved.First; node != null; node = node.Next)
        {
            GameObject.DestroyImmediate(cachedSprites[node.Value], true);
            cachedSprites.Remove(node.Value);
        }

        LinkedList<string> toBeRemovedBundles = new LinkedList<string>();
        foreach (string key in cachedAtlas.Keys)
        {
            if (!curCacheBundles.Contains(key))
            {
                toBeRemovedBundles.AddLast(key);
            }
        }
        for (LinkedListNode<string> node = toBeRemovedBundles.First; node != null; node = node.Next)
        {
            GameObject.DestroyImmediate(cachedAtlas[node.Value], true);
            cachedAtlas.Remove(node.Value);
        }
    }

    /// <summary>
    /// Lists the strong atlas keys and sprite keys, each section sorted by key; weak entries are
    /// not included.
    /// </summary>
    public static string DetailDebugInfo()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendLine("CachedAtlas:__________");
        foreach (var item in cachedAtlas.OrderBy(i => i.Key))
        {
            sb.AppendLine(item.Key);
        }
        sb.AppendLine("CachedSprites:__________");
        foreach (var item in cachedSprites.OrderBy(i => i.Key))
        {
            sb.AppendLine(item.Key);
        }

        return sb.ToString();
    }

}
