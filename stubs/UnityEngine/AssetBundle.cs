// Stands in for UnityEngine.AssetBundle in a format of the stand-in's own: a zip archive whose entries
// are assets, each read by the loader registered for its extension (.txt and .bytes give TextAssets,
// .png a Sprite, .wav an AudioClip; an entry AssetBundleManifest.json gives the AssetBundleManifest).
// Build one with AssetBundleBuilder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        const string ManifestEntry = "AssetBundleManifest.json";

        static readonly Dictionary<string, Func<string, byte[], AssetBundle, Object>> loaders =
            new Dictionary<string, Func<string, byte[], AssetBundle, Object>>(StringComparer.OrdinalIgnoreCase)
            {
                { ".txt", (name, data, bundle) => new TextAsset(data) },
                { ".bytes", (name, data, bundle) => new TextAsset(data) },
                { ".prefab.json", PrefabLoader.Load },
                { ".png", Sprite.LoadPng },
                { ".wav", (name, data, bundle) => AudioClip.FromWav(data) },
            };

        // Real paths of the bundles loaded now: Unity refuses to load the same bundle twice.
        static readonly HashSet<string> loadedFiles = new HashSet<string>();
        // The bundles loaded now by name, and the manifest read last: what a prefab's assets may come from.
        static readonly Dictionary<string, AssetBundle> loadedBundles = new Dictionary<string, AssetBundle>();
        static AssetBundleManifest lastManifest;

        string file;
        Dictionary<string, byte[]> entries;
        readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();
        // The bundle's materials by name, as its prefabs name them.
        internal readonly Dictionary<string, Material> m_Materials = new Dictionary<string, Material>();

        /// <summary>
        /// Makes entries (and Resources files) whose name ends with extension (e.g. ".prefab.json") load
        /// through loader(asset name, entry bytes, bundle or null for Resources); the longest match wins.
        /// </summary>
        public static void RegisterLoader(string extension, Func<string, byte[], AssetBundle, Object> loader)
        {
            loaders[extension] = loader;
        }

        /// <summary>
        /// Reads the bundle at a file path or a jar:file:// streaming assets path; the request completes
        /// with a null assetBundle, after an error is logged, when the file is missing or not a bundle.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            string file = Path.GetFullPath(StandInSettings.MapPath(path));
            AssetBundle bundle = null;
            if (loadedFiles.Contains(file))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
            }
            else
            {
                try
                {
                    using ZipArchive archive = ZipFile.OpenRead(file);
                    bundle = new AssetBundle { name = Path.GetFileName(file), file = file, entries = new Dictionary<string, byte[]>() };
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(e => !e.FullName.EndsWith("/")))
                    {
                        using MemoryStream data = new MemoryStream();
                        using (Stream stream = entry.Open())
                        {
                            stream.CopyTo(data);
                        }
                        bundle.entries[entry.FullName] = data.ToArray();
                    }
                    loadedFiles.Add(file);
                    loadedBundles[bundle.name] = bundle;
                }
                catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
                {
                    Debug.LogError("Unable to open archive file: " + path + " (" + e.Message + ")");
                    bundle = null;
                }
            }
            return new AssetBundleCreateRequest(bundle);
        }

        /// <summary>Finds the asset by entry path or file name, with or without its extension.</summary>
        public AssetBundleRequest LoadAssetAsync(string name)
        {
            if (name == null)
            {
                throw new NullReferenceException("The input asset name cannot be null.");
            }
            if (name.Length == 0)
            {
                throw new ArgumentException("The input asset name cannot be empty.");
            }
            Object asset = null;
            string entry = entries?.Keys.FirstOrDefault(key => IsAsset(key, name));
            // An asset destroyed (DestroyImmediate(asset, true)) loads again from the bundle, as in Unity.
            if (entry != null && (!loadedAssets.TryGetValue(entry, out asset) || asset == null))
            {
                asset = LoadEntry(entry, entries[entry], this);
                loadedAssets[entry] = asset;
            }
            return new AssetBundleRequest(asset);
        }

        /// <summary>
        /// An asset a prefab of this bundle names: this bundle's, else one of a loaded bundle this one
        /// depends on, as Unity resolves a reference into another bundle; null when none has it.
        /// </summary>
        internal Object LoadReferencedAsset(string name)
        {
            Object asset = LoadAssetAsync(name).asset;
            string[] dependencies = lastManifest == null ? new string[0] : lastManifest.GetAllDependencies(this.name);
            foreach (string dependency in dependencies)
            {
                AssetBundle other;
                if (asset == null && loadedBundles.TryGetValue(dependency, out other))
                {
                    asset = other.LoadAssetAsync(name).asset;
                }
            }
            return asset;
        }

        /// <summary>Frees the bundle's data; assets already loaded stay usable.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (loadedBundles.TryGetValue(name, out AssetBundle current) && ReferenceEquals(current, this))
            {
                loadedBundles.Remove(name);
            }
            loadedFiles.Remove(file);
            entries = null;
            loadedAssets.Clear();
        }

        /// <summary>Reads one entry or file with its loader, named as Unity names assets.</summary>
        internal static Object LoadEntry(string entry, byte[] data, AssetBundle bundle)
        {
            string fileName = Path.GetFileName(entry);
            string extension = ExtensionOf(fileName);
            if (extension == null)
            {
                return null;
            }
            string name = fileName.Substring(0, fileName.Length - extension.Length);
            Object asset = fileName.Equals(ManifestEntry, StringComparison.OrdinalIgnoreCase)
                ? ReadManifest(data)
                : loaders[extension](name, data, bundle);
            if (asset is not null)
            {
                asset.name = name;
            }
            return asset;
        }

        /// <summary>
        /// Whether entry (a path with an extension that has a loader) is the asset name asks for: its path
        /// or file name, whole or without all or the end of its extension, case ignored.
        /// </summary>
        internal static bool IsAsset(string entry, string name)
        {
            string extension = ExtensionOf(Path.GetFileName(entry));
            foreach (string candidate in new[] { entry, Path.GetFileName(entry) })
            {
                if (extension != null && candidate.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    string rest = candidate.Substring(name.Length);
                    if (rest.Length == 0 || (rest[0] == '.' && extension.EndsWith(rest, StringComparison.OrdinalIgnoreCase)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        static string ExtensionOf(string fileName)
        {
            if (fileName.Equals(ManifestEntry, StringComparison.OrdinalIgnoreCase))
            {
                return ".json";
            }
            return loaders.Keys
                .Where(extension => fileName.Length > extension.Length && fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(extension => extension.Length)
                .FirstOrDefault();
        }

        static AssetBundleManifest ReadManifest(byte[] data)
        {
            using JsonDocument document = JsonDocument.Parse(data);
            Dictionary<string, string[]> bundles = document.RootElement.GetProperty("bundles").Deserialize<Dictionary<string, string[]>>();
            lastManifest = new AssetBundleManifest(bundles);
            return lastManifest;
        }
    }
}
