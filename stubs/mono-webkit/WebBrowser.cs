// Stand-in for the browser engine that Mono's WebBrowser control hosts (Mono loads it as
// mono-webkit when MONO_BROWSER_ENGINE=webkit); these machines have no such engine. It draws
// nothing: AngleSharp fetches and parses pages and keeps their cookies, AngleSharp.Js (Jint) runs
// their scripts, and the control hears of each load on its own thread. Members that the control
// does not call throw NotSupportedException.
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Js;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private const string Blank = "about:blank";
        private const string Script = "javascript:";
        private readonly IBrowsingContext context = BrowsingContext.New(Configuration.Default
            .WithDefaultLoader(new AngleSharp.Io.LoaderOptions { IsResourceLoadingEnabled = true }).WithDefaultCookies().WithJs());
        private Control control;
        private Document document;
        private CancellationTokenSource loading = new CancellationTokenSource();

        static WebBrowser()
        {
            Encoding.RegisterProvider(new DefaultCodePage());
        }

        /// <summary>
        /// AngleSharp registers the code pages provider, which fails under Mono on code page 0 (it
        /// asks Windows for the system's default). Registered first, this answers that one as Mono does.
        /// </summary>
        private class DefaultCodePage : EncodingProvider
        {
            public override Encoding GetEncoding(int codepage) { return codepage == 0 ? Encoding.Default : null; }
            public override Encoding GetEncoding(string name) { return null; }
        }

        /// <summary>
        /// Only records the control for posting and returns true; width and height are ignored and
        /// nothing is drawn, unlike a real engine, which shows pages in the window of that handle.
        /// </summary>
        public bool Load(IntPtr handle, int width, int height)
        {
            control = Control.FromHandle(handle);
            return true;
        }

        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }

        public void Shutdown()
        {
            loading.Cancel();
        }

        /// <summary>
        /// A bare host name is taken as http://. about:blank is ready before Go returns; a
        /// javascript: address runs in the current document, which stays.
        /// </summary>
        public void Go(string url)
        {
            Stop();
            CancellationTokenSource load = loading = new CancellationTokenSource();
            if (url == Blank)
            {
                LoadStarted?.Invoke(this, new LoadStartedEventArgs(Blank, null));
                Show(Task.Run(() => context.OpenNewAsync(Blank)).Result);
            }
            else if (url.StartsWith(Script, StringComparison.OrdinalIgnoreCase))
            {
                Post(load, () =>
                {
                    try
                    {
                        document.Page.ExecuteScript(Uri.UnescapeDataString(url.Substring(Script.Length)));
                    }
                    catch (Jint.Runtime.JavaScriptException)
                    {
                        // As in a browser, an error stops the script and reaches no caller.
                    }
                    Finish();
                });
            }
            else
            {
                string address = new Uri(url.Contains("://") ? url : "http://" + url).AbsoluteUri;
                Post(load, () => LoadStarted?.Invoke(this, new LoadStartedEventArgs(address, null)));
                Task.Run(() => context.OpenAsync(address, load.Token))
                    .ContinueWith(page => Post(load, () => Show(page.Result)), TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }

        public void Stop()
        {
            loading.Cancel();
        }

        private void Show(AngleSharp.Dom.IDocument page)
        {
            document = new Document(page);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(document.Url));
            Finish();
        }

        private void Finish()
        {
            ProgressChanged?.Invoke(this, new Mono.WebBrowser.ProgressChangedEventArgs(1, 1));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(document.Url));
        }

        /// <summary>Runs the action on the control's thread unless its load was stopped first.</summary>
        private void Post(CancellationTokenSource load, Action action)
        {
            control.BeginInvoke((MethodInvoker)(() =>
            {
                if (!load.IsCancellationRequested) action();
            }));
        }

        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event Mono.WebBrowser.ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
#pragma warning disable CS0067 // subscribed to by the control, never raised here
        public event NodeEventHandler MouseClick;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
#pragma warning restore CS0067

        public bool Initialized { get { throw new NotSupportedException(); } }
        public IWindow Window { get { throw new NotSupportedException(); } }
        public bool Offline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public event NodeEventHandler KeyDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler KeyPress { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler KeyUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseDoubleClick { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseEnter { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseLeave { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseMove { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NodeEventHandler MouseUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public event NavigationRequestedEventHandler NavigationRequested { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public void FocusIn(FocusOption focus) { throw new NotSupportedException(); }
        public void FocusOut() { throw new NotSupportedException(); }
        public void Activate() { throw new NotSupportedException(); }
        public void Deactivate() { throw new NotSupportedException(); }
        public void Resize(int width, int height) { throw new NotSupportedException(); }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }

        public bool CanGoBack { get { throw new NotSupportedException(); } }
        public bool CanGoForward { get { throw new NotSupportedException(); } }
        public int HistoryCount { get { throw new NotSupportedException(); } }
        public bool Back() { throw new NotSupportedException(); }
        public bool Forward() { throw new NotSupportedException(); }
        public void Home() { throw new NotSupportedException(); }
        public void Reload() { throw new NotSupportedException(); }
        public void Reload(ReloadOption option) { throw new NotSupportedException(); }
        public void Go(int index) { throw new NotSupportedException(); }
        public void Go(int index, bool relative) { throw new NotSupportedException(); }
        public void Go(string url, LoadFlags flags) { throw new NotSupportedException(); }
    }
}
