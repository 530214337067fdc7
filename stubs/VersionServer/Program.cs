// Stand-in for the game's version (patch) server: answers the launcher's GET /patchlist from a folder of
// patch_<version>.7z archives, serves those archives under /patches/, and accepts POST /activation forms.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace VersionServer
{
    public static class Program
    {
        private const string Usage = "usage: VersionServer [--port N (18080)] [--patches DIR (stubs/VersionServer/patches)] [--min-version N (0)]";

        public static async Task<int> Main(string[] args)
        {
            int port = 18080;
            int minVersion = 0;
            string patchesDir = "stubs/VersionServer/patches";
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
                    "--min-version" => int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out minVersion),
                    "--patches" => !string.IsNullOrEmpty(value),
                    _ => false,
                };
                if (!ok)
                {
                    Console.Error.WriteLine($"bad argument: {arg} {value}\n{Usage}");
                    return 2;
                }
                if (arg == "--patches")
                {
                    patchesDir = value!;
                }
            }
            patchesDir = Path.GetFullPath(patchesDir);
            if (!Directory.Exists(patchesDir))
            {
                Console.WriteLine($"warning: patches folder {patchesDir} does not exist (every client is newest)");
            }

            HttpListener listener;
            try
            {
                listener = Serve(port, patchesDir, minVersion);
            }
            catch (HttpListenerException e)
            {
                Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}");
                return 1;
            }

            using var stopping = new CancellationTokenSource();
            Action<PosixSignalContext> stop = ctx =>
            {
                ctx.Cancel = true;
                stopping.Cancel();
            };
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, stop);
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop);

            Console.WriteLine($"patches folder {patchesDir}, min version {minVersion}");
            Console.WriteLine($"version server listening on http://127.0.0.1:{port}/");
            try
            {
                await Task.Delay(Timeout.Infinite, stopping.Token);
            }
            catch (OperationCanceledException)
            {
            }
            listener.Stop();
            Console.WriteLine("version server stopped");
            return 0;
        }

        /// <summary>Listens on 127.0.0.1:port and answers requests in the background until the listener is stopped.</summary>
        public static HttpListener Serve(int port, string patchesDir, int minVersion)
        {
            string baseUrl = $"http://127.0.0.1:{port}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    _ = Task.Run(() => Handle(context, patchesDir, minVersion, baseUrl));
                }
            });
            return listener;
        }

        private static async Task Handle(HttpListenerContext context, string patchesDir, int minVersion, string baseUrl)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            string path = request.Url?.AbsolutePath ?? "/";
            string note = "";
            try
            {
                if (path == "/patchlist" && request.HttpMethod == "GET")
                {
                    if (int.TryParse(request.QueryString["version"], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int version))
                    {
                        await WriteJson(response, 200, PatchList.Answer(patchesDir, version, minVersion, baseUrl));
                    }
                    else
                    {
                        await WriteJson(response, 400, PatchList.Status("fail"));
                    }
                }
                else if (path.StartsWith("/patches/", StringComparison.Ordinal) && request.HttpMethod == "GET"
                    && PatchList.ResolveFile(patchesDir, Uri.UnescapeDataString(path.Substring("/patches/".Length))) is string file)
                {
                    using FileStream stream = File.OpenRead(file);
                    response.StatusCode = 200;
                    response.ContentType = "application/octet-stream";
                    response.ContentLength64 = stream.Length;
                    await stream.CopyToAsync(response.OutputStream);
                }
                else if (path == "/activation" && request.HttpMethod == "POST")
                {
                    string body;
                    using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                    {
                        body = await reader.ReadToEndAsync();
                    }
                    var form = HttpUtility.ParseQueryString(body);
                    var fields = new StringBuilder();
                    foreach (string? key in form.AllKeys)
                    {
                        fields.Append(' ').Append(key).Append('=').Append(form[key]);
                    }
                    Console.WriteLine("activation:" + fields);
                    await WriteJson(response, 200, PatchList.Status("ok"));
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception e)
            {
                try
                {
                    response.StatusCode = 500;
                }
                catch (Exception)
                {
                    // Headers already sent.
                }
                note = " (" + e.GetType().Name + ": " + e.Message + ")";
            }
            finally
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.RemoteEndPoint} {request.HttpMethod} {request.RawUrl} -> {response.StatusCode}{note}");
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                    // The client went away; nothing left to tell it.
                }
            }
        }

        private static async Task WriteJson(HttpListenerResponse response, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            await response.OutputStream.WriteAsync(bytes);
        }
    }
}
