/*
 * Groups pending asset requests by bundle and keeps a queue of bundle names. Add returns true when
 * the request joins a bundle that already has a pending list, and false when a new bundle entry is
 * queued. AssetBundleLoader peeks at the queue with TopBundle, and once a bundle is loaded it
 * calls Find and then Remove.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadBundleReqMgr
{
    // bundleName => Queue(LoadAssetReq)
	static Dictionary<string, LinkedList<LoadAssetReq>> loadingBundles = new Dictionary<string, LinkedList<LoadAssetReq>>();
    static LinkedList<string> loadingQueue = new LinkedList<string>();

    public static bool Add(string bundleName, LoadAssetReq req, bool loadImmediately = false)
    {
        LinkedList<LoadAssetReq> list = null;
        loadingBundles.TryGetValue(bundleName, out list);
        if (list != null)
        {
            list.AddLast(req);
            return true;
        }

        list = new LinkedList<LoadAssetReq>();
        list.AddLast(req);
        loadingBundles[bundleName] = list;

        if (loadImmediately) 
        {
            // loadImmediately moves only a newly added bundle to the front; a bundle that is
            // already pending keeps its place.
            loadingQueue.AddFirst(bundleName);
        }
        else
        {
            loadingQueue.AddLast(bundleName);
        }
        return false;
    }

    public static void Remove(string bundleName)
    {
        if (loadingBundles.ContainsKey(bundleName))
        {
            loadingBundles.Remove(bundleName);
        }
        // LinkedList.Remove removes the first matching name and does nothing if the name is
        // absent.
        loadingQueue.Remove(bundleName);
    }

    public static LinkedList<LoadAssetReq> Find(string bundleName)
    {
        LinkedList<LoadAssetReq> list = null;
        loadingBundles.TryGetValue(bundleName, out list);
        return list;
    }

    public static string TopBundle()
    {
        LinkedListNode<string> first = loadingQueue.First;
        // Returns null when nothing is queued.
        return (first != null) ? first.Value : null;
    }
}
