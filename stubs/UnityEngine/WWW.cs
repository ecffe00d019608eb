// Part of the stand-in for the Unity engine: WWW as a real HTTP request.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        // the proxy setting (http_proxy) is read at each request, not once per process
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new EnvProxy() }) { Timeout = TimeSpan.FromSeconds(30) };

        sealed class EnvProxy : System.Net.IWebProxy
        {
            static string Setting => Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            public System.Net.ICredentials Credentials { get; set; }
            public Uri GetProxy(Uri destination) => string.IsNullOrEmpty(Setting) ? destination : new Uri(Setting);
            public bool IsBypassed(Uri host) => string.IsNullOrEmpty(Setting);
        }
        volatile bool done;
        string err;
        byte[] data;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData, headers));
        }

        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (var kv in headers)
                    {
                        if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            if (req.Content != null) req.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(kv.Value);
                        }
                        else if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value))
                            req.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                using var resp = await client.SendAsync(req).ConfigureAwait(false);
                data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e) { err = e.Message; data = data ?? new byte[0]; }
            finally { done = true; }
        }

        public string url { get; }
        public bool isDone => done;
        public string error => done ? err : null;
        public byte[] bytes => done ? data ?? new byte[0] : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Dispose does nothing here, so the request still runs to its end. Unity's Dispose stops a
        /// request that is still pending.
        /// </summary>
        public void Dispose() { }
    }
}
