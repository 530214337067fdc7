/// <summary>
/// Lays out the business payload that follows the frame header as one length byte, then the head
/// bytes, then the body bytes. ByteSize gives that total, which NetThread stores as the frame's
/// bodylen, and Unpack reverses Pack on each received body.
/// </summary>
public class NetBizMsg
{
    public static void Pack(byte[] buffer, int offset, byte[] head, byte[] body)
    {
        buffer[offset] = (byte)head.Length;
        System.Buffer.BlockCopy(head, 0, buffer, offset + 1, head.Length);
        System.Buffer.BlockCopy(body, 0, buffer, (offset + 1 + head.Length), body.Length);
    }

    public static void Unpack(byte[] buffer, out byte[] head, out byte[] body)
    {
        // The head length is clamped to the bytes actually present, so a short buffer yields a
        // shorter head and an empty body rather than a copy past the end. Example: bytes [2, a, b,
        // c] give head [a, b] and body [c], and an empty buffer gives two empty arrays.
        int headSize = buffer.Length > 0 ? System.Math.Min((int)buffer[0], buffer.Length - 1) : 0;
        head = new byte[headSize];
        if (buffer.Length == 0)
        {
            body = new byte[0];
            return;
        }
        body = new byte[buffer.Length - 1 - headSize];
        System.Buffer.BlockCopy(buffer, 1, head, 0, headSize);
        System.Buffer.BlockCopy(buffer, 1 + headSize, body, 0, body.Length);
    }

    public static int ByteSize(byte[] head, byte[] body)
    {
        return 1 + head.Length + body.Length;
    }
}
