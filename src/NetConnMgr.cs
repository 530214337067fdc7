/*
 * Static front end that Lua uses to log in, send and receive over a single NetMgr connection.
 * StartLogin replaces any previous connection and registers a Lua callback. The connect result
 * arrives on a socket callback thread and is only recorded there. OnUpdate, called once per frame
 * on the main thread, delivers that result to Lua and then dispatches queued messages to the Lua
 * function NetHandleMsg. Send calls mgr directly, so StartLogin must have run first.
 */
using UnityEngine;

using LuaInterface;
public class NetConnMgr
{
    private static NetMgr mgr = null;

    /// <summary>
    /// START until the connect callback fires, ESTABLISH once a result is waiting, and CBCALL_FINI
    /// after Lua has been told. This keeps the Lua callback to one call per login.
    /// </summary>
    private enum CONN_STATUS
    {
        START = 0,
        ESTABLISH,
        CBCALL_FINI,
    }

    private static CONN_STATUS connStatus = CONN_STATUS.START;

    private static LuaFunction netHandleMsgFunction = null;

    private static bool bConnSuccess = false;
    private static LuaFunction connCbFunc = null;
    private static NetMgr.ConnectCallback gn;


    public static int StartLogin(string url, int port, LuaFunction function)
    {
      
       connCbFunc = function;

       connStatus = CONN_STATUS.START;
       // Runs on the thread that completes the asynchronous connect, so it only stores the status
       // and the result. The Lua call waits for CheckConnStatus on the main thread.
       NetMgr.ConnectCallback cb = delegate(bool success)
        {
           connStatus = CONN_STATUS.ESTABLISH;
           bConnSuccess = success;
        };

        if (mgr != null)
            mgr.Disconnect();

        mgr = new NetMgr();
        mgr.StartConnect(url, port, cb);

        netHandleMsgFunction = LuaScriptMgr.Instance.GetLuaFunction("NetHandleMsg");


        return 0;
    }

    public static int StartLogout()
    {
        if (mgr != null)
         mgr.Disconnect();

        return 0;
    }

    /* 发送 */
    public static int Send(byte[] head, byte[] body)
    {
        // Uses cmd 2 as the frame command.
        return mgr.SendMessage(2, head, body);
    }

    public static int Send(int cmd, byte[] head, byte[] body)
    {
        return mgr.SendMessage(cmd, head, body);
    }

    public static int Send(int cmd, byte[] body)
    {
        return mgr.SendMessage(cmd, new byte[0], body);
    }

    /* 消息轮询接口 每一帧都调用一次   内部进行Poll网络控制*/
    public static void OnUpdate()
    {
        CheckConnStatus();
        TakeMsg();
    }


    private static void CheckConnStatus()
    {
        if (connStatus != CONN_STATUS.ESTABLISH)
            return;

        connStatus = CONN_STATUS.CBCALL_FINI;
        connCbFunc.Call(bConnSuccess);
    }
   
    /// <summary>
    /// Handles at most four messages per call, because the counter breaks on reaching 5 before the
    /// fifth receive, so a burst is spread over several frames. It stops earlier when the queue is
    /// empty or no connection thread exists.
    /// </summary>
    private static int TakeMsg()
    {
        int recvtimes = 0;
        int cmd = 0;
        byte[] msg = null;
        while (mgr != null)
        {
            if (++recvtimes >= 5)
            {
                break;
            }

            int ret = mgr.RecvMessage(ref cmd, ref msg);
            if (ret != 0)
                break;

            // Request and notify bodies are split into head and body and passed to Lua with their
            // lengths. Heartbeats are dropped, and a break command disconnects.
            switch (cmd)
            {
                case (int)CMD.REQ:
                case (int)CMD.NOTIFY:
                    {
                        byte[] head;
                        byte[] body;
                        NetBizMsg.Unpack(msg, out head, out body);
                       netHandleMsgFunction.Call(new LuaStringBuffer(head), head.Length, new LuaStringBuffer(body), body.Length);
                    }
                    break;
                case (int)CMD.HEART:
                    break;
                case (int)CMD.CONN_BREAK:
                    StartLogout();
                    break;

            }
        }
        return 0;
    }

    /* 网络是否已经连接上*/
    public static bool IsConnected()
    {
        return (mgr != null && mgr.IsConnected());
    }
}
