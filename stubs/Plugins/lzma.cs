// Stand-in for the LZMA/7z native plug-in's C# wrapper (lzma).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lzma
{
    public static int trueTotalFiles;
    public static int doDecompress7zip(string sevenZipFilePath, string exctractionPath, int[] progress, bool largeFiles = false, bool fullPaths = false, string sevenZipFileName = null, byte[] FileBuffer = null) { throw new System.NotImplementedException(); }
    public static long get7zInfo(string file, string tempPath = null, byte[] FileBuffer = null) { throw new System.NotImplementedException(); }
}
