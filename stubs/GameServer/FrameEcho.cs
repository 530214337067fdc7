// The game's TCP frames (src/ConnFrameHead.cs, src/NetBizMsg.cs, src/NetThread.cs) and the echo the game server stand-in answers with.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// The 20-byte frame head, as ConnFrameHead packs it with BitConverter (little-endian on every
    /// platform .NET runs on): flag u16 @0, cmd u16 @2, bodylen i32 @4, magic i32 @8, seqid i32 @12,
    /// reserved i32 @16 (never written by the client, so zero).
    /// </summary>
    public readonly record struct FrameHead(ushort Flag, ushort Cmd, int BodyLen, int Magic, int SeqId, int Reserved)
    {
        public const int ByteSize = 20;

        public static FrameHead Parse(ReadOnlySpan<byte> bytes)
        {
            if (bytes.Length < ByteSize)
            {
                throw new ArgumentException($"a frame head is {ByteSize} bytes, got {bytes.Length}", nameof(bytes));
            }
            return new FrameHead(
                BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(0, 2)),
                BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(2, 2)),
                BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(4, 4)),
                BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(8, 4)),
                BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(12, 4)),
                BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(16, 4)));
        }

        public void WriteTo(Span<byte> bytes)
        {
            if (bytes.Length < ByteSize)
            {
                throw new ArgumentException($"a frame head is {ByteSize} bytes, got {bytes.Length}", nameof(bytes));
            }
            BinaryPrimitives.WriteUInt16LittleEndian(bytes.Slice(0, 2), Flag);
            BinaryPrimitives.WriteUInt16LittleEndian(bytes.Slice(2, 2), Cmd);
            BinaryPrimitives.WriteInt32LittleEndian(bytes.Slice(4, 4), BodyLen);
            BinaryPrimitives.WriteInt32LittleEndian(bytes.Slice(8, 4), Magic);
            BinaryPrimitives.WriteInt32LittleEndian(bytes.Slice(12, 4), SeqId);
            BinaryPrimitives.WriteInt32LittleEndian(bytes.Slice(16, 4), Reserved);
        }
    }

    /// <summary>
    /// Reads the game's frames (a <see cref="FrameHead"/> then BodyLen bytes: for REQ and NOTIFY a
    /// NetBizMsg, i.e. one head-length byte, the head, the body) and sends each one back unchanged.
    /// </summary>
    public static class FrameEcho
    {
        /// <summary>The game's CMD values (src/CMD.cs).</summary>
        public const ushort CmdHeart = 1;
        public const ushort CmdReq = 2;
        public const ushort CmdNotify = 3;
        public const ushort CmdConnBreak = 4;

        /// <summary>Frames with a larger bodylen are refused (the connection is closed).</summary>
        public const int MaxBodyLength = 16 * 1024 * 1024;

        /// <summary>The magic NetThread puts in every frame it sends.</summary>
        public const int ClientMagic = 0x12345678;

        /// <summary>
        /// Builds a frame as NetThread.SendRoutine does: the head, then NetBizMsg (head length byte,
        /// head, body).
        /// </summary>
        public static byte[] BuildFrame(ushort cmd, int seqId, byte[] bizHead, byte[] bizBody, ushort flag = 0, int magic = ClientMagic)
        {
            if (bizHead.Length > byte.MaxValue)
            {
                throw new ArgumentException("a NetBizMsg head is at most 255 bytes", nameof(bizHead));
            }
            int bodyLen = 1 + bizHead.Length + bizBody.Length;
            byte[] frame = new byte[FrameHead.ByteSize + bodyLen];
            new FrameHead(flag, cmd, bodyLen, magic, seqId, 0).WriteTo(frame);
            frame[FrameHead.ByteSize] = (byte)bizHead.Length;
            bizHead.CopyTo(frame, FrameHead.ByteSize + 1);
            bizBody.CopyTo(frame, FrameHead.ByteSize + 1 + bizHead.Length);
            return frame;
        }

        /// <summary>
        /// Reads one whole frame (head and body bytes exactly as received). Returns null if the stream
        /// ends before the first byte of a frame; throws <see cref="InvalidDataException"/> if it ends
        /// inside one or the bodylen is negative or above <see cref="MaxBodyLength"/>.
        /// </summary>
        public static async Task<byte[]?> ReadFrameAsync(Stream stream, CancellationToken cancellationToken = default)
        {
            byte[] head = new byte[FrameHead.ByteSize];
            int got = await stream.ReadAtLeastAsync(head, head.Length, throwOnEndOfStream: false, cancellationToken).ConfigureAwait(false);
            if (got == 0)
            {
                return null;
            }
            if (got < head.Length)
            {
                throw new InvalidDataException($"connection ended inside a frame head ({got} of {head.Length} bytes)");
            }
            FrameHead parsed = FrameHead.Parse(head);
            if (parsed.BodyLen < 0 || parsed.BodyLen > MaxBodyLength)
            {
                throw new InvalidDataException($"bad bodylen {parsed.BodyLen} (cmd {parsed.Cmd}, seqid {parsed.SeqId})");
            }
            byte[] frame = new byte[FrameHead.ByteSize + parsed.BodyLen];
            head.CopyTo(frame, 0);
            got = await stream.ReadAtLeastAsync(frame.AsMemory(FrameHead.ByteSize), parsed.BodyLen, throwOnEndOfStream: false, cancellationToken).ConfigureAwait(false);
            if (got < parsed.BodyLen)
            {
                throw new InvalidDataException($"connection ended inside a frame body ({got} of {parsed.BodyLen} bytes, cmd {parsed.Cmd}, seqid {parsed.SeqId})");
            }
            return frame;
        }

        /// <summary>
        /// Echoes frames until the stream ends or a CONN_BREAK frame has been echoed, logging one line
        /// per frame. Returns the number of frames echoed. Closing the connection is the caller's.
        /// </summary>
        public static async Task<int> EchoAsync(Stream stream, TextWriter log, string peer = "", CancellationToken cancellationToken = default)
        {
            int frames = 0;
            while (true)
            {
                byte[]? frame = await ReadFrameAsync(stream, cancellationToken).ConfigureAwait(false);
                if (frame == null)
                {
                    return frames;
                }
                FrameHead head = FrameHead.Parse(frame);
                await stream.WriteAsync(frame, cancellationToken).ConfigureAwait(false);
                await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
                frames++;
                log.WriteLine(Describe(head, frame.AsSpan(FrameHead.ByteSize), peer));
                if (head.Cmd == CmdConnBreak)
                {
                    return frames;
                }
            }
        }

        /// <summary>The log line for a frame: peer, cmd, seqid, body length (and the NetBizMsg split).</summary>
        public static string Describe(FrameHead head, ReadOnlySpan<byte> body, string peer = "")
        {
            string biz = "";
            if ((head.Cmd == CmdReq || head.Cmd == CmdNotify) && body.Length > 0)
            {
                int headLen = Math.Min(body[0], body.Length - 1);
                biz = $" (biz head {headLen}, biz body {body.Length - 1 - headLen})";
            }
            string prefix = peer.Length > 0 ? peer + " " : "";
            return $"{prefix}cmd {head.Cmd} ({CmdName(head.Cmd)}) seqid {head.SeqId} bodylen {head.BodyLen}{biz}";
        }

        public static string CmdName(ushort cmd)
        {
            return cmd switch
            {
                CmdHeart => "HEART",
                CmdReq => "REQ",
                CmdNotify => "NOTIFY",
                CmdConnBreak => "CONN_BREAK",
                _ => "?",
            };
        }
    }
}
