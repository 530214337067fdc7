/*
 * Holds one outgoing command with its head and body, queued by NetMgr.SendMessage for the send
 * thread to frame.
 */
using UnityEngine;

public class SendMsg
{
    public int cmd;
    public byte[] head;
    public byte[] body;

    public SendMsg(int cmd, byte[] head, byte[] body){
        this.cmd = cmd;
        this.head = head;
        this.body = body;
    }
}
