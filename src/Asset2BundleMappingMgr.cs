/*
 * Builds three lookup tables from "assetlist.txt": asset name to path inside its bundle, asset
 * name to bundle name, and bundle name to the set of asset names it holds. Init must run before
 * any getter, and it clears all three tables first, so calling it again reloads from scratch. Each
 * getter returns null for a name it does not know. The key is the file name without its extension,
 * so two paths that share a file name collide, and the later line wins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Use "assetlist.txt" as file mapping config.
/// </summary>
public class Asset2BundleMappingMgr
{
    static Dictionary<string, string> assetName2Path = new Dictionary<string, string>();
    static Dictionary<string, string> assetName2Bundle = new Dictionary<string, string>();
    static Dictionary<string, HashSet<string>> bundle2assetName = new Dictionary<string, HashSet<string>>();
    public static void Init()
    {
        assetName2Path.Clear();
        assetName2Bundle.Clear();
        bundle2assetName.Clear();

        // Use ResourceMgr.GetFileRawData instead of File.ReadAllLines, because it would read wrong data 
        // while the file path contains chinese chars.
        byte[] data = ResourceMgr.GetFileRawData("assetlist.txt");
        if (data == null)
        {
            Debug.LogError("Failed to get assetlist.txt");
            return;
        }
        string str = System.Text.Encoding.UTF8.GetString(data);
        // Splitting only on '\n' leaves a '\r' at the end of each line of a CRLF file; the TrimEnd
        // below removes it.
        string[] lines = str.Split(new char[] { '\n' });

        // ignore last line.
        for (int i = 0; i < lines.Length - 1; ++i)
        {
            // Each line is expected to be "bundleName assetPath", separated by a single space. If
            // the file ends with '\n', the final split element is empty, which is why the loop
            // stops one short.
            string[] splits = lines[i].Split(new char[] { ' ' });
            string bundleName = splits[0];
            // TrimEnd with an empty char array strips trailing white space, including a '\r' left
            // by CRLF line endings.
            string assetPath = splits[1].TrimEnd(new char[] { });
            // For example, "Assets/UI/Login.prefab" becomes the key "Login".
            string assetName = Path.GetFileNameWithoutExtension(assetPath);
            
            assetName2Path[assetName] = assetPath;
            assetName2Bundle[assetName] = bundleName;
            if (!bundle2assetName.ContainsKey(bundleName))
            {
                bundle2assetName[bundleName] = new HashSet<string>();
            }
            bundle2assetName[bundleName].Add(assetName);
        }

        // AssetBundleManifest file name.
        assetName2Path["assetbundlemanifest"] = "assetbundlemanifest";
        // Lets AssetBundleLoader.LoadAsset("assetbundlemanifest") find the manifest through the
        // same lookup as any other asset. The entry is not added to bundle2assetName.
        assetName2Bundle["assetbundlemanifest"] = "AssetBundle";
    }

    public static string GetAssetPath(string assetName)
    {
        if (assetName2Path.ContainsKey(assetName))
        {
            return assetName2Path[assetName];
        }
        return null;
    }

    public static string GetAssetBundleName(string assetName)
    {
        if (assetName2Bundle.ContainsKey(assetName))
        {
            return assetName2Bundle[assetName];
        }
        return null;
    }

    public static HashSet<string> GetAssetNames(string bundleName)
    {
        if (bundle2assetName.ContainsKey(bundleName))
        {
            return bundle2assetName[bundleName];
        }
        return null;
    }
}
