// Stand-in for the game's server: a TCP server on 127.0.0.1 that echoes every frame a client sends (ConnFrameHead + NetBizMsg) and closes the connection after echoing CONN_BREAK.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public static class Program
    {
        private const string Usage = "usage: GameServer [--port N (18090)]";

        public static async Task<int> Main(string[] args)
        {
            int port = 18090;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg is "-h" or "--help")
                {
                    Console.WriteLine(Usage);
                    return 0;
                }
                string? value = i + 1 < args.Length ? args[++i] : null;
                bool ok = arg switch
                {
                    "--port" => int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port is > 0 and < 65536,
                    _ => false,
                };
                if (!ok)
                {
                    Console.Error.WriteLine($"bad argument: {arg} {value}\n{Usage}");
                    return 2;
                }
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}");
                return 1;
            }

            using var stopping = new CancellationTokenSource();
            Action<PosixSignalContext> stop = ctx =>
            {
                ctx.Cancel = true;
                stopping.Cancel();
                listener.Stop();
            };
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, stop);
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop);

            var clients = new ConcurrentDictionary<int, Task>();
            int nextId = 0;
            Console.WriteLine($"game server listening on 127.0.0.1:{port}");
            while (!stopping.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(stopping.Token);
                }
                catch (Exception) when (stopping.IsCancellationRequested)
                {
                    break;
                }
                catch (SocketException e)
                {
                    Console.WriteLine($"accept failed: {e.Message}");
                    continue;
                }
                int id = Interlocked.Increment(ref nextId);
                clients[id] = Task.Run(async () =>
                {
                    try
                    {
                        await Serve(client, stopping.Token);
                    }
                    finally
                    {
                        clients.TryRemove(id, out _);
                    }
                });
            }
            listener.Stop();
            Task[] running = clients.Values.ToArray();
            await Task.WhenAny(Task.WhenAll(running), Task.Delay(TimeSpan.FromSeconds(2)));
            Console.WriteLine("game server stopped");
            return 0;
        }

        public static async Task Serve(TcpClient client, CancellationToken stopping)
        {
            string peer = client.Client.RemoteEndPoint?.ToString() ?? "?";
            string end;
            Console.WriteLine($"{peer} connected");
            using (client)
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                try
                {
                    // Returns at the client's end of stream or after echoing CONN_BREAK.
                    int frames = await FrameEcho.EchoAsync(stream, Console.Out, peer, stopping);
                    end = $"closed after {frames} frame(s)";
                    try
                    {
                        // FIN after the last echoed frame, so the client reads it before the end.
                        client.Client.Shutdown(SocketShutdown.Send);
                    }
                    catch (Exception)
                    {
                        // The client is already gone.
                    }
                }
                catch (OperationCanceledException) when (stopping.IsCancellationRequested)
                {
                    end = "closed (server stopping)";
                }
                catch (Exception e) when (e is IOException or InvalidDataException or SocketException or ObjectDisposedException)
                {
                    end = "closed (" + e.Message + ")";
                }
            }
            Console.WriteLine($"{peer} {end}");
        }
    }
}
