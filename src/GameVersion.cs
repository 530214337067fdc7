/*
 * Tracks two version numbers. The bundled one is read from the first line of the
 * Lua/Configuration.lua text resource and cached. The installed patch version is kept as plain
 * integer text in a file under the persistent data path. Reading the installed version falls back
 * to the bundled one when that file is absent; the launcher writes the file after unpacking
 * content and deletes it when patches are wiped.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class GameVersion
{       
    private static string INSTALLED_PATCH_VERSION_FILENAME = "installedPatchVersion";
    /// <summary>
    /// Cache of the bundled version, where -1 means not read yet; a failed read leaves it at -1, so
    /// the next call loads the resource again.
    /// </summary>
    private static int packageVersion = -1;
	/// <summary>
	/// Returns the text between the first two double quotes of the first line, parsed as an
	/// integer. For example, version = "42" splits into [version = , 42, ] and yields 42. Null
	/// bytes or a line with no quote give -1.
	/// </summary>
	public static int GetVersionNumber(byte[] bytes)
	{   
        if (bytes == null)
		{
			return -1;
		}

        String []lines = Encoding.ASCII.GetString(bytes).Split('\n');
        if (lines.Length == 0)
		{
			return -1;
		}
        
        String []fields = lines[0].Split('\"');
        if (fields.Length < 2)
		{
			return -1;
		}
        
		return int.Parse(fields[1].Trim());
	}
	

    public static int GetPackageVersion()
	{
        if (packageVersion != -1)
		{
			return packageVersion;
		}

        TextAsset textAsset = Resources.Load<TextAsset>(@"Lua/Configuration.lua");
        if (textAsset != null)
        {
            byte[] bytes = textAsset.bytes;
            Resources.UnloadAsset(textAsset);
            packageVersion = GameVersion.GetVersionNumber(bytes);
        }

        return packageVersion;
	}

    public static int GetInstalledPatchVersion()
	{
		string installedPatchVersionFile = Application.persistentDataPath + "/" + INSTALLED_PATCH_VERSION_FILENAME;
        if (!File.Exists(installedPatchVersionFile))
		{
			return GetPackageVersion();
		}

        return int.Parse(File.ReadAllText(installedPatchVersionFile));
	}

	public static bool VersionFileExist()
	{
		string installedPatchVersionFile = Application.persistentDataPath + "/" + INSTALLED_PATCH_VERSION_FILENAME;
		return File.Exists(installedPatchVersionFile);
	}

    public static bool SetInstalledPatchVersion(int versionNum)
	{
		string installedPatchVersionFile = Application.persistentDataPath + "/" + INSTALLED_PATCH_VERSION_FILENAME;
		
        FileStream fs = null;
        if (File.Exists(installedPatchVersionFile))
		{
            fs = File.Open(installedPatchVersionFile, FileMode.Truncate);
		}
		else
		{
            fs = File.Open(installedPatchVersionFile, FileMode.Create);
		}

        StreamWriter sw = new StreamWriter(fs);
        sw.Write(versionNum);
        sw.Close();
        fs.Close();

		return true;
	}
    
	public static void RemoveInstalledPatchVersionFile()
	{
		string installedPatchVersionFile = Application.persistentDataPath + "/" + INSTALLED_PATCH_VERSION_FILENAME;
		if (File.Exists(installedPatchVersionFile))
		{
			File.Delete(installedPatchVersionFile);
		}
	}
}
