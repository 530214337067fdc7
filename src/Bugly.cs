/*
 * Starts BuglyAgent once, on mobile platforms only, with debug mode off and its exception handler
 * on. It also registers a callback that adds the graphics API, shader level, ETC2 RGBA8 support
 * and OS string as extra key/value pairs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Bugly : Singleton<Bugly>
{
    public void Init()
    {
        try
        {
            // Editor and desktop runs skip setup, and a repeat call returns early once the agent
            // reports it is initialized.
            if (!Application.isMobilePlatform)
                return;
            if (BuglyAgent.IsInitialized)
                return;
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.EnableExceptionHandler();
            BuglyAgent.SetLogCallbackExtrasHandler(MyLogCallbackExtrasHandler);
        }
        catch (Exception ex)
        {
            Debug.Log("Bugly Init fail" + ex.Message);
        }
    }
    private Dictionary<string, string> MyLogCallbackExtrasHandler()
    {
        Dictionary<string, string> extras = new Dictionary<string, string>();
        extras.Add("GDT", string.Format("{0}", SystemInfo.graphicsDeviceType));
        extras.Add("GSL", string.Format("{0}", SystemInfo.graphicsShaderLevel));
        extras.Add("TFS", string.Format("{0}", SystemInfo.SupportsTextureFormat(TextureFormat.ETC2_RGBA8)));
        extras.Add("OS", SystemInfo.operatingSystem);
        return extras;
    }
}
