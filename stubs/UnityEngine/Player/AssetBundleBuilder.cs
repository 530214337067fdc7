// Stands in for Unity's editor bundle build (BuildPipeline.BuildAssetBundles): writes a bundle in the
// stand-in's format, a zip archive of entries that AssetBundle.LoadFromFileAsync reads.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class AssetBundleBuilder
    {
        /// <summary>Writes (or overwrites) the bundle at path with entries by entry path, e.g. "ui/logo.png".</summary>
        public static void Write(string path, IDictionary<string, byte[]> entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using ZipArchive archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create);
            foreach (KeyValuePair<string, byte[]> entry in entries)
            {
                using Stream stream = archive.CreateEntry(entry.Key).Open();
                stream.Write(entry.Value, 0, entry.Value.Length);
            }
        }
    }
}
