/*
 * Drives the launch scene. It wipes old patches when the bundled version is newer, unpacks the
 * bundled archives on first install, and posts a one-time device activation. It then asks the
 * version servers for a patch list and either loads the login scene, asks for a reinstall, or
 * downloads and unpacks each patch in order. Each failure opens a one-button dialog whose action
 * restarts the failed step. Unpacking runs on a worker thread while a coroutine polls shared
 * one-element arrays and updates the UI.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using LitJson;

public class SvrAnnounce
{
	public string announcement{ get; set; }
}

public class SvrMaintain
{
	public string maintain{ get; set; }
}

public class SvrStatusType
{
	public static string newest = "newest";
	public static string upgrade = "upgrade";
    public static string fail = "fail";
}

public class SvrPatchUrl
{
	public string link{ get; set; }
	public int size{ get; set; }
}

/// <summary>
/// Shape of the patch-list JSON read by LitJson; url_list entries are fetched in array order, and
/// each size is checked against the bytes downloaded.
/// </summary>
public class SvrPatchCfg
{
	public string status;
	public SvrPatchUrl[] url_list;
}

public class SceneLaunch : MonoBehaviour
{
	/// <summary>
	/// Filled by InitUrlArgs and null until it runs; UpdateChecker reaches them through
	/// GetPatchListTextAsync, so InitUrlArgs must have run first.
	/// </summary>
	private static string[] versionSvrAddrArray = null;
    private static string patchListUrlFmt;
    private static string activationUrlFmt;

	string patchHome;
    GameObject canvas;
    GameObject goProgress;
    Image imgProgressFg;
    RectTransform imgBulletTransform;
    Text txtProgress;
	Text txtStatus;

	/// <summary>
	/// These fields drive the animated dots; each statusSymbol frame wraps the unlit dots in a dark
	/// color tag, so 0 to 3 dots appear lit.
	/// </summary>
	DateTime lastUpdateTime = DateTime.Now;
    string status = string.Empty;
    string[] statusSymbol = new string[] {"<color=#1A1A1AFF>...</color>", ".<color=#1A1A1AFF>..</color>", "..<color=#1A1A1AFF>.</color>", "..."};
	int lastSymbol = 0;
	/// <summary>
	/// doActivation is set only after a first-install unpack succeeds; uncompressCheckSucc lets
	/// StartAsync go past the unpack step.
	/// </summary>
	bool doActivation = false;
	bool uncompressCheckSucc = false;
	
	int version = 0;
    
    GameObject GetChild(GameObject parent, string path)
	{
		Transform child = parent.transform.Find(path);
		return child == null ? null : child.gameObject;
	}

	/// <summary>
	/// Finds UI objects by fixed child paths, so a renamed child gives a null whose GetComponent
	/// throws. It also creates the patches directory before any coroutine deletes from it or
	/// unpacks into it.
	/// </summary>
	void Start () 
	{
		patchHome = Application.persistentDataPath + "/patches";
		canvas = GameObject.Find("Canvas");
        goProgress = GetChild(canvas, "goProgress");
		txtProgress = GetChild(goProgress, "txtProgress").GetComponent<Text>();
		imgProgressFg = GetChild(goProgress, "imgProgressFg").GetComponent<Image>();
		imgBulletTransform = GetChild(goProgress, "imgBullet").GetComponent<RectTransform>();
		txtStatus = GetChild(canvas, "txtStatus").GetComponent<Text>();

		if (!Directory.Exists(patchHome))
		{
			Directory.CreateDirectory(patchHome);
		}
        
		StartCoroutine(StartAsync());
	}

    /// <summary>
    /// Cleanup must finish before the unpack check. InitUrlArgs must run before the activation and
    /// patch-list requests, because both read the static fields it sets.
    /// </summary>
    IEnumerator StartAsync()
    {
		int patchVersion = GameVersion.GetInstalledPatchVersion();
		int packageVersion = GameVersion.GetPackageVersion();

		UpdateGameVersion(Math.Max(patchVersion, packageVersion));

		bool versionFileExist = GameVersion.VersionFileExist();
		// Without a version file, GetInstalledPatchVersion already returns the package version, so
		// the existence check catches that case separately.
		if (packageVersion > patchVersion || !versionFileExist)
		{
            yield return StartCoroutine(CleanupAllPatchAsync());
		}

        yield return StartCoroutine(DecompressStreamingAssets(packageVersion));
		if (!uncompressCheckSucc)
		{
			string msgInfo = LaunchStr.Instance().Get(LaunchStrId.STRID_DECOMPRESS_FAILED);
			// The message's {0} is filled with an empty string, and the retry restarts the whole
			// launch sequence.
			PromptConfirmInfo(string.Format(msgInfo, string.Empty), () => {
				StartCoroutine(StartAsync());
			});
			yield break;
		}

		InitUrlArgs();
        yield return StartCoroutine(PostActivationAsync());
        yield return StartCoroutine(GetPatchListAsync());
	}
    
    /// <summary>
    /// Resets the dot animation to frame 0; an empty status clears the text and stops Update from
    /// animating.
    /// </summary>
    void UpdateLaunchStatus(string status)
    {
        this.status = status;
        lastUpdateTime = DateTime.Now;
        lastSymbol = 0;
        if (String.IsNullOrEmpty(status))
        {
            this.txtStatus.text = String.Empty;
        }
        else
        {
            this.txtStatus.text = status + statusSymbol[lastSymbol];
        }
    }

	/// <summary>
	/// Advances one frame once more than 300 ms have passed, wrapping from frame 3 back to 0.
	/// </summary>
	void Update()
	{
		if (!string.IsNullOrEmpty(status))
		{
			TimeSpan span = DateTime.Now - lastUpdateTime;
            if (span.TotalMilliseconds > 300)
			{
				lastSymbol++;
                if (lastSymbol >= statusSymbol.Length)
				{
					lastSymbol = 0;
				}
				this.txtStatus.text = status + statusSymbol[lastSymbol];
				lastUpdateTime = DateTime.Now;
			}
		}
	}
    

    /// <summary>
    /// Reuses the single goDialog object. Old listeners are removed so a click runs only the latest
    /// action, and the dialog hides before that action runs.
    /// </summary>
    void PromptConfirmInfo(string info, UnityAction action)
    {
        GameObject goDialog = GetChild(canvas, "goDialog");
        goDialog.SetActive(true);

        Text txtContent = GetChild(goDialog, "txtContent").GetComponent<Text>();
        txtContent.text = info;
        
        Button btnOk = GetChild(goDialog, "btnOk").GetComponent<Button>();
        Text txtOk = GetChild(goDialog, "btnOk/txtOk").GetComponent<Text>();
        txtOk.text = LaunchStr.Instance().Get(LaunchStrId.STRID_OK);
        btnOk.onClick.RemoveAllListeners();
        btnOk.onClick.AddListener(() => {
            goDialog.SetActive(false);
            action();
        });

        UpdateLaunchStatus(string.Empty);
    }

    void UpdateGameVersion(int version)
	{
        this.version = version;
        Text txtVersion = GetChild(canvas, "txtVersion").GetComponent<Text>();
        txtVersion.text = "1.0." + version;
    }
    
	/// <summary>
	/// Uses a one-element array as its result slot because iterator methods cannot take out or ref
	/// parameters. Tries each server in order and keeps the first non-empty body; if every server
	/// fails, slot 0 stays null.
	/// </summary>
	public static IEnumerator GetPatchListTextAsync(string[] patchListRsp)
	{
        patchListRsp[0] = null;
        for (int i = 0; i < SceneLaunch.versionSvrAddrArray.Length; i++)
		{
			int v = GameVersion.GetInstalledPatchVersion();
			// The format receives the server address as {0}, then the installed patch version, the
			// platform and the IMEI.
			string url = string.Format(patchListUrlFmt, SceneLaunch.versionSvrAddrArray[i], 
                                                        GameVersion.GetInstalledPatchVersion(), 
                                                        SceneLaunch.GetPlatform(), 
                                                        Device.GetImei());

			WWW www = new WWW(url);
			yield return www;
			if (!String.IsNullOrEmpty(www.text))
			{
                patchListRsp[0] = www.text;
                www.Dispose();
                break;
			}
			www.Dispose();
		}
	}

    /// <summary>
    /// On status newest it loads the login scene. On fail it shows a reinstall prompt whose button
    /// only closes the dialog. Any other status offers to download every listed patch from index 0,
    /// and an empty response opens a dialog that retries this method.
    /// </summary>
    IEnumerator GetPatchListAsync()
    {
        UpdateLaunchStatus(LaunchStr.Instance().Get(LaunchStrId.STRID_CHECKSEVERSTATUS_BEGIN));
        string[] patchListRsp = new string[1];
        yield return StartCoroutine(GetPatchListTextAsync(patchListRsp));
        
		if (String.IsNullOrEmpty(patchListRsp[0]))
		{
            PromptConfirmInfo(LaunchStr.Instance().Get(LaunchStrId.STRID_CHECKSEVERSTATUS_FAILED), () => {
                StartCoroutine(GetPatchListAsync());
            });
			yield break;
		}
        
		SvrPatchCfg svrPatchCfg = JsonMapper.ToObject<SvrPatchCfg>(patchListRsp[0]);
        
		if (svrPatchCfg.status == SvrStatusType.newest)
		{
            yield return StartCoroutine(GotoNextScene());
            yield break;
		}
        
        if (svrPatchCfg.status == SvrStatusType.fail)
        {
            PromptConfirmInfo(LaunchStr.Instance().Get(LaunchStrId.STRID_PROMPT_REINSTALL), () => {

            });
            yield break;
        }
        
        int totalDownloadSize = SumPatchSize(svrPatchCfg, svrPatchCfg.url_list.Length);
        string showSize = GetPatchSizeStr(totalDownloadSize);
        PromptConfirmInfo(string.Format(LaunchStr.Instance().Get(LaunchStrId.STRID_PROMPT_NEWUPDATES), showSize), () => {
            StartCoroutine(DownloadPatch(svrPatchCfg, 0));
        });
    }

    public static string GetPlatform()
    {
        return "android";
    }
    
    /// <summary>
    /// Sums the first patchNum entries, so passing the list length gives the total.
    /// </summary>
    int SumPatchSize(SvrPatchCfg svrPatchCfg, int patchNum)
	{
		int size = 0;
		for (int i = 0; i < patchNum; ++i)
		{
            size += svrPatchCfg.url_list[i].size;
		}
		return size;
	}
    
    /// <summary>
    /// Above 1 MiB it shows megabytes with N formatting, otherwise whole kilobytes by integer
    /// division. For example, 2621440 shows as 2.50M in a two-decimal culture, and exactly 1048576
    /// shows as 1024K.
    /// </summary>
    string GetPatchSizeStr(int size)
    {
        if (size > 1 * 1024 * 1024)
		{
			return string.Format("{0:N}M", size * 1.0f / 1024 / 1024);
		}

		return string.Format("{0}K", size / 1024);
    }
    
    /// <summary>
    /// Downloads and unpacks one patch, then recurses with the next index; reaching the list length
    /// loads the login scene. A failed download or unpack retries the same index, so finished
    /// patches are not fetched again.
    /// </summary>
    IEnumerator DownloadPatch(SvrPatchCfg svrPatchCfg, int patchIndex)
    {
        int totalPatchNum = svrPatchCfg.url_list.Length;
        if (patchIndex >= totalPatchNum)
		{
			StartCoroutine(GotoNextScene());
            yield break;
		}
        
        string packageName = string.Format("({0}/{1})", patchIndex + 1, totalPatchNum);
        int curPatchSize = svrPatchCfg.url_list[patchIndex].size;
        string link = svrPatchCfg.url_list[patchIndex].link;
        UpdateLaunchStatus(LaunchStr.Instance().Get(LaunchStrId.STRID_DOWNLOAD_BEGIN) + packageName);
        goProgress.SetActive(true);
        int downloadedSize = SumPatchSize(svrPatchCfg, patchIndex);
        int totalDownloadSize = SumPatchSize(svrPatchCfg, svrPatchCfg.url_list.Length);
        
        link = link.TrimEnd();
        WWW www = new WWW(link);

        string totalSizeStr = GetPatchSizeStr(curPatchSize);

        while (!www.isDone)
		{
            imgProgressFg.fillAmount = www.progress;
            string curSizeStr = GetPatchSizeStr((int)(curPatchSize * www.progress));
            txtProgress.text = string.Format("{0} / {1}", curSizeStr, totalSizeStr);
            int minX = -340, maxX = 340;
            // Moves the bullet from x = -340 to 340 with progress; for example, progress 0.25
            // gives x = -170.
            imgBulletTransform.localPosition = new Vector2(minX + (maxX - minX) * www.progress, 0f);

			yield return new WaitForSeconds(0.02f);
		}

        // Any byte count that differs from the listed size, such as a partial transfer, counts as
        // a failure.
        if (www.bytesDownloaded != curPatchSize)
        {
            www.Dispose();
            www = null;

			string msgInfo = LaunchStr.Instance().Get(LaunchStrId.STRID_DOWNLOAD_FAILED);
            PromptConfirmInfo(string.Format(msgInfo, packageName), () => {
            	StartCoroutine(DownloadPatch(svrPatchCfg, patchIndex));
            });
            yield break;
        }

        byte[] zipBuffer = www.bytes;
        www.Dispose();
        www = null;

		int[] ret = new int[1];
		string statusInfo = LaunchStr.Instance().Get(LaunchStrId.STRID_DECOMPRESS_BEGIN) + packageName;
		yield return StartCoroutine(DecompressBufferToPatchHome(zipBuffer, statusInfo, ret, 0.0f, 1.0f));
		if (ret[0] != 0)
		{
			string msgInfo = LaunchStr.Instance().Get(LaunchStrId.STRID_DECOMPRESS_FAILED);
            PromptConfirmInfo(string.Format(msgInfo, packageName), () => {
            	StartCoroutine(DownloadPatch(svrPatchCfg, patchIndex));
            });
            yield break;
		}

        UpdateLaunchStatus(LaunchStr.Instance().Get(LaunchStrId.STRID_DECOMPRESS_FINISH));

        // The version is the text between the last underscore and the last dot of the link, so a
        // link ending in patch_57.zip records 57. It is saved before the next patch, so later
        // patch-list requests report it.
        int pos1 = link.LastIndexOf('_');
		int pos2 = link.LastIndexOf('.');
		string versionStr = link.Substring(pos1 + 1, pos2 - pos1 - 1);
        int versionNum = int.Parse(versionStr);
        GameVersion.SetInstalledPatchVersion(versionNum);
       
        UpdateGameVersion(versionNum);
        yield return StartCoroutine(DownloadPatch(svrPatchCfg, patchIndex + 1));
    }

	IEnumerator GotoNextScene()
    {
        yield return SceneManager.LoadSceneAsync("SceneLogin");
    }

    IEnumerator CleanupAllPatchAsync()
	{
		string[] files = Directory.GetFiles(patchHome, "*", SearchOption.AllDirectories);
		// Refreshes the status about ten times: 250 files give updatePerNum 25, refreshing at i =
		// 0, 25, ..., 225, while fewer than 20 files give 1.
		int updatePerNum = System.Math.Max(files.Length / 10, 1);
		for (int i = 0; i < files.Length; ++i)
		{
			File.Delete(files[i]);
			if (i % updatePerNum == 0) {
				UpdateLaunchStatus(string.Format(LaunchStr.Instance().Get(LaunchStrId.STRID_CLEANUP_OLDPATCHES), i * 1.0f / files.Length * 100));
				yield return new WaitForSeconds(0.02f); //wait to let UI update.
			}
		}
		// With the version file gone, GetInstalledPatchVersion falls back to the package version.
		GameVersion.RemoveInstalledPatchVersionFile();
    }

    /// <summary>
    /// Polls every 0.02 s until compressRet[0] leaves its -9999999 sentinel, mapping
    /// decompressedFileNum into the start..end slice of the bar. For example, start 0.25, end 0.5
    /// and 30 of 60 files give 0.375, shown as 37.50%. Library code 1 becomes ret[0] = 0; any other
    /// code becomes -1 and is logged.
    /// </summary>
    IEnumerator DecompressBufferToPatchHome(byte[] zipBuffer, string statusInfo, int[] ret, float start, float end)
    {
		int[] decompressedFileNum = new int[1];
		int totalFileNum = Uncompress.getTotalFilesNum(zipBuffer);
        int[] compressRet = new int[] { -9999999 };

        Thread thread = PatchDecompressThread.Start(zipBuffer, patchHome + "/", decompressedFileNum, compressRet);

		float curProgress = 0f;
        while (compressRet[0] == -9999999)
		{
            curProgress = decompressedFileNum[0] * 1.0f / totalFileNum * (end - start) + start;
            UpdateLaunchStatus(string.Format("{0} {1:N}%", statusInfo, curProgress * 100));
            imgProgressFg.fillAmount = curProgress;
            yield return new WaitForSeconds(0.02f);
        }
        
        imgProgressFg.fillAmount = (end - start) + start;
        ret[0] = compressRet[0] == 1? 0 : -1;
        if (compressRet[0] != 1)
        {
            GameLog.Instance().LogError(string.Format("failed to decompress. ret {0}. status {1}", compressRet[0], statusInfo));
        }
    }

	/// <summary>
	/// Counts the run as a first install when no file exists at the patch path built from
	/// /AssetBundle/AssetBundle.
	/// </summary>
	private bool bFirstInstall()
	{
		string buildName = "/AssetBundle/AssetBundle";
		string path = PathUtil.GetPatchPath(buildName);
		if (File.Exists(path))
		{
			return false;
		}
		
		return true;
	}
    
	/// <summary>
	/// Reads the number of bundled archive parts from the first line of compress_file_config.txt;
	/// on a load error the count stays 0.
	/// </summary>
	IEnumerator GetCompressZipNum(int[] patchZipNum)
	{
		patchZipNum[0] = 0;
		string url = PathUtil.GetStreamingAssetPath("/compress_file_config.txt");
		WWW www = new WWW(url);
		yield return www;
		if (!String.IsNullOrEmpty(www.error))
		{
			www.Dispose();
			yield break;
		}
		byte[] data = www.bytes;
		www.Dispose();
		string[] lines = System.Text.Encoding.ASCII.GetString(data).Split('\n');
		patchZipNum[0] = int.Parse(lines[0]);
	}
    
	/// <summary>
	/// Loads assets{N}.7z and unpacks it into the Nth equal slice of the progress bar, so part 2 of
	/// 4 covers 0.25 to 0.5. A load error sets ret[0] = -1.
	/// </summary>
	IEnumerator DecompressStreamingAssetsPart(int compressPart, int totalParts, int[] ret)
	{
		string url = PathUtil.GetStreamingAssetPath("/assets" + compressPart + ".7z");
		WWW www = new WWW(url);
		yield return www;
		if (!String.IsNullOrEmpty(www.error))
		{
			Debug.LogError("www load fail " + www.error);
			www.Dispose();
			ret[0] = -1;
			yield break;
		}
		byte[] zipBuffer = www.bytes;
		www.Dispose();

		string statusInfo = LaunchStr.Instance().Get(LaunchStrId.STRID_DECOMPRESSASSETS_BEGIN);
		yield return StartCoroutine(DecompressBufferToPatchHome(zipBuffer, statusInfo, ret, (compressPart - 1) * 1f / totalParts, compressPart * 1f / totalParts));
		zipBuffer = null;
	}

	/// <summary>
	/// Reports success at once when this is not a first install. Otherwise it unpacks parts 1 to N
	/// in order and stops at the first failure, leaving uncompressCheckSucc false. Only full
	/// success records the package version and requests activation.
	/// </summary>
	IEnumerator DecompressStreamingAssets(int packageVersion)
	{
		if (!bFirstInstall())
		{
            uncompressCheckSucc = true;
			yield break;
		}
		
		int[] patchZipNum = new int[1];
		yield return GetCompressZipNum(patchZipNum);
		for (int compressPart = 1; compressPart <= patchZipNum[0]; ++compressPart)
		{
			int[] ret = new int[1];
			yield return DecompressStreamingAssetsPart(compressPart, patchZipNum[0], ret);
			if (ret[0] != 0)
            {
				Debug.Log("fail to decompress " + compressPart + " part of assets, ret: " + ret[0]);
				yield break;
            }
		}
		GameVersion.SetInstalledPatchVersion(packageVersion);
		
		uncompressCheckSucc = true;
		doActivation = true;
	}
    
	/// <summary>
	/// Clears the flag before posting, so a later call skips the post. Sends the device fields to
	/// each server in turn and stops at the first non-empty reply, whose content is not used.
	/// </summary>
	IEnumerator PostActivationAsync()
	{
		if (!doActivation)
		{
			yield break;
		}
        
		doActivation = false;
		WWWForm form = new WWWForm();
		form.AddField("os", Device.GetOsType());
		form.AddField("equipId", Device.GetDeviceUniqueId());
		form.AddField("imei", Device.GetImei());
		form.AddField("mac", Device.GetMac());
		form.AddField("ip", Device.GetIP());
		form.AddField("deviceType", Device.GetDeviceType());
		form.AddField("sysVersion", Device.GetOsVersion());
		form.AddField("fpi", Device.GetDeviceScreenPixel());
		form.AddField("operator", Device.GetOperator());
		form.AddField("net", Device.GetNetworkType());
		form.AddField("brand", Device.GetBrand());
		form.AddField("serial", Device.GetSerial());
		form.AddField("packageName", Device.GetPackName());
									  
		for (int i = 0; i < SceneLaunch.versionSvrAddrArray.Length; i++)
		{
			string url = string.Format(activationUrlFmt, SceneLaunch.versionSvrAddrArray[i]);
			WWW www = new WWW(url, form);
			yield return www;
			string text = www.text;
			www.Dispose();
		
			if (!String.IsNullOrEmpty(text))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Splits each line at its first =, trims both sides, drops the value's first and last
	/// character, and keeps three keys; lines without = are skipped. For example,
	/// SYS_VERSIONSVR_ADDR = "a;b" gives the addresses a and b.
	/// </summary>
	private void InitUrlArgs()
	{
        byte[] bytes = ResourceMgr.GetFileRawData("Lua/System/SystemSetting.lua");
		string patchContent = System.Text.Encoding.UTF8.GetString(bytes);
        string[] lines = patchContent.Split(new char[]{'\r', '\n'});
		foreach (string line in lines)
		{
			int pos = line.IndexOf('=');
			if (pos < 0)
			{
				continue;
			}
            
			string key = line.Substring(0, pos).Trim();
			string value = line.Substring(pos + 1).Trim();
			value = value.Substring(1, value.Length - 2);
            if (key == "SYS_VERSIONSVR_ADDR")
			{
				SceneLaunch.versionSvrAddrArray = value.Split(new char[]{';'});
			}
			else if (key == "SYS_VERSIONSVR_FMT")
			{
				SceneLaunch.patchListUrlFmt = value;
			}
			else if (key == "SYS_ACTIVATION_FMT")
			{
				SceneLaunch.activationUrlFmt = value;
			}
		}
	}
}
