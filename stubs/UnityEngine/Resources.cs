// Stands in for UnityEngine.Resources: assets are files under StandInSettings.resourcesFolder, found by
// their path without extension and read by AssetBundle's loaders (.txt and .bytes give TextAssets).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        // Loaded assets by file, so a second Load returns the same object, as in Unity.
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        /// <summary>The first asset of type T at path (no extension; the file name's case is ignored), or null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(StandInSettings.resourcesFolder, Path.GetDirectoryName(path));
            if (!Directory.Exists(folder))
            {
                return null;
            }
            string name = Path.GetFileName(path);
            foreach (string file in Directory.GetFiles(folder))
            {
                if (!AssetBundle.IsAsset(Path.GetFileName(file), name))
                {
                    continue;
                }
                lock (loaded)
                {
                    if (!loaded.TryGetValue(file, out Object asset))
                    {
                        asset = AssetBundle.LoadEntry(file, File.ReadAllBytes(file), null);
                        loaded[file] = asset;
                    }
                    if (asset is T found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>Forgets the asset, so the next Load reads its file again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            lock (loaded)
            {
                foreach (KeyValuePair<string, Object> entry in loaded)
                {
                    if (ReferenceEquals(entry.Value, assetToUnload))
                    {
                        loaded.Remove(entry.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>Nothing is held beyond the loaded-asset table, so this completes at once.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }
}
