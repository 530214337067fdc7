/*
 * Queues sprite load requests by png name and collects every callback for a png into one list, so
 * a single load can answer them all in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadSpriteReqMgr
{
    static Dictionary<string, LinkedList<OnSpriteLoaded>> loadingSprites = new Dictionary<string, LinkedList<OnSpriteLoaded>>();
    static LinkedList<string> loadingQueue = new LinkedList<string>();
    /// <summary>
    /// Returns true when the png was already pending and the callback was only appended. False
    /// means a new queue entry, which a loader must start.
    /// </summary>
    public static bool Add(string pngName, OnSpriteLoaded req)
    {
        LinkedList<OnSpriteLoaded> reqList = null;
        loadingSprites.TryGetValue(pngName, out reqList);
        if (reqList != null)
        {
            reqList.AddLast(req);
            return true;
        }
        reqList = new LinkedList<OnSpriteLoaded>();
        reqList.AddLast(req);
        loadingSprites[pngName] = reqList;
        loadingQueue.AddLast(pngName);
        return false;
    }

    public static void Remove(string bundleName)
    {
        if (loadingSprites.ContainsKey(bundleName))
        {
            loadingSprites.Remove(bundleName);
        }
        loadingQueue.Remove(bundleName);
    }

    public static LinkedList<OnSpriteLoaded> Find(string bundleName)
    {
        LinkedList<OnSpriteLoaded> result = null;
        loadingSprites.TryGetValue(bundleName, out result);
        return result;
    }

    public static string TopSprite()
    {
        // Peeks at the oldest pending png without removing it; Remove dequeues it.
        LinkedListNode<string> node = loadingQueue.First;
        return node == null ? null : node.Value;
    }

}
