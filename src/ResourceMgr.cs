/*
 * Finds game files and loads Lua code, scenes and prefabs for the Lua side. File reads try a patch
 * copy under persistentDataPath/patches first and fall back to Unity Resources. LoadScene bumps
 * SceneVersion before loading, and LoadPrefab compares that version when its asset arrives, so a
 * prefab requested before a scene change is dropped rather than created in the new scene.
 * BatchLoadLuaAsync spreads Lua binding and file loading over frames and calls back when done.
 */
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;
using UnityEngine;
using LuaInterface;

public class ResourceMgr
{
    // filepath is relative to the persistentAssetsPath 
    public static void LoadLuaFile(string filepath)
    {
        // GetFileRawData has already logged a missing file, so this returns without a message. The
        // chunk name passed to Lua is the bare file name.
        byte[] raw_data = GetFileRawData(filepath);
        if (raw_data == null)
        {
            return;
        }

        string chunkname = Path.GetFileName(filepath);
        LuaScriptMgr.Instance.DoBuffer(raw_data, chunkname);
    }

    public static string GetFileFullPath(string filepath)
    {
        // Returns the patch path only when that file exists, otherwise null, so callers fall back
        // to built-in resources.
        string patchpath = Application.persistentDataPath + "/patches/" + filepath;
        if (System.IO.File.Exists(patchpath))
            return patchpath;

        return null;
    }

    public static byte[] GetFileRawData(string filepath)
    {
        string patchpath = ResourceMgr.GetFileFullPath(filepath);
        if (patchpath != null)
        {
            return File.ReadAllBytes(patchpath);
        }

        // The asset is unloaded once its bytes have been taken.
        TextAsset textAsset = Resources.Load<TextAsset>(filepath);
        if (textAsset != null)
        {
            byte[] raw_data = textAsset.bytes;
            Resources.UnloadAsset(textAsset);
            if (raw_data != null)
            {
                return raw_data;
            }
        }

        Debug.LogError("Failed to open " + filepath);
        return null;
    }

    /// <summary>
    /// Tells Lua that the current scene is being left and clears UI effects before loading. After
    /// loading it sets asset load priority to 1 for SceneLogin and 0 for other scenes, and finally
    /// calls the Lua callback.
    /// </summary>
    private static IEnumerator _LoadSceneAsync(string sceneName, LuaFunction function)
    {
        LuaScriptMgr.Instance.CallLuaFunction("GameScene.OnEvent",SceneManager.GetActiveScene().name, "OnLeave");
        UIEffectControlManager.Clear();

        yield return SceneManager.LoadSceneAsync(sceneName,LoadSceneMode.Single);
        int assetLoadPriority = sceneName == "SceneLogin" ? 1 : 0;
        AssetBundleLoader.SetAssetLoadPriority(assetLoadPriority);
        function.Call();
    }

    public static void LoadScene(string sceneName, LuaFunction function) 
    {
        // Incremented before the coroutine starts, so any LoadPrefab still waiting sees a new
        // version.
        SceneVersion.Update();
        AsyncLoader.Instance().StartCoroutine(_LoadSceneAsync(sceneName, function));
    }

    public delegate void OnPrefabLoaded(GameObject gameobject);

    public static void LoadPrefab(string assetName, GameObject parent, OnPrefabLoaded onPrefabLoaded)
    {
        // Captured now. If a LoadScene happens before the asset arrives, the versions differ and
        // onPrefabLoaded is never called.
        int preloadSceneVersion = SceneVersion.CurrentVersion();
        OnAssetLoaded onAssetLoaded = (UnityEngine.Object asset) =>
        {
            if (SceneVersion.CurrentVersion() != preloadSceneVersion)
            {
                Debug.Log("Ignore asset " + assetName + " because the scenes has changed");
                return;
            }
            GameObject created = null;
            if (parent == null)
            {
                created = UnityEngine.Object.Instantiate(asset) as GameObject;
            }
            else
            {
                created = UnityEngine.Object.Instantiate(asset, parent.transform) as GameObject;
            }
            // Renaming to assetName drops the "(Clone)" suffix that Unity adds on Instantiate.
            created.name = assetName;
            onPrefabLoaded(created);
        };

        AssetBundleLoader.LoadAsset(assetName, onAssetLoaded, true);
    }

    // 批量加载Lua
    public static IEnumerator BatchLoadLuaAsync(string[] classList, int numClassPerFrame, string[] fileList, int numFilePerFrame, LuaFunction func)
    {
        // Yields one frame after every numClassPerFrame bindings, then waits 0.01 s after every
        // numFilePerFrame files. Example: 10 classes at 4 per frame yield after the 4th and 8th.
        // Both counts must be above zero.
        int n = 0;
        for (int i = 0; i < classList.Length; ++i)
        {
            LuaScriptMgr.Instance.Bind(classList[i]);
            ++n;
            if ((n % numClassPerFrame) == 0)
                yield return 0;
        }

        n = 0;
        for (int i = 0; i < fileList.Length; ++i)
        {
            LoadLuaFile(fileList[i]);
            ++n;
            if ((n % numFilePerFrame) == 0)
                yield return new WaitForSeconds(0.01f);
        }

        func.Call();
    }
}

/// <summary>
/// LoadScene advances this counter, and LoadPrefab compares it to detect a scene change while an
/// asset is loading.
/// </summary>
class SceneVersion
{
    private static int version = 0;

    public static void Update()
    {
        version += 1;
    }

    public static int CurrentVersion()
    {
        return version;
    }
}
