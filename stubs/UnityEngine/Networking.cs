// Stand-in for UnityEngine.Networking.UnityWebRequest and WWWForm: HTTP through HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly MultipartFormDataContent Content = new MultipartFormDataContent();
        public void AddBinaryData(string fieldName, byte[] contents) => Content.Add(new ByteArrayContent(contents), fieldName, fieldName);
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        /// <summary>
        /// Every request shares a fixed 10-second timeout, while a UnityWebRequest has no timeout
        /// by default.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private HttpContent _content;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public string error { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET);
        public static UnityWebRequest Post(string uri, WWWForm form) => new UnityWebRequest(uri, kHttpVerbPOST) { _content = form.Content };
        public static UnityWebRequest Put(string uri, string bodyData) => new UnityWebRequest(uri, kHttpVerbPUT) { _content = new ByteArrayContent(Encoding.UTF8.GetBytes(bodyData ?? "")) };

        public void SetRequestHeader(string name, string value) => _headers[name] = value;

        /// <summary>Sends on a worker thread; the operation is done when the answer (or the failure) is in.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            Task.Run(async () =>
            {
                try
                {
                    var msg = new HttpRequestMessage(new HttpMethod(method), url) { Content = _content };
                    foreach (var h in _headers)
                    {
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && _content != null)
                            _content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(h.Value);
                        else msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    var resp = await Client.SendAsync(msg);
                    downloadHandler.text = await resp.Content.ReadAsStringAsync();
                    if (!resp.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)resp.StatusCode;
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                op.Complete();
            });
            return op;
        }

        /// <summary>
        /// Dispose does nothing here, so the request's content is not released, unlike Unity, which
        /// frees the request's resources.
        /// </summary>
        public void Dispose() { }
    }
}
