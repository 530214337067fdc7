/*
 * Coroutines that try each URL in order, pass the first non-empty response to a Lua callback, then
 * stop. If every URL returns nothing, the callback never runs. Request4CompressedText also gunzips
 * the bytes and decodes them as UTF-8 before calling back.
 */
using System;
using System.Collections;
using LuaInterface;
using UnityEngine;
using Unity.IO.Compression;
using System.IO;
using System.Text;

public class WWWHelper
{
    public static IEnumerator Request4Text(string[] urls, LuaFunction cbFunc)
    {
        for (int i = 0; i < urls.Length; i++)
        {
            WWW www = new WWW(urls[i]);
            yield return www;
            // An empty body moves on to the next URL.
            if (www.text.Length > 0)
            {
                string text = www.text;
                www.Dispose();
                cbFunc.Call(text);
                break;
            }
            www.Dispose();
        }
    }

    public static IEnumerator Request4CompressedText(string[] urls, LuaFunction cbFunc)
    {
        for (int i = 0; i < urls.Length; i++)
        {
            WWW www = new WWW(urls[i]);
            yield return www;
            if (www.bytes.Length > 0)
            {
                byte[] data = www.bytes;
                www.Dispose();
                try
                {
                    Stream ms = new MemoryStream(data);
                    GZipStream gs = new GZipStream(ms, CompressionMode.Decompress);
                    StreamReader reader = new StreamReader(gs, Encoding.UTF8);
                    string text = reader.ReadToEnd();
                    cbFunc.Call(text);
                }
                catch(Exception e)
                {
                    Debug.LogError("C# exception " + e.Message);
                }
                // A decode failure is logged and still ends the loop, so later URLs are not tried.
                break;
            }
            www.Dispose();
        }

    }
}
