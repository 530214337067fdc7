/*
 * Calls into the running Android activity through Unity's AndroidJavaClass bridge. Each method
 * reads UnityPlayer.currentActivity and invokes a method by name on it: with no arguments, with
 * pay details, or with purchase data. JavaMethodCallDevice also returns that method's result as a
 * string. Every method catches all exceptions, so on failure the void methods do nothing and
 * JavaMethodCallDevice returns an empty string.
 */
using System;
using LuaInterface;
using UnityEngine;

public class JavaInterface{
    public static void JavaMethodCall(string name)
    {
        try
        {
            // The activity is read from the player class's static currentActivity field on each
            // call, not cached.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
            {
                GameLog.Instance().LogError("===========================================");
                GameLog.Instance().LogError("===============class error=================");
                GameLog.Instance().LogError("===========================================");
            }
            else {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The named method is called with no arguments, and any return value is ignored.
                jo.Call(name);
            }
        }
        catch
        {
         
        }
        
    }

    public static void JavaMethodCallSDKPay(string goodsId, string roleId, string orderInfo)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
            {

                GameLog.Instance().LogError("===========================================");
                GameLog.Instance().LogError("===============class error=================");
                GameLog.Instance().LogError("===========================================");
            }
            else
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // Goods id, role id and order info go to the activity's pay method as three string
                // arguments.
                jo.Call("HeroSDKPay", goodsId, roleId, orderInfo);
            }
        }
        catch
        {

        }

    }

    public static string JavaMethodCallDevice(string name)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
            {
                GameLog.Instance().LogError("===========================================");
                GameLog.Instance().LogError("===============class error=================");
                GameLog.Instance().LogError("===========================================");
                return string.Empty;
            }
            else
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The Java method must return an object. A null result becomes an empty string,
                // and anything else is converted with its own toString.
                AndroidJavaObject obj = jo.Call<AndroidJavaObject>(name);
                if (obj == null)
                    return string.Empty;
                return obj.Call<String>("toString");
            }
        }
        catch
        {
            // Any failure, including running where no Android player class exists, yields an empty
            // string instead of an exception.
            return string.Empty;
        }
    }

    public static void JavaMethodCallFacebookPurchase(string goodsId, string roleId, double price)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
            {

                GameLog.Instance().LogError("===========================================");
                GameLog.Instance().LogError("===============class error=================");
                GameLog.Instance().LogError("===========================================");
            }
            else
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The price is passed as a Java double after the two strings.
                jo.Call("facebookLogPurchase", goodsId, roleId, price);
            }
        }
        catch
        {

        }

    }

    /// <summary>
    /// The Kochava purchase event, passed as JavaMethodCallFacebookPurchase passes Facebook's.
    /// </summary>
    public static void JavaMethodCallKochavaPurchase(string goodsId, string roleId, double price)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("kochavaLogPurchase", goodsId, roleId, price);
        }
        catch
        {
        }
    }
}
