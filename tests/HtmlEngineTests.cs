using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Studio.Network.WebEngine;
using Xunit;

namespace Studio.Tests
{
    public class HtmlEngineTests
    {
        // Serves one request on 127.0.0.1 with the handler and returns the base address.
        static string ServeOnce(Action<HttpListenerContext> handler, out Task served)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            served = Task.Run(() =>
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    handler(context);
                    context.Response.Close();
                }
                finally { listener.Close(); }
            });
            return prefix;
        }

        static void Reply(HttpListenerContext context, byte[] body, string contentType)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.KeepAlive = false;
            context.Response.Headers.Add("Set-Cookie", "back=2; path=/");
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        static HtmlEngine NewEngine(string prefix)
        {
            HtmlEngine engine = new HtmlEngine();
            engine.CookieContainer.Add(new Uri(prefix), new Cookie("sid", "1"));
            return engine;
        }

        [Fact]
        public void GetSendsCookiesAndRefererAndDecodes()
        {
            string cookie = null, referer = null;
            Task served;
            string prefix = ServeOnce(c =>
            {
                cookie = c.Request.Headers["Cookie"];
                referer = c.Request.Headers["Referer"];
                Reply(c, Encoding.UTF8.GetBytes("grüße"), "text/plain");
            }, out served);
            HtmlEngine engine = NewEngine(prefix);
            string text = engine.GET(prefix + "page", Encoding.ASCII, Encoding.UTF8, "http://127.0.0.1/from");
            served.Wait();
            Assert.Equal("grüße", text);
            Assert.Equal("sid=1", cookie);
            Assert.Equal("http://127.0.0.1/from", referer);
            Assert.Equal("2", engine.CookieContainer.GetCookies(new Uri(prefix))["back"].Value);
        }

        [Fact]
        public void PostAndAjaxSendTheQueryAsFormBody()
        {
            foreach (bool ajax in new[] { false, true })
            {
                string method = null, path = null, body = null, contentType = null, cookie = null;
                Task served;
                string prefix = ServeOnce(c =>
                {
                    method = c.Request.HttpMethod;
                    path = c.Request.Url.PathAndQuery;
                    contentType = c.Request.ContentType;
                    cookie = c.Request.Headers["Cookie"];
                    using (StreamReader reader = new StreamReader(c.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    Reply(c, Encoding.UTF8.GetBytes("ok é"), "text/plain");
                }, out served);
                HtmlEngine engine = NewEngine(prefix);
                string text = ajax
                    ? engine.AjaxRequest(new Uri(prefix + "form?a=1&b=é"), Encoding.UTF8, Encoding.UTF8, "http://127.0.0.1/")
                    : engine.POST(prefix + "form?a=1&b=2", "http://127.0.0.1/");
                served.Wait();
                Assert.Equal("POST", method);
                Assert.Equal("/form", path);
                Assert.Equal("application/x-www-form-urlencoded", contentType);
                Assert.Equal(ajax ? "a=1&b=%C3%A9" : "a=1&b=2", body);
                Assert.Equal("sid=1", cookie);
                if (ajax) Assert.Equal("ok é", text);
                Assert.NotNull(engine.CookieContainer.GetCookies(new Uri(prefix))["back"]);
            }
        }

        [Fact]
        public void GetImageReturnsThePictureSent()
        {
            MemoryStream png = new MemoryStream();
            using (Bitmap picture = new Bitmap(3, 2))
            {
                picture.SetPixel(2, 1, Color.FromArgb(255, 10, 200, 30));
                picture.Save(png, ImageFormat.Png);
            }
            Task served;
            string prefix = ServeOnce(c => Reply(c, png.ToArray(), "image/png"), out served);
            HtmlEngine engine = NewEngine(prefix);
            using (Bitmap image = (Bitmap)engine.GetImage(new Uri(prefix + "image.png")))
            {
                served.Wait();
                Assert.Equal(new Size(3, 2), image.Size);
                Assert.Equal(Color.FromArgb(255, 10, 200, 30).ToArgb(), image.GetPixel(2, 1).ToArgb());
            }
            Assert.NotNull(engine.CookieContainer.GetCookies(new Uri(prefix))["back"]);
        }
    }
}
