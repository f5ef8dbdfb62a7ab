/*
 * Every request is built by CreateRequest, which attaches the caller's CookieContainer, the
 * referer and, if one is set, the proxy. Cookies that a response sets therefore go out with later
 * requests through any helper sharing that container. GET and POST read the whole response as text
 * in ResponseEncoding, POST encodes its body with RequestEncoding, and GetImage decodes the
 * response bytes as an image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;

namespace Studio.Network.Utilities
{
    /// <summary>
    /// HTTP requests that share one CookieContainer: its cookies go out with each request and the
    /// response's cookies come back into it.
    /// </summary>
    public class HttpHelper
    {
        CookieContainer cookieContainer;
        WebProxy proxy = null;
        Encoding requestEncoding = Encoding.Default;
        Encoding responseEncoding = Encoding.Default;

        public HttpHelper(CookieContainer cookieContainer)
        {
            this.cookieContainer = cookieContainer;
        }

        public WebProxy Proxy { get { return proxy; } set { proxy = value; } }
        public Encoding RequestEncoding { get { return requestEncoding; } set { requestEncoding = value; } }
        public Encoding ResponseEncoding { get { return responseEncoding; } set { responseEncoding = value; } }

        HttpWebRequest CreateRequest(string url, string referer)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookieContainer;
            request.Referer = referer;
            // With no proxy set, the request keeps WebRequest's default proxy.
            if (null != proxy) request.Proxy = proxy;
            return request;
        }

        string ReadText(HttpWebRequest request)
        {
            // An error status makes GetResponse throw a WebException, so only successful bodies
            // are returned.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), responseEncoding))
            {
                return reader.ReadToEnd();
            }
        }

        public string GET(string url, string referer)
        {
            return ReadText(CreateRequest(url, referer));
        }

        /// <summary>
        /// Sends the URL's query as a form body to the URL without it.
        /// </summary>
        public string POST(string url, string referer)
        {
            Uri uri = new Uri(url);
            byte[] body = requestEncoding.GetBytes(uri.Query.TrimStart('?'));
            HttpWebRequest request = CreateRequest(uri.GetLeftPart(UriPartial.Path), referer);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must be set before GetRequestStream opens the body for writing.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return ReadText(request);
        }

        public Image GetImage(string url)
        {
            // The image is buffered in a MemoryStream that is left open, because GDI+ needs its
            // source stream for the image's lifetime, while the response stream closes below.
            MemoryStream image = new MemoryStream();
            using (HttpWebResponse response = (HttpWebResponse)CreateRequest(url, null).GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                stream.CopyTo(image);
            }
            // Rewinds after the copy so FromStream reads from the first byte.
            image.Position = 0;
            return Image.FromStream(image);
        }
    }
}
