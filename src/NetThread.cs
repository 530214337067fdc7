/*
 * Moves messages between the socket and two ring buffers on two background threads that the
 * constructor starts. The send thread pops SendMsg items, puts a ConnFrameHead with a running
 * sequence id and the payload length in front of each, and writes the frame. The receive thread
 * reads a 20-byte header, then exactly bodylen bytes, and pushes a RecvMsg for the main thread.
 * Each queue has one writer thread and one reader thread: NetMgr fills sendQ and NetConnMgr drains
 * recvQ.
 */
using UnityEngine;
using System.Threading;

using System;
using System.Net.Sockets;
using System.Security.Cryptography;

public class NetThread
{
    /// <summary>
    /// Touched only by the send thread.
    /// </summary>
    private int seqId = 0;
    Socket socket;
    public RingBuffer<SendMsg> sendQ = new RingBuffer<SendMsg>(256);
    public RingBuffer<RecvMsg> recvQ = new RingBuffer<RecvMsg>(512);

    /// <summary>
    /// Cleared by Stop from another thread and checked by the loops between messages.
    /// </summary>
    bool continueSending = true;
    bool continueRecving = true;

    public bool isConnected = true;

    public NetThread(Socket socket)
    {
        this.socket = socket;
        new Thread(new ThreadStart(SendRoutine)).Start();
        new Thread(new ThreadStart(RecvRoutine)).Start();
    }

    public void Stop()
    {
        continueSending= false;
        continueRecving = false;
    }

    /// <summary>
    /// 发送 线程两个个入口函数  
    /// 发送(3个步骤)：   队列中取出消息   ----->   attch到buffer中  --->  写入socket的SendBuffer 
    /// </summary>
    void SendRoutine()
    {
        Debug.Log("Start Send Thread, id " + Thread.CurrentThread.ManagedThreadId);

        int ret = 0;
        SocketError error = SocketError.WouldBlock;

        int headLen = ConnFrameHead.ByteSize;
        byte[] temp = new byte[1024];
        ConnFrameHead req = new ConnFrameHead();
        while (continueSending)
        {
            SendMsg msg = sendQ.Pop();
            if (msg == null)
            {
                // An empty queue is polled again every 5 ms instead of blocking.
                Thread.Sleep(5);
                continue;
            }

            // head
            seqId = ++seqId >= Int32.MaxValue ? 0 : seqId;
            req.seqid = seqId;
            req.cmd = (ushort)msg.cmd;
            // Every frame carries this same constant in magic.
            req.magic = 0x12345678;
            req.reserved = 0;
            req.bodylen = NetBizMsg.ByteSize(msg.head, msg.body);

            //buffer clear --> byte to head --> buffer append with bizbyte

            int reqLen = headLen + req.bodylen;
            if (reqLen > temp.Length)
            {
                temp = new byte[reqLen];
            }

            //打包
            req.Pack(temp);
            NetBizMsg.Pack(temp, headLen, msg.head, msg.body);

            // A blocking Send; a result of 0 or less ends the send loop.
            ret = socket.Send(temp, 0, reqLen, SocketFlags.None, out error);

            if (ret <= 0)
            {
                break;
            }
        }

        Debug.Log("End Send Thread ret: " + ret + " error: " + Thread.CurrentThread.ManagedThreadId + error.ToString());
    }

    /// <summary>
    /// Loops because one Receive may return fewer bytes than asked for, always filling from the
    /// start of the buffer. It returns expectedSize on success, or the first Receive result of 0 or
    /// less, which callers treat as closed or failed.
    /// </summary>
    int _Recv(Socket socket, byte[] buffer, int expectedSize, out SocketError error)
    {
        int readedSize = 0;
        do
        {
            int size = socket.Receive(buffer, readedSize, expectedSize - readedSize, SocketFlags.None, out error);
            if (size <= 0)
            {
                return size;
            }

            readedSize += size;
        } while (readedSize < expectedSize);

        return readedSize;
    }

    void RecvRoutine()
    {
        Debug.Log("Start Recv Thread, id " + Thread.CurrentThread.ManagedThreadId);

        int ret = 0;
        SocketError error = SocketError.WouldBlock;

        int headLen = ConnFrameHead.ByteSize;
        byte[] temp = new byte[headLen];
        ConnFrameHead rsp = new ConnFrameHead();
        while (continueRecving)
        {

            // 循环读取
            ret = _Recv(socket, temp, temp.Length, out error);
            if (ret <= 0)
            {
                break;
            }

            // 解包
            rsp.Unpack(temp);
            if (rsp.bodylen < 0)
            {
                ret = -1;
                break;
            }
            byte[] msgTemp = new byte[rsp.bodylen];

            // An empty body has nothing to read; only a failed read of a body ends the thread.
            if (rsp.bodylen > 0)
            {
                ret = _Recv(socket, msgTemp, rsp.bodylen, out error);
                if (ret <= 0)
                {
                    break;
                }
            }

            // A full queue waits for the main thread to take messages instead of dropping this one.
            RecvMsg recvMsg = new RecvMsg(rsp.cmd, msgTemp);
            while (!recvQ.Push(recvMsg) && continueRecving)
            {
                Thread.Sleep(5);
            }
        }

        // Set after any exit from the loop, whether from Stop, a closed peer or a bad header, so
        // NetMgr.IsConnected turns false.
        isConnected = false;
        Debug.Log("End Recv Thread ret: " + ret + " error: " + Thread.CurrentThread.ManagedThreadId + error.ToString());
    }

}
