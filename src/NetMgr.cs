/*
 * Owns one TCP socket and its NetThread, turning a host name and port into an asynchronous connect
 * and offering queue-based send and receive. StartConnect resolves the host, creates an IPv4 or
 * IPv6 socket to match and begins connecting. ConnectCb runs on the callback thread, starts
 * NetThread only when connected, and then reports the result. SendMessage and RecvMessage only
 * touch the NetThread queues, so both return -1 until a connection has produced a thread.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

/* 网络管理和业务logic分离
* 通信管理，序列化和反序列化，消息的编解码，tcp粘包和组包
* 收到message分发到各个服务模块  业务模块
*/
public class NetMgr
{
    private Socket socket;

    public delegate void ConnectCallback(bool success);
    private ConnectCallback usrConnectCb;
    private NetThread netThread;

    /// <summary>
    /// A literal IPv4 or IPv6 address is returned as is; otherwise the first DNS address is used.
    /// Any failure, including a name with no addresses, surfaces as one generic exception.
    /// </summary>
    private string hostName2ip(string hostname)
    {
        try
        {
            IPAddress temp;
            if (System.Net.IPAddress.TryParse(hostname, out temp))
                return temp.ToString();

            return Dns.GetHostEntry(hostname).AddressList[0].ToString();
        }
        catch (Exception)
        {
            throw new Exception("IP Address Error");
        }
    }

    public int StartConnect(string url, int port, ConnectCallback cb)
    {
        // 此处是异步的过程
        this.usrConnectCb = cb;
        url = hostName2ip(url);

        IPEndPoint hostep = new IPEndPoint(IPAddress.Parse(url), port);

        // The address family of the resolved string picks the socket type, so the socket matches
        // hostep.
        IPAddress[] addresses = Dns.GetHostAddresses(url);
        if (addresses.Length <= 0)
        {
            Debug.LogError("fail to get address");
            return -1;
        }

        if (addresses[0].AddressFamily == AddressFamily.InterNetworkV6)
        {
            socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
        }
        else
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        socket.BeginConnect(hostep, new AsyncCallback(ConnectCb), null);

        return 0;
    }

    /// <summary>
    /// EndConnect failures are logged, not thrown, so the user callback still runs and receives
    /// false.
    /// </summary>
    private void ConnectCb(IAsyncResult ret)
    {
        try
        {
            socket.EndConnect(ret);
        }
        catch (SocketException e)
        {
            Debug.LogError("connect fail " + e.Message);
        }
        if (socket.Connected)
        {
            netThread = new NetThread(socket);
        }
        usrConnectCb(socket.Connected);
    }

    /// <summary>
    /// Stop only clears the loop flags, which the threads check between messages; the socket is
    /// closed after it.
    /// </summary>
    public void Disconnect()
    {
        if (socket == null)
            return;
        if (netThread != null)
            netThread.Stop();
        netThread = null;
        socket.Close();
        socket = null;
    }

    /* 发送接口 */
    public int SendMessage(int cmd, byte[] head, byte[] body)
    {
        // Returns -1 when there is no connection thread or the 255-slot send queue is full.
        // Otherwise the send thread sends the message later.
        if (netThread == null)
            return -1;
        bool v = netThread.sendQ.Push(new SendMsg(cmd, head, body));
        return v ? 0 : -1;
    }
    /* 接受接口*/
    public int RecvMessage(ref int cmd, ref byte[] msg)
    {
        if (netThread == null)
            return -1;
        // Pop gives null on an empty queue, which is reported as -1 with cmd and msg left
        // unchanged.
        RecvMsg rmsg = netThread.recvQ.Pop();
        if (rmsg == null)
        {
            return -1;
        }
        cmd = rmsg.cmd;
        msg = rmsg.msg;

        return 0;
    }

    /* 探测网络是否可用 */
    public bool IsConnected()
    {
        return netThread != null && netThread.isConnected;
    }
}
