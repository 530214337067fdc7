/*
 * Takes the Android login result as a JSON string, stores data.uid and data.token through
 * SdkHandler, then tells Lua the login succeeded.
 */
using UnityEngine;
using LitJson;

public class androidEventHandle : MonoBehaviour
{

    public void onLoginSuccess(string data)
    {
        JsonData dataObject = JsonMapper.ToObject(data);

        JsonData json = dataObject["data"];

        SdkHandler.instance.SetUid(json["uid"].ToString());
        SdkHandler.instance.SetAccessToken(json["token"].ToString());
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.OnSdkLoginSuccess");
    }
}
