// Stand-in for the UnityHTTP client's HTTP.Request: a real HTTP request sent with HttpClient in the background.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace HTTP
{
    public class Request
    {
        // The game talks to its server directly, never through a proxy from the environment.
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler() { UseProxy = false });

        private readonly string method;
        private readonly string uri;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private byte[] bytes;
        private volatile bool done;

        /// <summary>
        /// Set before isDone turns true; stays null when the server could not be reached.
        /// </summary>
        public Response response;

        public Request(string method, string uri)
        {
            this.method = method;
            this.uri = uri;
        }

        /// <summary>
        /// The body, sent as UTF-8.
        /// </summary>
        public string Text
        {
            set { bytes = value == null ? null : Encoding.UTF8.GetBytes(value); }
        }

        public bool isDone
        {
            get { return done; }
        }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// Starts the request and returns at once; the caller polls isDone.
        /// </summary>
        public void Send()
        {
            done = false;
            response = null;
            UnityEngine.Engine.BeginIO();
            Task.Run(async () =>
            {
                try
                {
                    HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);
                    if (bytes != null)
                        message.Content = new ByteArrayContent(bytes);
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // Content-Type and the like belong to the body's headers.
                        if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                            message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    using (HttpResponseMessage answer = await client.SendAsync(message))
                    {
                        response = new Response((int)answer.StatusCode, await answer.Content.ReadAsByteArrayAsync());
                    }
                }
                catch (Exception)
                {
                    // No connection (or no answer): response stays null.
                }
                finally
                {
                    done = true;
                    UnityEngine.Engine.EndIO();
                }
            });
        }
    }
}
