/// <summary>
/// The cmd of a ConnFrameHead on the wire. REQ is the cmd NetConnMgr.Send(head, body) sends.
/// </summary>
public enum CMD
{
    HEART = 1,
    REQ = 2,
    NOTIFY = 3,
    CONN_BREAK = 4,
}
