// The version server's answers, kept free of HTTP so a test project can call them directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace VersionServer
{
    public readonly record struct PatchFile(int Version, string Name, long Size);

    public static partial class PatchList
    {
        [GeneratedRegex(@"^patch_(\d+)\.7z$", RegexOptions.CultureInvariant)]
        private static partial Regex PatchName();

        // Every patch_<version>.7z in the folder, ascending by version; empty if the folder is missing.
        public static List<PatchFile> Scan(string patchesDir)
        {
            var patches = new List<PatchFile>();
            if (!Directory.Exists(patchesDir))
            {
                return patches;
            }

            foreach (var file in new DirectoryInfo(patchesDir).EnumerateFiles())
            {
                Match m = PatchName().Match(file.Name);
                if (m.Success && int.TryParse(m.Groups[1].Value, out int version))
                {
                    patches.Add(new PatchFile(version, file.Name, file.Length));
                }
            }

            patches.Sort((a, b) => a.Version.CompareTo(b.Version));
            return patches;
        }

        // JSON for GET /patchlist: fail below minVersion, newest when nothing is newer, else every newer patch.
        // baseUrl is like "http://127.0.0.1:18080" (no trailing slash).
        public static string Answer(string patchesDir, int version, int minVersion, string baseUrl)
        {
            if (version < minVersion)
            {
                return Status("fail");
            }

            var urls = new List<object>();
            foreach (PatchFile patch in Scan(patchesDir))
            {
                if (patch.Version > version)
                {
                    urls.Add(new { link = baseUrl + "/patches/" + Uri.EscapeDataString(patch.Name), size = patch.Size });
                }
            }

            if (urls.Count == 0)
            {
                return Status("newest");
            }
            return JsonSerializer.Serialize(new { status = "upgrade", url_list = urls });
        }

        public static string Status(string status)
        {
            return JsonSerializer.Serialize(new { status });
        }

        // Full path of a downloadable patch for a plain file name, or null (traversal, subfolders, missing files).
        public static string? ResolveFile(string patchesDir, string name)
        {
            if (name.Length == 0 || name == "." || name == ".." || name.IndexOfAny(new[] { '/', '\\', '\0' }) >= 0)
            {
                return null;
            }

            string dir = Path.GetFullPath(patchesDir);
            string path = Path.GetFullPath(Path.Combine(dir, name));
            if (Path.GetDirectoryName(path) != Path.TrimEndingDirectorySeparator(dir) || !File.Exists(path))
            {
                return null;
            }
            return path;
        }
    }
}
