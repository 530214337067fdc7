/*
 * Static façade over the SDK. Login and pay go to HeroSDKAndroidApi, and the getters read the uid
 * and token that SdkHandler stored in GlobalData.
 */
using UnityEngine;
using System;

public class SdkHelper  
{
	public SdkHelper()
	{

	}

    public static void sdkLogin()
    {
        // Exceptions from the Java call are only logged, so the caller gets no failure result.
        try
        {
            HeroSDKAndroidApi.Login();
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception " + e.Message);
        }
    }

    public static string GetAccesToken()
    {
        return Singleton<GlobalData>.Instance.AccessToken;
    }

    public static string GetUid()
    {
        return Singleton<GlobalData>.Instance.uid;
    }



    public static void Pay(string goodsId,string roleId, string orderInfo)
    {
        HeroSDKAndroidApi.Purchase(goodsId, roleId, orderInfo);
    }
}
