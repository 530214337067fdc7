// Stand-in for the zip native plug-in's C# wrapper (lzip).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lzip
{
    public static int decompress_File(string zipArchive, string outPath, int[] progress, byte[] FileBuffer = null, int[] proc = null) { throw new System.NotImplementedException(); }
}
