/*
 * Persistent MonoBehaviour that receives SDK results. It stores the uid and token in the shared
 * GlobalData singleton, keeps a separate static AccessToken on account switch, and forwards login,
 * switch and exit events to named Lua functions.
 */
using UnityEngine;

public class SdkHandler : MonoBehaviour
{
    public static SdkHandler instance;

    public static string AccessToken = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // Only the first instance survives across scene loads. Any later copy destroys its own
        // GameObject, so callers must go through instance.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(instance.transform.gameObject);
        }
        else
        {
            Destroy(transform.gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }

    public void SetAccessToken(string accessToken)
    {
        Singleton<GlobalData>.Instance.AccessToken = accessToken;
    }

    public void SetUid(string uid)
    {
        Singleton<GlobalData>.Instance.uid = uid;
    }

    // 调SDK登录成功之后调用此方法 , 调用lua层的 callSdkLogin方法
    public void CallLuaLogin()
    {
        KochavaApi.LogSDKLogin();
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.callSdkLogin");
    }

    public void CallPurchase()
    {
        
    }

    public void SwitchAccount(string accessToken)
    {
        // The switched token goes into this static field, not GlobalData.AccessToken, and nothing
        // here copies it across.
        AccessToken = accessToken;
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.SwitchAccount");
        LuaScriptMgr.Instance.CallLuaFunction("ReportMgr.Exit");
    }

    public void ReportExit(string accessToken)
    {
        LuaScriptMgr.Instance.CallLuaFunction("ReportMgr.Exit");
    }
}
