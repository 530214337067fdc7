/*
 * Carries one received frame's command and body from the receive thread to the main thread through
 * recvQ.
 */
using UnityEngine;

public class RecvMsg
{
    public int cmd;
    public byte[] msg;
    public RecvMsg(int cmd, byte[] msg)
    {
        this.cmd = cmd;
        this.msg = msg;
    }
}
