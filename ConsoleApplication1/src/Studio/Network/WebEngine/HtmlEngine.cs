/*
 * Drives a hidden WinForms WebBrowser synchronously and shares its cookies with plain HTTP calls.
 * Navigate and ReadVar clear the done, changed and reset flags, start a navigation, then spin
 * Application.DoEvents in WaitComplete or WaitChanged until the DocumentCompleted or
 * ProgressChanged handler sets a flag or Reset sets reset. After each wait the page's
 * document.cookie is copied into cookieContainer, which AjaxRequest, GET, GetImage and POST pass
 * to a new HttpHelper along with the current proxy. ReadVar reads a page script value by injecting
 * a JSON parser and a span, then running a javascript: URL that writes the stringified value into
 * that span.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using Studio.Network.Utilities;

namespace Studio.Network.WebEngine
{
    public class HtmlEngine
    {
        public static readonly string ELEMENT_ID_VAR = "var_span_bralafen_net";
        public static readonly string ELEMENT_ID_JSON = "json_div_bralafen_net";
        public static readonly string FILE_NAME_JSON_PARSER = "json2.js";
        public static readonly string ABOUT_BLANK = "about:blank";

        WebBrowser webBrowser;        
        CookieContainer cookieContainer = new CookieContainer();
        WebProxy proxy = null;

        /// <summary>
        /// done is set by DocumentCompleted, changed by ProgressChanged and reset by Reset; each
        /// wait loop exits on its own flag or on reset.
        /// </summary>
        bool done;        
        bool changed;
        bool reset;

        public HtmlEngine()
        {
            webBrowser = new WebBrowser();
            webBrowser.DocumentCompleted += NavigateComplete;
            webBrowser.ProgressChanged += ProgressChanged;

            this.done = this.changed = this.reset = false;               
        }

        [STAThread]
        void NavigateComplete(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument document = webBrowser.Document;

            // Copies the page's script-visible cookies so later HttpHelper requests send them too;
            // document.cookie parts them with ';', SetCookies with ','.
            cookieContainer.SetCookies(e.Url, document.Cookie.Replace(';', ','));
            done = true;
        }

        [STAThread]
        public HtmlDocument Navigate(Uri uri)
        {
            BeforeNavigate();
            webBrowser.Navigate( uri );   
            WaitComplete();

            return webBrowser.Document;
        }

        /// <summary>
        /// True only when both a completed document and a progress event have been seen since the
        /// last BeforeNavigate.
        /// </summary>
        public bool CanEnter { get { return done && changed; } }

        /// <summary>
        /// Must run before a navigation starts, otherwise a flag still true from the previous page
        /// makes the next wait return at once.
        /// </summary>
        public void BeforeNavigate()
        {
            this.done = this.changed = this.reset = false;  
        }
        
        [STAThread]
        public void WaitComplete()
        {
            while( !done && !reset ) Application.DoEvents();

            cookieContainer.SetCookies(webBrowser.Url, webBrowser.Document.Cookie.Replace(';', ','));
        }

        [STAThread]
        public void WaitChanged()
        {
            while (!changed && !reset) Application.DoEvents();

            cookieContainer.SetCookies(webBrowser.Url, webBrowser.Document.Cookie.Replace(';', ','));
        }

        void ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            changed = true;
        }




        [STAThread]
        public string ReadVar(string varName)
        {
            HtmlElement varNode = Document.GetElementById(ELEMENT_ID_VAR);
            string innerHtml = String.Empty;

            if (null == varNode)
            {
                varNode = Document.CreateElement("span");
                varNode.Id = ELEMENT_ID_VAR;
                Document.Body.AppendChild(varNode);
            }

            // Clearing the span stops a value from an earlier call from being read back if the
            // script does not run.
            varNode.InnerHtml = string.Empty;

            InjectJSONParser();

            string command = String.Format("javascript:document.getElementById('{0}').innerHTML=JSON.stringify({1});void(0)"
                , ELEMENT_ID_VAR, varName);

            Console.WriteLine(command);
            BeforeNavigate();
            // The javascript: URL runs in the current page; the trailing void(0) keeps the browser
            // from replacing the document with the script's result.
            webBrowser.Navigate( new Uri(command) );
            
            WaitChanged();
            varNode = Document.GetElementById(ELEMENT_ID_VAR);
            innerHtml = varNode.InnerHtml;       

            Debug.WriteLine(String.Format("{0}={1}", varName, innerHtml)); 

            return innerHtml;
        }

        public void InjectJSONParser()
        {
            // The script's fixed id marks the parser as already injected, so a page gets it at
            // most once.
            HtmlElement jsonNode = Document.GetElementById(ELEMENT_ID_JSON);

            if (null == jsonNode)
            {                
                jsonNode = Document.CreateElement("script");
                jsonNode.Id = ELEMENT_ID_JSON;

                string jsonScripts = null;
                // json2.js is opened relative to the process working directory; if the file is
                // missing, this throws before anything is appended.
                using (FileStream fs = File.Open(FILE_NAME_JSON_PARSER, FileMode.Open))
                using (TextReader tr = new StreamReader(fs))
                {
                    jsonScripts = tr.ReadToEnd();
                }

                jsonNode.SetAttribute("type", "text/javascript");
                jsonNode.SetAttribute("language", "JavaScript");
                jsonNode.SetAttribute("text", jsonScripts);

                Document.Body.AppendChild(jsonNode);
            }
        }

        public CookieContainer CookieContainer { get { return cookieContainer; } }
        public HtmlDocument Document { get { return webBrowser.Document; } }
        public WebProxy Proxy { get { return proxy; } set { proxy = value; } }

        public string AjaxRequest(Uri uri, string referer)
        {
            return AjaxRequest(uri, Encoding.Default, Encoding.Default, referer);
        }
        
        /// <summary>
        /// Each call builds a fresh HttpHelper on the shared cookieContainer, so requests carry the
        /// cookies copied from the browser and the current Proxy.
        /// </summary>
        public string AjaxRequest(Uri uri, Encoding request, Encoding response, string referer)
        {
            HttpHelper httpHelper = new HttpHelper(cookieContainer);
            httpHelper.Proxy = proxy;
            httpHelper.ResponseEncoding = response;
            httpHelper.RequestEncoding = request;
            return httpHelper.POST(uri.AbsoluteUri, referer);
        }
        
        public string GET(string url, Encoding request, Encoding response, string referer)
        {
            HttpHelper httpHelper = new HttpHelper(cookieContainer);
            httpHelper.Proxy = proxy;
            httpHelper.ResponseEncoding = response;
            httpHelper.RequestEncoding = request;
            return httpHelper.GET(url, referer);
        }       
        
        public Image GetImage(Uri uri)
        {
            HttpHelper httpHelper = new HttpHelper(cookieContainer);
            httpHelper.Proxy = proxy;
            return httpHelper.GetImage(uri.AbsoluteUri);
        }

        /// <summary>
        /// Sends the POST through AjaxRequest, which uses Encoding.Default for both request and
        /// response.
        /// </summary>
        public string POST(string url, string referer)
        {
            return AjaxRequest(new Uri(url), referer);
        }

        /// <summary>
        /// reset is set first so that any wait loop lower on the stack exits; then the current load
        /// is stopped and the browser goes to about:blank.
        /// </summary>
        public void Reset()
        {
            reset = true;
            webBrowser.Stop();
            webBrowser.Navigate(new Uri(ABOUT_BLANK));
        }
    }
}
