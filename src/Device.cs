/*
 * Gathers device and network details as strings. Some values come from Unity's SystemInfo, Screen
 * and Network APIs. IMEI, MAC, device type, operator, brand and serial come from calling a named
 * method on the Android activity through JavaInterface.JavaMethodCallDevice, which returns an
 * empty string on failure. OS type and package name are fixed strings.
 */
using UnityEngine;

public class Device
{
    public static string GetDeviceUniqueId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string GetImei()
    {
        return JavaInterface.JavaMethodCallDevice("getImei");
    }

    public static string GetMac()
    {
        return JavaInterface.JavaMethodCallDevice("getMacAddress");
    }

    public static string GetIP()
    {
        return Network.player.ipAddress;
    }

    public static string GetDeviceType()
    {
        return JavaInterface.JavaMethodCallDevice("getDeviceType");
    }

    public static string GetDeviceScreenPixel()
    {
        // For example, a 1920 by 1080 screen gives "1920*1080".
        return Screen.width.ToString() + "*" + Screen.height.ToString();
    }

    public static string GetOsType()
    {
        return "android";
    }

    public static string GetPackName()
    {
        return "com.brinevan.gplay.lastsurvivalwar";
    }

    public static string GetOsVersion()
    {
        return SystemInfo.operatingSystem;
    }

    /// <summary>
    /// Any carrier data connection is reported as "4G"; no connection and any other state both give
    /// "UnKnow".
    /// </summary>
    public static string GetNetworkType()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) { return "UnKnow"; }
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) { return "WIFI"; }
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) { return "4G"; }
        return "UnKnow";
    }

    public static string GetOperator()
    {
        return JavaInterface.JavaMethodCallDevice("getOperator");

    }

    public static string GetBrand()
    {
        return JavaInterface.JavaMethodCallDevice("getBrand");
    }

    public static string GetSerial()
    {
        return JavaInterface.JavaMethodCallDevice("getSerial");
    }
}
