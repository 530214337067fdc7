// Stand-in for the zip native plug-in's C# wrapper (lzip): extraction by System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

// Return codes of decompress_File:
//    1  success
//   -1  no source: no buffer, and no path or the file cannot be opened (or no output path)
//   -2  not a zip archive, or its data is damaged (a file's CRC differs from the archive's)
//   -3  I/O error while writing the extracted files
//   -4  an entry's path is empty or would leave the output folder (nothing is written)
public class lzip
{
    // CRC-32 (the zip polynomial): System.IO.Compression does not check entries' CRCs itself.
    private static readonly uint[] CrcTable = MakeCrcTable();

    // Extracts FileBuffer, or else the file zipArchive, into outPath with full paths, setting
    // progress[0] to the files done and proc[0] to their percentage of all files.
    public static int decompress_File(string zipArchive, string outPath, int[] progress, byte[] FileBuffer = null, int[] proc = null)
    {
        if (string.IsNullOrEmpty(outPath))
            return -1;
        Stream source = OpenSource(zipArchive, FileBuffer);
        if (source == null)
            return -1;
        int fail = -2;
        try
        {
            using (source)
            using (ZipArchive archive = new ZipArchive(source, ZipArchiveMode.Read))
            {
                string root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(outPath)) + Path.DirectorySeparatorChar;
                int total = 0;
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (Target(root, entry.FullName) == null)
                        return -4;
                    if (!IsDirectory(entry))
                        total++;
                }
                int done = 0;
                byte[] buffer = new byte[81920];
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Target(root, entry.FullName);
                    fail = -3;
                    if (IsDirectory(entry))
                    {
                        Directory.CreateDirectory(target);
                        fail = -2;
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                    {
                        fail = -2;
                        using (Stream input = entry.Open())
                        {
                            uint crc = 0xFFFFFFFF;
                            int read;
                            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                for (int i = 0; i < read; i++)
                                    crc = CrcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
                                fail = -3;
                                output.Write(buffer, 0, read);
                                fail = -2;
                            }
                            if (~crc != entry.Crc32)
                                return -2;
                        }
                        fail = -3;
                    }
                    fail = -2;
                    done++;
                    if (progress != null)
                        progress[0] = done;
                    if (proc != null)
                        proc[0] = done * 100 / total;
                }
            }
            if (proc != null)
                proc[0] = 100;
            return 1;
        }
        catch (Exception)
        {
            return fail;
        }
    }

    private static uint[] MakeCrcTable()
    {
        uint[] table = new uint[256];
        for (uint n = 0; n < 256; n++)
        {
            uint c = n;
            for (int k = 0; k < 8; k++)
                c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            table[n] = c;
        }
        return table;
    }

    private static Stream OpenSource(string path, byte[] buffer)
    {
        if (buffer != null)
            return new MemoryStream(buffer, false);
        try
        {
            return string.IsNullOrEmpty(path) ? null : File.OpenRead(path);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static bool IsDirectory(ZipArchiveEntry entry)
    {
        return entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\");
    }

    // The full output path of an entry under root (which ends in a separator), or null when the
    // name is empty or leads outside root. Both '/' and '\' count as separators.
    private static string Target(string root, string name)
    {
        string target = Path.GetFullPath(Path.Combine(root, name.Replace('\\', '/').TrimEnd('/')));
        return target.Length > root.Length && target.StartsWith(root, StringComparison.Ordinal) ? target : null;
    }
}
