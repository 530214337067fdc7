/*
 * Drives NetworkdHelper from Lua against a loopback TCP peer and a local HTTP listener, then reads
 * back what the Lua callbacks stored. Session tests boot the login scene, open a listener on an
 * OS-chosen port and put that port into the Lua script. The peer either runs
 * GameServer.Program.Serve on the one accepted client or writes FrameHead frames by hand. Progress
 * comes only from GameWorld.RunUntil, which advances the game until a Lua-side condition holds.
 * The framing, message and ring buffer tests call ConnFrameHead, NetBizMsg and RingBuffer
 * directly, with no boot.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The game server session and HTTP text requests, as Lua drives them through NetworkdHelper.
public class NetworkTests
{
    /// <summary>
    /// Each Lua-driven test starts here: a fresh world, SceneLogin loaded, and a wait until
    /// GameApp.Start is logged, so the Lua globals used below exist.
    /// </summary>
    static void Boot()
    {
        GameWorld.Reset();
        GameWorld.LoadScene("SceneLogin");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
    }

    // The game server stand-in, serving one connection on a free port.
    static int GameServer()
    {
        // Port 0 lets the OS pick a free port; it is read back from LocalEndpoint once Start has
        // bound it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            // Listening stops after the first accept, so exactly one client is served and no later
            // connection reaches this port.
            listener.Stop();
            // global:: is needed because this method is itself named GameServer and would hide the
            // namespace of that name.
            await global::GameServer.Program.Serve(client, CancellationToken.None);
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    [Fact]
    public void SessionEchoesMessagesInOrderDropsHeartAndEndsOnConnBreak()
    {
        Boot();
        int port = GameServer();
        // 'head-1' is 6 bytes and 'body\0one' is 8, since Lua reads \0 as one zero byte; the
        // expected 6 and 8 show the body is carried by its length, not cut at the zero. Of the
        // three SendConndNetData frames only the cmd 3 one reaches NetHandleMsg: cmd 1 gets no
        // call and cmd 4 leaves the helper disconnected.
        GameWorld.Lua(@"received = {}
            function NetHandleMsg(head, headLen, body, bodyLen)
                received[#received + 1] = head .. '|' .. body .. '|' .. headLen .. '|' .. bodyLen
            end
            NetworkdHelper.StartLogin('127.0.0.1', " + port + @", function(ok)
                connected = ok
                NetworkdHelper.SendNetData('head-1', 'body\0one')
                NetworkdHelper.SendConndNetData(1, 'beat', '')
                NetworkdHelper.SendConndNetData(3, 'h2', 'second')
                NetworkdHelper.SendConndNetData(4, '', '')
            end)");
        Assert.True(GameWorld.RunUntil(() => (bool)GameWorld.Lua("return #received == 2 and not NetworkdHelper.IsConnected()")[0]));

        object[] result = GameWorld.Lua("return connected, received[1], received[2], #received");
        Assert.Equal(true, result[0]);
        Assert.Equal("head-1|body\0one|6|8", result[1]);
        Assert.Equal("h2|second|2|6", result[2]);
        // Another 0.2 s of frames shows nothing more arrives once the session has ended.
        GameWorld.RunUntil(() => false, 0.2);
        Assert.Equal(2, Convert.ToInt32(GameWorld.Lua("return #received")[0]));
    }

    // A frame with an empty body (a server's heartbeat) is read like any other; a logout ends the session at once.
    [Fact]
    public void AnEmptyFrameKeepsTheSessionReadingAndLogoutEndsIt()
    {
        Boot();
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The accept starts before Lua connects, so the test itself holds the server end of the
        // socket.
        Task<TcpClient> accepted = listener.AcceptTcpClientAsync();
        GameWorld.Lua(@"received = {}
            function NetHandleMsg(head, headLen, body, bodyLen) received[#received + 1] = head .. '|' .. body end
            NetworkdHelper.StartLogin('127.0.0.1', " + ((IPEndPoint)listener.LocalEndpoint).Port + ", function(ok) connected = ok end)");
        // connected becomes non-nil only after the login callback has run, whatever it was given.
        Assert.True(GameWorld.RunUntil(() => accepted.IsCompleted && GameWorld.Lua("return connected")[0] != null));
        listener.Stop();
        using TcpClient server = accepted.Result;
        const int head = global::GameServer.FrameHead.ByteSize;
        // Two heads and one 7 byte body: a head length byte, 'h', then 'after' (1 + 1 + 5), the
        // layout NetBizMsg.Pack produces.
        byte[] frames = new byte[2 * head + 7];
        // The first head carries 0 in its third argument and no body bytes follow it; the second
        // carries 7, matching the bytes copied at offset 2 * head.
        new global::GameServer.FrameHead(0, 1, 0, 0x12345678, 1, 0).WriteTo(frames);
        new global::GameServer.FrameHead(0, 3, 7, 0x12345678, 2, 0).WriteTo(frames.AsSpan(head));
        Encoding.ASCII.GetBytes("\u0001hafter").CopyTo(frames, 2 * head);
        server.GetStream().Write(frames);
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return received[1]")[0] != null, 5));
        // The empty frame added no entry, so the first entry comes from the second frame.
        Assert.Equal("h|after", GameWorld.Lua("return received[1]")[0]);

        GameWorld.Lua("NetworkdHelper.StartLogout()");
        object[] after = GameWorld.Lua("return NetworkdHelper.IsConnected(), NetworkdHelper.SendNetData('h', 'b')");
        Assert.Equal(false, after[0]);
        // After logout, SendNetData returns -1 instead of sending.
        Assert.Equal(-1, Convert.ToInt32(after[1]));
    }

    [Fact]
    public void ConnectToAClosedPortCallsBackFalse()
    {
        Boot();
        // No listener is on this port, so the connect is refused; 'localhost' also makes the
        // helper resolve a host name.
        int closed = GameWorld.FreePort();
        GameWorld.Lua("NetworkdHelper.StartLogin('localhost', " + closed + ", function(ok) refused = not ok end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return refused")[0] != null));
        Assert.Equal(true, GameWorld.Lua("return refused")[0]);
        Assert.Equal(false, GameWorld.Lua("return NetworkdHelper.IsConnected()")[0]);
    }

    [Fact]
    public void FrameHeadAndBizMessageRoundTrip()
    {
        ConnFrameHead head = new ConnFrameHead { flag = 7, cmd = 3, bodylen = 9, magic = 0x12345678, seqid = 42 };
        byte[] buffer = new byte[ConnFrameHead.ByteSize];
        head.Pack(buffer);
        ConnFrameHead back = new ConnFrameHead();
        Assert.Equal(0, back.Unpack(buffer));
        // The casts matter: boxed values compare by type as well, so flag and cmd must be ushort
        // and the other three fields int.
        Assert.Equal(new object[] { (ushort)7, (ushort)3, 9, 0x12345678, 42 }, new object[] { back.flag, back.cmd, back.bodylen, back.magic, back.seqid });
        // A buffer one byte shorter than ByteSize makes Unpack return -1.
        Assert.Equal(-1, back.Unpack(new byte[ConnFrameHead.ByteSize - 1]));

        byte[] biz = new byte[NetBizMsg.ByteSize(new byte[] { 1, 2 }, new byte[] { 3, 4, 5 })];
        NetBizMsg.Pack(biz, 0, new byte[] { 1, 2 }, new byte[] { 3, 4, 5 });
        // Head {1,2} and body {3,4,5} pack into 6 bytes: the head length, the head, then the body,
        // which has no length byte of its own.
        Assert.Equal(new byte[] { 2, 1, 2, 3, 4, 5 }, biz);
        byte[] h, b;
        NetBizMsg.Unpack(biz, out h, out b);
        Assert.Equal(new byte[] { 1, 2 }, h);
        Assert.Equal(new byte[] { 3, 4, 5 }, b);
    }

    [Fact]
    public void HeadLongerThanItsBufferTakesWhatIsThereAndLeavesNoBody()
    {
        byte[] h, b;
        // The length byte says 9 but only 2 bytes follow; Unpack keeps those 2 as the head and
        // leaves the body empty instead of failing.
        NetBizMsg.Unpack(new byte[] { 9, 1, 2 }, out h, out b);
        Assert.Equal(new byte[] { 1, 2 }, h);
        Assert.Empty(b);
        // An empty buffer gives two empty arrays, not null.
        NetBizMsg.Unpack(new byte[0], out h, out b);
        Assert.Empty(h);
        Assert.Empty(b);
    }

    [Fact]
    public void RingBufferRefusesWhenFullAndGivesDefaultWhenEmpty()
    {
        // A capacity of 3 holds two items: the third Push returns false until a Pop frees a slot.
        // Items come out first in, first out, and Pop on an empty ring returns null.
        RingBuffer<string> ring = new RingBuffer<string>(3);
        Assert.Null(ring.Pop());
        Assert.True(ring.Push("a"));
        Assert.True(ring.Push("b"));
        Assert.False(ring.Push("c"));
        Assert.Equal("a", ring.Pop());
        Assert.True(ring.Push("c"));
        Assert.Equal("b", ring.Pop());
        Assert.Equal("c", ring.Pop());
        Assert.Null(ring.Pop());
    }

    [Fact]
    public void Request4TextGivesTheFirstNonEmptyBodyPlainOrGunzipped()
    {
        Boot();
        int port = GameWorld.FreePort();
        using (HttpListener web = new HttpListener())
        {
            web.Prefixes.Add("http://127.0.0.1:" + port + "/");
            web.Start();
            Task.Run(() =>
            {
                while (web.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is closed at the end of the using block,
                    // and that ends this loop.
                    try { context = web.GetContext(); } catch (Exception) { return; }
                    // The é makes any wrong text decoding show up in the comparison.
                    byte[] page = Encoding.UTF8.GetBytes("héllo page");
                    // /gz gets the page gzipped, /plain gets it as is, and any other path gets an
                    // empty body.
                    if (context.Request.Url.AbsolutePath == "/gz")
                    {
                        MemoryStream zipped = new MemoryStream();
                        using (GZipStream gz = new GZipStream(zipped, CompressionMode.Compress)) { gz.Write(page, 0, page.Length); }
                        page = zipped.ToArray();
                    }
                    else if (context.Request.Url.AbsolutePath != "/plain")
                    {
                        page = new byte[0];
                    }
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                }
            });
            // site starts with a quote, so site + path + ' forms a quoted Lua string.
            string site = "'http://127.0.0.1:" + port;
            // /empty answers with no body, so the text comes from /plain, the next URL in the
            // list; the second argument is true only for the gzipped page.
            GameWorld.Lua("NetworkdHelper.Request4Text({" + site + "/empty', " + site + "/plain'}, false, function(t) plain = t end)");
            GameWorld.Lua("NetworkdHelper.Request4Text({" + site + "/gz'}, true, function(t) unzipped = t end)");
            Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return plain and unzipped")[0] != null));
        }
        // These checks run after the listener is gone; the texts were already stored in Lua
        // globals.
        Assert.Equal("héllo page", GameWorld.Lua("return plain")[0]);
        Assert.Equal("héllo page", GameWorld.Lua("return unzipped")[0]);
        // Only lengths are compared: for 'Lua/Configuration.lua', GetFileRawData returns as many
        // bytes as the .lua.bytes file under Assets/Resources.
        Assert.Equal(File.ReadAllBytes(GameWorld.Root + "/Assets/Resources/Lua/Configuration.lua.bytes").Length,
            Convert.ToInt32(GameWorld.Lua("return #NetworkdHelper.GetFileRawData('Lua/Configuration.lua')")[0]));
    }
}
