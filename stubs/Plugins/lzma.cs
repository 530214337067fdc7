// Stand-in for the LZMA/7z native plug-in's C# wrapper (lzma): extraction by SharpCompress.
using System;
using System.IO;
using System.Threading;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Crypto;
using SharpCompress.Readers;

// Return codes of doDecompress7zip and get7zInfo:
//    1  success (doDecompress7zip; get7zInfo returns the file count instead)
//   -1  no source: no buffer, and no path or the file cannot be opened (or no extraction path)
//   -2  not a 7z archive, or its data is damaged (a file's CRC differs from the archive's)
//   -3  I/O error while writing the extracted files
//   -4  an entry's path is empty or would leave the extraction folder (nothing is written)
public class lzma
{
    public static int trueTotalFiles;

    // Extracts every file from FileBuffer, or else from sevenZipFilePath, adding 1 to progress[0]
    // after each. largeFiles and sevenZipFileName are ignored.
    public static int doDecompress7zip(string sevenZipFilePath, string exctractionPath, int[] progress, bool largeFiles = false, bool fullPaths = false, string sevenZipFileName = null, byte[] FileBuffer = null)
    {
        if (string.IsNullOrEmpty(exctractionPath))
            return -1;
        Stream source = OpenSource(sevenZipFilePath, FileBuffer);
        if (source == null)
            return -1;
        int fail = -2;
        try
        {
            using (source)
            using (IArchive archive = SevenZipArchive.OpenArchive(source))
            {
                string root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(exctractionPath)) + Path.DirectorySeparatorChar;
                foreach (IArchiveEntry entry in archive.Entries)
                {
                    if ((fullPaths || !entry.IsDirectory) && Target(root, entry.Key, fullPaths) == null)
                        return -4;
                }
                using (IReader reader = archive.ExtractAllEntries())
                {
                    byte[] buffer = new byte[81920];
                    while (reader.MoveToNextEntry())
                    {
                        if (reader.Entry.IsDirectory && !fullPaths)
                            continue;
                        string target = Target(root, reader.Entry.Key, fullPaths);
                        fail = -3;
                        if (reader.Entry.IsDirectory)
                        {
                            Directory.CreateDirectory(target);
                            fail = -2;
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (FileStream file = new FileStream(target, FileMode.Create, FileAccess.Write))
                        {
                            Crc32Stream output = new Crc32Stream(file);
                            fail = -2;
                            using (Stream input = reader.OpenEntryStream())
                            {
                                int read;
                                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fail = -3;
                                    output.Write(buffer, 0, read);
                                    fail = -2;
                                }
                            }
                            if (reader.Entry.Crc != 0 && output.Crc != (uint)reader.Entry.Crc)
                                return -2;
                            fail = -3;
                        }
                        fail = -2;
                        if (progress != null)
                            Interlocked.Increment(ref progress[0]);
                    }
                }
            }
            return 1;
        }
        catch (Exception)
        {
            return fail;
        }
    }

    // Returns the number of files (directories not counted), also left in trueTotalFiles, or a
    // negative code. tempPath is ignored.
    public static long get7zInfo(string file, string tempPath = null, byte[] FileBuffer = null)
    {
        trueTotalFiles = 0;
        Stream source = OpenSource(file, FileBuffer);
        if (source == null)
            return -1;
        try
        {
            using (source)
            using (IArchive archive = SevenZipArchive.OpenArchive(source))
            {
                int files = 0;
                foreach (IArchiveEntry entry in archive.Entries)
                {
                    if (!entry.IsDirectory)
                        files++;
                }
                trueTotalFiles = files;
                return files;
            }
        }
        catch (Exception)
        {
            return -2;
        }
    }

    // SharpCompress reads 7z only from a seekable stream: a MemoryStream over the buffer is one.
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

    // The full output path of an entry under root (which ends in a separator), or null when the
    // name is empty or leads outside root. Both '/' and '\' count as separators.
    private static string Target(string root, string key, bool fullPaths)
    {
        string name = (key ?? "").Replace('\\', '/').TrimEnd('/');
        if (!fullPaths)
            name = name.Substring(name.LastIndexOf('/') + 1);
        string target = Path.GetFullPath(Path.Combine(root, name));
        return target.Length > root.Length && target.StartsWith(root, StringComparison.Ordinal) ? target : null;
    }
}
