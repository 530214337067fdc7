/*
 * Builds absolute paths by plain concatenation, so relativePath should start with a slash.
 * GetStreamingAssetPath returns an Android jar URL into the APK's assets folder. The other two
 * point under persistentDataPath, and GetPatchPath points inside its patches folder.
 */
using UnityEngine;

public class PathUtil
{
    public static string GetStreamingAssetPath(string relativePath)
    {
        string path = "jar:file://" + Application.dataPath + "!/assets" + relativePath;
        return path;
    }

    public static string GetPersistentDataPath(string relativePath)
    {
        string path = Application.persistentDataPath + relativePath;
        return path;
    }

    public static string GetPatchPath(string relativePath)
    {
        string path = Application.persistentDataPath + "/patches" + relativePath;
        return path;
    }
}
