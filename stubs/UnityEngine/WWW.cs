// Stands in for UnityEngine.WWW: fetches an http(s) URL with HttpClient, or reads a file:// URL or a
// jar:file:// streaming assets URL, on a background task started by the constructor.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        byte[] result = Array.Empty<byte>();
        string failure;
        volatile int received;
        volatile int expected = -1;
        volatile bool done;

        public WWW(string url)
            : this(url, null)
        {
        }

        /// <summary>POSTs the form's fields form-urlencoded; a null form makes a GET.</summary>
        public WWW(string url, WWWForm form)
        {
            byte[] body = form?.data;
            Task.Run(() => Fetch(url, body));
        }

        /// <summary>Keeps `yield return www` waiting in a coroutine until the request is done.</summary>
        public override bool keepWaiting
        {
            get { return !done; }
        }

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>0 to 1 as the body arrives (0 while its length is unknown), 1 when done.</summary>
        public float progress
        {
            get { return done ? 1f : expected > 0 ? (float)received / expected : 0f; }
        }

        public int bytesDownloaded
        {
            get { return received; }
        }

        /// <summary>The body when done without an error; empty otherwise.</summary>
        public byte[] bytes
        {
            get { return done ? result : Array.Empty<byte>(); }
        }

        /// <summary>The body as UTF-8 text.</summary>
        public string text
        {
            get { return TextAsset.Decode(bytes); }
        }

        /// <summary>Null on success or while running; else e.g. "404 Not Found" or "Couldn't open file ...".</summary>
        public string error
        {
            get { return done ? failure : null; }
        }

        /// <summary>Gives the texture the size of the PNG downloaded (see Texture2D.LoadPng).</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            texture.LoadPng(bytes);
        }

        /// <summary>A clip of the WAV downloaded (length, channels, frequency); null, logged, for other data.</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            AudioClip clip = AudioClip.FromWav(bytes);
            if (clip is null)
            {
                Debug.LogError("GetAudioClip: the data is not a WAV file");
            }
            return clip;
        }

        /// <summary>Stops a download still running.</summary>
        public void Dispose()
        {
            cancel.Cancel();
        }

        async Task Fetch(string url, byte[] body)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("jar:file://", StringComparison.Ordinal))
                {
                    string path = StandInSettings.MapPath(url);
                    if (!File.Exists(path))
                    {
                        failure = "Couldn't open file " + path;
                        return;
                    }
                    using FileStream file = File.OpenRead(path);
                    await Receive(file, file.Length);
                    return;
                }
                using HttpRequestMessage request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
                if (!response.IsSuccessStatusCode)
                {
                    failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    return;
                }
                using Stream stream = await response.Content.ReadAsStreamAsync(cancel.Token);
                await Receive(stream, response.Content.Headers.ContentLength);
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            finally
            {
                if (failure != null)
                {
                    result = Array.Empty<byte>();
                }
                done = true;
            }
        }

        async Task Receive(Stream stream, long? length)
        {
            expected = (int)(length ?? -1);
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[81920];
            int count;
            while ((count = await stream.ReadAsync(buffer, cancel.Token)) > 0)
            {
                data.Write(buffer, 0, count);
                received += count;
            }
            result = data.ToArray();
        }
    }
}
