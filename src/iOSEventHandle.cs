/*
 * The iOS SDK calls these public methods with string results. Init, login and pay-failure results
 * are logged and forwarded to named Lua functions, with error codes as arguments. Token, account
 * id and pay success are only logged.
 */
using UnityEngine;

public class iOSEventHandle : MonoBehaviour
{

    // init sdk 回调
    public void iOSOnInitSuccessWithLogin()
    {

    }

    public void iOSOnInitSuccessWithoutLogin()
    {

    }

    // 登录成功之后设置token
    public void iOSSetToken(string token)
    {
        // Unlike the Android handler, this logs the token and does not store it in GlobalData.
        Debug.Log("ios login success set token " + token);
    }

    // 登录成功后会调
    public void iOSSetAccountId(string accountId)
    {
        Debug.Log("ios login success set account id " + accountId);
    }

    // 调用初始化接口 方法返回成功结果
    public void iOSOnInitSuccess()
    {
        Debug.LogError("ios on init success");
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.OnIOSInitSuccess");
    }

    // 调用初始化接口 方法返回失败结果  error_code 失败code
    public void iOSOnInitFail(string error_code)
    {
        Debug.LogError("iOS init fail " + error_code);
        // The error code is passed to Lua unchanged as the function's argument.
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.OnIOSInitFail", error_code);
    }

    // 登录成功回调
    public void iOSOnLoginSuccess()
    {
        Debug.LogError("ios on login success");
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.OnSdkLoginSuccess");
    }

    // 登录失败回调
    public void iOSOnLoginFail(string error)
    {
        Debug.LogError("ios on login fail " + error);
        LuaScriptMgr.Instance.CallLuaFunction("LoginPanel.OnSdkLoginFail", error);
    }

    // 充值成功回调
    public void iOSOnPaySuccess()
    {
        Debug.Log("ios on pay success");
    }

    // 充值失败回调 error_code赋值失败code
    public void iOSOnPayFail(string error_code)
    {
        // Pay failure is the only pay result sent to Lua, while success is just logged.
        LuaScriptMgr.Instance.CallLuaFunction("SdkWarp.OnPayFail", error_code);
        Debug.LogError("ios on pay fail " + error_code);
    }
}
