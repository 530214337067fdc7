/*
 * Supplies the launcher's user-facing text in Chinese and English through one lazily created
 * instance. The private constructor fills two dictionaries keyed by LaunchStrId, and Get picks
 * between them using GameLanguage's current language at call time, so a language change affects
 * the next lookup. Several entries hold string.Format placeholders such as {0} or {1:N}, which
 * callers fill.
 */
using System.Collections.Generic;

class LaunchStr
{
	/// <summary>
	/// Both dictionaries get the same keys, because AddString is their only writer.
	/// </summary>
	Dictionary<LaunchStrId, string> dictChs = new Dictionary<LaunchStrId, string>();
	Dictionary<LaunchStrId, string> dictEng = new Dictionary<LaunchStrId, string>();
	static LaunchStr inst = null;

    private LaunchStr()
    {
        AddString(LaunchStrId.STRID_OK, "确定", "OK");
        AddString(LaunchStrId.STRID_CONNECT_BEGIN, "连接版本服务器", "connecting to version server");
        AddString(LaunchStrId.STRID_CONNECT_FAILED, "连接服务器失败，请检查您的网络设置后再重试！", "Failed to connect to server. Please check your network setting and retry!");

        AddString(LaunchStrId.STRID_ANNOUCE_BEGIN, "获取游戏公告", "downloading game announcement");
        AddString(LaunchStrId.STRID_ANNOUCE_FAILED, "获取游戏公告失败，请检查您的网络设置后再重试！", "Failed to download game announcement. Please check your network setting and retry!");
        AddString(LaunchStrId.STRID_CHECKUPDATE_BEGIN, "检查游戏更新", "checking game updates");
        AddString(LaunchStrId.STRID_CHECKUPDATE_FAILED, "获取游戏更新状态失败，请检查您的网络设置后再重试！", "Failed to get game updates. Please check your network setting and retry!");
        AddString(LaunchStrId.STRID_PROMPT_REINSTALL, "游戏新版本已发布，请您去应用商店下载安装！", "We've published new version. Please download and install!");
        AddString(LaunchStrId.STRID_PROMPT_NEWUPDATES, "有新的游戏更新，您是否现在下载?\n (更新包总共大小 <color=green>{0}</color>)", "New update is available.\n Download it now? (total size is <color=green>{0}</color>)");
        AddString(LaunchStrId.STRID_DOWNLOAD_BEGIN, "开始下载更新包", "downloading ");
		AddString(LaunchStrId.STRID_DOWNLOAD_FAILED, "下载更新包{0}失败，请检查您的网络设置后再重试！", "Failed to download {0}. Please check your network setting and retry!");
        AddString(LaunchStrId.STRID_DECOMPRESS_BEGIN, "开始解压", "decompressing ");
        AddString(LaunchStrId.STRID_DECOMPRESS_FAILED, "解压{0}失败，是否重试？", "Failed to decompress {0}. Retry now?");
        AddString(LaunchStrId.STRID_DECOMPRESS_FINISH, "解压完毕", "decompression finished");
        AddString(LaunchStrId.STRID_CHECKSEVERSTATUS_BEGIN, "检查游戏服务器状态", "checking game server status");
        AddString(LaunchStrId.STRID_CHECKSEVERSTATUS_FAILED, "获取游戏服务器状态失败，请检查您的网络设置后再重试！", "Failed to get server status. Please check your network setting and retry!");
        AddString(LaunchStrId.STRID_PREPARE_LOGINING, "准备登录游戏服务器", "prepare for logining");
        AddString(LaunchStrId.STRID_DECOMPRESSASSETS_BEGIN, "解压游戏数据包", "decompress assets in installer");
        // {0:N} formats a float percentage with the culture's default decimals, e.g. 42.5 shows as
        // 42.50.
        AddString(LaunchStrId.STRID_CLEANUP_OLDPATCHES, "清理旧版本数据 {0:N}%", "Clean up old patches {0:N}%");
        AddString(LaunchStrId.STRID_LOAD_DATA_PACKAGE, "首次运行载入{0}个游戏数据数据包 {1:N}%", "Loading data package for the first running {1:N}%");
    }

    /// <summary>
    /// Writes through the indexer, so registering an id twice keeps the later pair instead of
    /// throwing.
    /// </summary>
    void AddString(LaunchStrId id, string chs, string eng)
    {
        dictChs[id] = chs;
        dictEng[id] = eng;
    }

	/// <summary>
	/// Uses the indexer, so an id never registered in the constructor throws KeyNotFoundException;
	/// any language other than Chinese gets the English text.
	/// </summary>
	public string Get(LaunchStrId id)
	{
        return GameLanguage.GetCurrentLanguage() == LanguageType.ELanguageChinese ? dictChs[id] : dictEng[id];
	}

	/// <summary>
	/// Builds the instance on the first call and keeps it in the static field afterwards.
	/// </summary>
	public static LaunchStr Instance()
	{
		if (inst == null)
		{
			inst = new LaunchStr();
		}

		return inst;
	}
}
