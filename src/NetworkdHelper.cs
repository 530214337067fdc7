/*
 * Lua-facing networking entry points that forward login, logout, sending and connection state to
 * NetConnMgr. They also read raw file bytes through ResourceMgr and start coroutines on
 * AsyncLoader for text requests and update checks. The send methods unwrap the LuaStringBuffer
 * byte arrays, and return codes come straight from NetConnMgr.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// 这个类提供给Lua使用。
/// </summary>
public class NetworkdHelper
{

    /// <summary>
    /// 登录验证
    /// </summary>
    public static int StartLogin(String url, int port, LuaFunction function)
    {
        return   NetConnMgr.StartLogin(url, port, function);
    }

    public static int StartLogout()
    {
        return   NetConnMgr.StartLogout();
    }

    public static int SendNetData(LuaStringBuffer head, LuaStringBuffer body)
    {
        // head and body must be non-null, since their buffer fields are read directly.
        return NetConnMgr.Send(head.buffer, body.buffer);
    }

    public static int SendConndNetData(int cmd, LuaStringBuffer head, LuaStringBuffer body)
    {
        return NetConnMgr.Send(cmd, head.buffer, body.buffer);
    }

    public static LuaStringBuffer GetFileRawData(string path)
    {
        return new LuaStringBuffer(ResourceMgr.GetFileRawData(path));
    }

    /// <summary>
    /// compressed only chooses which WWWHelper coroutine runs. The try covers starting the
    /// coroutine, not its later steps.
    /// </summary>
    public static void Request4Text(string[] urls, bool compressed, LuaFunction cbFunc)
    {
        try
        {
            if(!compressed)
            {
                AsyncLoader.Instance().StartCoroutine(WWWHelper.Request4Text(urls, cbFunc));
            }else{
                AsyncLoader.Instance().StartCoroutine(WWWHelper.Request4CompressedText(urls, cbFunc));
            }
        }catch(Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
    }

    public static bool IsConnected()
    {
        return NetConnMgr.IsConnected();
    }

    public static void CheckIfHasUpdate(LuaFunction function)
    {
        AsyncLoader.Instance().StartCoroutine(UpdateChecker.CheckAsync(function));
    }
}
