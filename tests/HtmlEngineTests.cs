/*
 * Tests HtmlEngine against a throwaway HttpListener on a free loopback port. Each test serves one
 * or more canned responses, drives one engine method, waits for the server task, then checks what
 * the request carried and what the engine returned or kept. Every reply sets the cookie back=2, so
 * a test can check that cookies sent by the server land in the engine's CookieContainer. NewEngine
 * seeds sid=1 to check that stored cookies go out, and Page's script sets a further cookie and a
 * variable for the script-level tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Studio.Network.WebEngine;
using Xunit;

namespace Studio.Tests
{
    public class HtmlEngineTests
    {
        // Serves requests (one unless told) on 127.0.0.1 with the handler and returns the base address.
        static string ServeOnce(Action<HttpListenerContext> handler, out Task served, int requests = 1)
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // Runs on a pool thread. GetContext blocks until a request arrives, so the task ends
            // only after the given number of requests. The finally closes the listener even if a
            // handler throws, and such an exception comes out of served.Wait() as an
            // AggregateException.
            served = Task.Run(() =>
            {
                try
                {
                    for (int i = 0; i < requests; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        handler(context);
                        // Closing the response finishes it. Reply also sets an exact length and
                        // turns off keep-alive, so the client sees the end of the body.
                        context.Response.Close();
                    }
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
            // path=/ makes the cookie apply to every path on this host, including the second
            // request of the Navigate test.
            context.Response.Headers.Add("Set-Cookie", "back=2; path=/");
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        static HtmlEngine NewEngine(string prefix)
        {
            HtmlEngine engine = new HtmlEngine();
            // The cookie is stored for the server's own address, so the GET and POST tests can
            // expect exactly sid=1 in the Cookie header.
            engine.CookieContainer.Add(new Uri(prefix), new Cookie("sid", "1"));
            return engine;
        }

        // A page that is sent the cookie back=2 and sets set=3 in a script, as the browser engine loads it.
        static void Page(HttpListenerContext context)
        {
            Reply(context, Encoding.UTF8.GetBytes("<html><body><script>document.cookie = 'set=3'; var data = {a: 1, b: [2, 3], s: \"x\"};</script></body></html>"), "text/html");
        }

        [Fact]
        public void NavigateCopiesEveryCookieOfThePage()
        {
            string cookie = null;
            Task served;
            // Two requests: "/" gets the page and any other path records its Cookie header. This
            // engine is not seeded, so only the page's cookies can appear.
            string prefix = ServeOnce(c =>
            {
                if (c.Request.Url.AbsolutePath == "/") Page(c);
                else
                {
                    cookie = c.Request.Headers["Cookie"];
                    Reply(c, Encoding.UTF8.GetBytes("ok"), "text/plain");
                }
            }, out served, 2);
            HtmlEngine engine = new HtmlEngine();
            System.Windows.Forms.HtmlDocument document = engine.Navigate(new Uri(prefix));
            // The GET goes out after Navigate. It can carry back=2, which came in a response
            // header, and set=3, which the page's script set, only if Navigate copied the browser
            // engine's cookies.
            engine.GET(prefix + "next", Encoding.UTF8, Encoding.UTF8, prefix);
            served.Wait();
            Assert.Equal(new Uri(prefix), document.Url);
            // Sorted because the header's cookie order is not fixed. If no Cookie header was sent,
            // cookie is null and Split throws.
            Assert.Equal(new[] { "back=2", "set=3" }, cookie.Split(';').Select(c => c.Trim()).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void ReadVarGivesTheScriptValueAsJson()
        {
            Task served;
            string prefix = ServeOnce(Page, out served);
            HtmlEngine engine = new HtmlEngine();
            engine.Navigate(new Uri(prefix));
            string folder = Directory.GetCurrentDirectory();
            // json2.js is opened by relative name.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(HtmlEngine).Assembly.Location));
            try
            {
                // The JSON has no spaces and keeps the key order of the literal. The second call
                // shows that ReadVar takes a property path as well as a plain name.
                Assert.Equal("{\"a\":1,\"b\":[2,3],\"s\":\"x\"}", engine.ReadVar("data"));
                Assert.Equal("2", engine.ReadVar("data.b.length"));
            }
            finally { Directory.SetCurrentDirectory(folder); }
        }

        [Fact]
        public void ResetEndsTheWaitForASlowPage()
        {
            ManualResetEvent asked = new ManualResetEvent(false), answer = new ManualResetEvent(false);
            Task served;
            // The server signals once the request arrives, then holds its reply until released,
            // for at most 10 seconds.
            string prefix = ServeOnce(c =>
            {
                asked.Set();
                answer.WaitOne(10000);
                Page(c);
            }, out served);
            HtmlEngine engine = new HtmlEngine();
            // Once the page is asked for, a timer on the engine's thread calls Reset while Navigate waits.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // WaitOne(0) only polls, so the tick never blocks the thread that Navigate is
                // pumping. Reset therefore lands mid-load.
                if (!asked.WaitOne(0)) return;
                timer.Stop();
                engine.Reset();
            };
            timer.Start();
            // Navigate returns the blank document, not the slow page.
            Assert.Equal(HtmlEngine.ABOUT_BLANK, engine.Navigate(new Uri(prefix)).Url.ToString());
            // Releasing the server lets the stale reply arrive. Pumping messages for about a
            // second gives any late completion of that load its chance to run, and the last
            // assertion checks that it did not replace the blank document.
            answer.Set();
            served.Wait();
            for (int i = 0; i < 20; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.Equal(HtmlEngine.ABOUT_BLANK, engine.Document.Url.ToString());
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
            // The reply reads correctly with ASCII first and UTF-8 second, so the second encoding
            // is the one that decodes the body.
            string text = engine.GET(prefix + "page", Encoding.ASCII, Encoding.UTF8, "http://127.0.0.1/from");
            served.Wait();
            Assert.Equal("grüße", text);
            Assert.Equal("sid=1", cookie);
            Assert.Equal("http://127.0.0.1/from", referer);
            // The back=2 cookie from the response is stored for the server's address.
            Assert.Equal("2", engine.CookieContainer.GetCookies(new Uri(prefix))["back"].Value);
        }

        [Fact]
        public void PostAndAjaxSendTheQueryAsFormBody()
        {
            // Runs the same checks for POST and AjaxRequest, each with its own server and engine.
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
                // The path comes without its query, so the query was moved into the body.
                Assert.Equal("/form", path);
                Assert.Equal("application/x-www-form-urlencoded", contentType);
                // For AjaxRequest, é is sent as its UTF-8 bytes C3 A9, percent-encoded. The text
                // POST returns is not checked.
                Assert.Equal(ajax ? "a=1&b=%C3%A9" : "a=1&b=2", body);
                Assert.Equal("sid=1", cookie);
                if (ajax) Assert.Equal("ok é", text);
                Assert.NotNull(engine.CookieContainer.GetCookies(new Uri(prefix))["back"]);
            }
        }

        [Fact]
        public void GetImageReturnsThePictureSent()
        {
            // A new Bitmap is 32-bit ARGB with every pixel zero, so (2,1) is the only pixel
            // coloured. Reading it back checks the decode, not just the size.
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
            // GetImage also stores the cookie that came with the image.
            Assert.NotNull(engine.CookieContainer.GetCookies(new Uri(prefix))["back"]);
        }
    }
}
