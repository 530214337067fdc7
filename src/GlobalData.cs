/*
 * Singleton holding session-wide values such as the access token, user id, screen size and scale
 * factor, with getters for the token and uid.
 */
using UnityEngine;

public class GlobalData : Singleton<GlobalData>
{
    public string isFirstStart = "firstPlay";
    public string AccessToken;
    public string uid;
    public int ScreenWidth;
    public int ScreenHeight;
    public float scaleFactor = 1f;
    public bool isSwitchAccount;//是否执行切换账号
    public float blackSide;//长屏的两边黑边高度

    public string GetAccessToken()
    {
        return AccessToken;
    }

    public string GetUid()
    {
        return uid;
    }
}
