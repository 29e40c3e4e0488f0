// Stand-in for the Unity engine: WWW, a real HTTP request (GET, or POST of the given bytes)
// made in the background; a coroutine that yields it waits until it is done.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task request;
        byte[] data = new byte[0];
        string errorText;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            request = Task.Run(() => Fetch(postData));
        }

        readonly string url;

        async Task Fetch(byte[] postData)
        {
            try
            {
                // Like Unity, an address without a scheme is taken as http.
                string address = url.Contains("://") ? url : "http://" + url;
                HttpResponseMessage response;
                if (postData == null)
                {
                    response = await client.GetAsync(address);
                }
                else
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    response = await client.PostAsync(address, content);
                }
                data = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                errorText = e.Message;
            }
        }

        public bool isDone { get { return request.IsCompleted; } }

        // Null when the request went well.
        public string error { get { return isDone ? errorText : null; } }

        public byte[] bytes { get { return isDone ? data : new byte[0]; } }

        public int size { get { return bytes.Length; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
    }
}
