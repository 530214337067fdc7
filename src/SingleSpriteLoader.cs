/*
 * Loads standalone png files into sprites one at a time, in the order LoadSpriteReqMgr queued
 * them. LoadSprite queues a callback and tries to start a load, and isLoading blocks a second
 * load. The coroutine calls every waiting callback, caches the sprite weakly through
 * CachedSpriteMgr.Add and dequeues the png. The next queued png starts only when LoadSprite or
 * StartLoadSprite runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleSpriteLoader
{
    static bool isLoading = false;
    static Dictionary<string, string> pngName2Path; 

    public static void StartLoadSprite()
    {
        TryLoadSprite();
    }

    private static void TryLoadSprite()
    {
        if (isLoading)
        {
            return;
        }
        // Only the head of the queue is considered. A png with no listed path is dropped from the
        // queue, and its callbacks are never called.
        string pngName = LoadSpriteReqMgr.TopSprite();
        if (pngName == null)
        {
            return;
        }
        string pngPath = GetPngPath(pngName);
        if (pngPath == null)
        {
            Debug.LogError("Cannot find png " + pngName);
            LoadSpriteReqMgr.Remove(pngName);
            return;
        }
        isLoading = true;
        AsyncLoader.Instance().StartCoroutine(LoadSpriteAsync(pngPath));
    }

    public static void Init()
    {
        pngName2Path = new Dictionary<string, string>(); 
        LoadPngList();
    }

    public static void LoadPngList()
    {
        byte[] data = ResourceMgr.GetFileRawData("pnglist.txt");
        if (data == null)
        {
            Debug.LogError("Failed to get assetlist.txt");
            return;
        }
        string[] lines = System.Text.Encoding.UTF8.GetString(data).Split('\n');

        // The piece after the final newline is skipped. The name is kept untrimmed, while the path
        // loses trailing whitespace such as a carriage return.
        for (int i = 0; i < lines.Length - 1; i++)
        {
            string[] rd = lines[i].Split(' ');
            string name = rd[0];
            string path = rd[1].TrimEnd();
            pngName2Path[name] = path;
        }
    }

    private static IEnumerator LoadSpriteAsync(string pngPath)
    {
        WWW www = new WWW(pngPath);
        yield return www;
        // A failed download hands the waiting callers no sprite and caches nothing.
        bool failed = !string.IsNullOrEmpty(www.error);

        Texture2D tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        www.LoadImageIntoTexture(tex);
        www.Dispose();
        tex.wrapMode = TextureWrapMode.Clamp;
        tex.filterMode = FilterMode.Bilinear;
        Sprite sprite = !failed ? Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100) : null;

        // The key is recovered from the path's file name, so it matches only when the listed name
        // equals that file name; for example, "/ui/icon.png" gives "icon.png".
        string pngName = System.IO.Path.GetFileName(pngPath);
        if (sprite != null)
        {
            CachedSpriteMgr.Add(pngName, sprite);
        }
        LinkedList<OnSpriteLoaded> reqList = LoadSpriteReqMgr.Find(pngName);
        if (reqList == null)
        {
            Debug.LogError("We lost loading req for png " + pngName);
            isLoading = false;
            yield break;
        }

        for (LinkedListNode<OnSpriteLoaded> node = reqList.First; node != null; node = node.Next)
        {
            node.Value(sprite);
        }

        LoadSpriteReqMgr.Remove(pngName);
        isLoading = false;        
    }

    public static void LoadSprite(string pngName, OnSpriteLoaded func)
    {
        
        LoadSpriteReqMgr.Add(pngName, func);
        TryLoadSprite();
    }

    static string GetPngPath(string pngName)
    {
        string path = null;
        pngName2Path.TryGetValue(pngName, out path);
        if (path == null)
        {
            return null;
        }

        // check update
        string pathInPersistant = Application.persistentDataPath + "/patches" + path;
        if (System.IO.File.Exists(pathInPersistant))
        {
            return "file://" + pathInPersistant;
        }

        return PathUtil.GetStreamingAssetPath(path);
    }
}
