// Stand-in for the Bugly crash-report SDK's Unity agent (BuglyAgent): it records its configuration
// and sends no reports.
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class BuglyAgent
{
    static bool debugMode;
    static Func<Dictionary<string, string>> logCallbackExtrasHandler;

    public static bool IsInitialized { get; private set; }

    public static void ConfigDebugMode(bool enable)
    {
        debugMode = enable;
    }

    public static void EnableExceptionHandler()
    {
        IsInitialized = true;
        Debug.Log("BuglyAgent: exception handler enabled, debug mode " + debugMode);
    }

    public static void SetLogCallbackExtrasHandler(Func<Dictionary<string, string>> handler)
    {
        logCallbackExtrasHandler = handler;
    }
}
