// Stand-in for the UnityHTTP client's HTTP.Response: the status code and body of an answered request.
using System.Text;

namespace HTTP
{
    public class Response
    {
        public int status;
        private readonly byte[] bytes;

        internal Response(int status, byte[] bytes)
        {
            this.status = status;
            this.bytes = bytes;
        }

        /// <summary>
        /// The body read as UTF-8.
        /// </summary>
        public string Text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }
}
