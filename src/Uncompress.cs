/*
 * Wraps the lzip and lzma plugins. It extracts an archive from a path or a memory buffer into
 * outPath, logging and returning the plugin's code, and counts the files in a 7z buffer.
 */
using UnityEngine;

public class Uncompress
{
    /// <summary>
    /// 使用lzip对下载的资源压缩包进行解压工作
    /// </summary>
    /// <param name="zipFile">文件路径</param>
    /// <param name="outPath">输出文件夹</param>
    public static int DoDecompression(string zipFile, string outPath)
    {
        // These one-element arrays are passed to the plugin for state and progress, and are not
        // read back here.
        int[] state = new int[1];
        int[] percent = new int[1];

        int code = lzip.decompress_File(zipFile, outPath, state, null, percent);
        UnityEngine.Debug.Log("decompress: " + code);
        return code;
    }

    public static int DecompressBuffer(byte[] zipFileBuffer, string outPath)
    {
        int[] state = new int[1];
        int[] percent = new int[1];

        int code = lzip.decompress_File(null, outPath, state, zipFileBuffer, percent);
        UnityEngine.Debug.Log("decompress: " + code);
        return code;
    }

    public static int getTotalFilesNum(byte[] FileBuffer)
    {
        long res = lzma.get7zInfo(null, null, FileBuffer);
        // A negative result is passed on as an error code; otherwise the count is read from
        // lzma.trueTotalFiles.
        if (res < 0)
            return (int)res;
        return lzma.trueTotalFiles;
    }    
}
