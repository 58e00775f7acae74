// Stand-in for UnityEngine.WWW (Unity 4.x): real HTTP through one shared HttpClient, run on the thread pool;
// isDone is read on the main thread, and a coroutine yielding a WWW resumes once it is done.
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        private static readonly HttpClient _client = new HttpClient(new HttpClientHandler { UseProxy = false });
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private volatile bool _isDone;
        private byte[] _bytes = new byte[0];
        private string _error;

        public WWW(string url) : this(() => new HttpRequestMessage(HttpMethod.Get, url))
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(() => Post(url, postData, headers))
        {
        }

        private WWW(Func<HttpRequestMessage> request)
        {
            Task.Run(() => Send(request));
        }

        public bool isDone => _isDone;
        public string error => _isDone ? _error : null;
        public byte[] bytes => _isDone ? _bytes : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Always a new blank 8x8 texture that ignores the downloaded bytes, unlike Unity, which
        /// decodes them as an image.
        /// </summary>
        public Texture2D texture => new Texture2D(8, 8);

        private static HttpRequestMessage Post(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (var header in headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            return request;
        }

        private async Task Send(Func<HttpRequestMessage> request)
        {
            try
            {
                using (var response = await _client.SendAsync(request(), _cancel.Token))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                // Unity's WWW reports socket failures with curl's texts.
                _error = (e.InnerException as SocketException)?.SocketErrorCode switch
                {
                    SocketError.ConnectionReset => "Recv failure: Connection was reset",
                    SocketError s when s != SocketError.Success => "couldn't connect to host",
                    _ => e.Message
                };
            }
            _isDone = true;
        }

        public void Dispose() => _cancel.Cancel();
    }
}
