/*
 * A lazily created singleton that writes timestamped lines to one of two rotating files under
 * persistentDataPath. The file is chosen once, when the instance is created, and AutoFlush pushes
 * each line out as it is written.
 */
using UnityEngine;
using System.IO;
using System;

public class GameLog
{
    private static GameLog inst;
    private StreamWriter sw;

    private GameLog()
    {
        bool truncate = false;
        string path = GetLogPath(ref truncate);
        // Append opens the file or creates it. Truncate is chosen only when both files already
        // exist.
        FileMode mode = truncate ? FileMode.Truncate : FileMode.Append;
        sw = new StreamWriter(File.Open(path, mode));
        sw.AutoFlush = true;
    }

    public static GameLog Instance()
    {
        if (inst == null)
        {
            inst = new GameLog();
        }
        return inst;
    }

    /// <summary>
    /// Uses the first file under 4 MB; when both are full, the one written to less recently is
    /// truncated and reused.
    /// </summary>
    private string GetLogPath(ref bool truncate)
    {
        truncate = false;

        string wwlog1 = Application.persistentDataPath + "/wwlog1.txt";
        string wwlog2 = Application.persistentDataPath + "/wwlog2.txt";

        // 4 × 1024 × 1024 = 4,194,304 bytes; a file of exactly that size counts as full.
        int maxLength = 4 * 1024 * 1024;
        if (!File.Exists(wwlog1))
        {
            return wwlog1;
        }
        FileInfo wwlog1Info = new FileInfo(wwlog1);
        if (wwlog1Info.Length < maxLength)
        {
            return wwlog1;
        }
        if (!File.Exists(wwlog2))
        {
            return wwlog2;
        }
        FileInfo wwlog2Info = new FileInfo(wwlog2);
        if (wwlog2Info.Length < maxLength)
        {
            return wwlog2;
        }

        truncate = true;
        return wwlog1Info.LastWriteTime < wwlog2Info.LastWriteTime ? wwlog1 : wwlog2;
    }

    public void Log(string s)
    {
        // Each line looks like "[DEBUG] [current time] message".
        sw.WriteLine("[DEBUG] [{0}] {1}", DateTime.Now, s);
    }

    public void LogError(string s)
    {
        sw.WriteLine("[ERROR] [{0}] {1}", DateTime.Now, s);
    }
}
