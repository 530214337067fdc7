// Stands in for UnityEngine.AssetBundleManifest, read from the AssetBundleManifest.json entry of a
// manifest bundle: {"bundles": {"bundleName": ["dependency", ...], ...}}.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> dependencies;

        internal AssetBundleManifest(Dictionary<string, string[]> dependencies)
        {
            this.dependencies = dependencies;
        }

        /// <summary>The bundle's dependencies and theirs in turn, each once; none for an unknown bundle.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            if (dependencies.TryGetValue(assetBundleName, out string[] direct))
            {
                all.AddRange(direct);
            }
            for (int i = 0; i < all.Count; i++)
            {
                if (dependencies.TryGetValue(all[i], out string[] next))
                {
                    foreach (string dependency in next)
                    {
                        if (dependency != assetBundleName && !all.Contains(dependency))
                        {
                            all.Add(dependency);
                        }
                    }
                }
            }
            return all.ToArray();
        }
    }
}
