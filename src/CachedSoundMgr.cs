/*
 * Caches audio clips by name and keeps only names in the current set, which holds the app-wide
 * names plus, after ResetSceneCache, the scene's names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CachedSoundMgr
{
    private static Dictionary<string, AudioClip> cachedSounds = new Dictionary<string, AudioClip>();
    private static HashSet<string> appCacheCfg = new HashSet<string>();
    private static HashSet<string> curCacheCfg = new HashSet<string>();

    public static void SetAppCache(string[] clipNames)
    {
        appCacheCfg = new HashSet<string>(clipNames);
        // Both fields then share one set. ResetSceneCache builds a new set, so its UnionWith never
        // alters the app set.
        curCacheCfg = appCacheCfg;
    }

    public static void ResetSceneCache(string[] clipNames)
    {
        curCacheCfg = new HashSet<string>(clipNames);
        curCacheCfg.UnionWith(appCacheCfg);
        LinkedList<string> toBeRemoved = new LinkedList<string>();

        // Keys are collected first because removing from a dictionary while enumerating it throws.
        // Dropped clips are only uncached, not destroyed.
        foreach (string key in cachedSounds.Keys)
        {
            if (!curCacheCfg.Contains(key))
            {
                toBeRemoved.AddLast(key);
            }
        }

        for (LinkedListNode<string> node = toBeRemoved.First; node != null; node = node.Next)
        {
            cachedSounds.Remove(node.Value);
        }
    }

    public static void Add(string clipName, AudioClip clip, bool addDirectly)
    {
        // addDirectly stores the clip even when its name is outside the current set.
        if (addDirectly || curCacheCfg.Contains(clipName))
        {
            cachedSounds[clipName] = clip;
        }
    }

    public static void Remove(string clipName)
    {
        AudioClip clip = Find(clipName);
        if (clip != null)
        {
            cachedSounds.Remove(clipName);
        }
    }

    public static AudioClip Find(string clipName)
    {
        AudioClip result = null;
        cachedSounds.TryGetValue(clipName, out result);
        return result;
    }

    public static void Clear()
    {
        cachedSounds.Clear();
    }

}
