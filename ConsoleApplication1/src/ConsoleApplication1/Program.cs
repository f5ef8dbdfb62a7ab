using System;
using System.Net;
using System.Runtime.Serialization.Json;

using Studio.Network.Utilities;
using System.Windows.Forms;

namespace ConsoleApplication1
{
    class Program
    {
#if DEBUG
        static WebBrowser ctl;
        static bool done;


        [STAThread]
        static void Main(string[] args)
        {
            ctl = new WebBrowser();
            ctl.DocumentCompleted += ReadCookie;
            ctl.Navigate("microsoft.com");
            while (!done) Application.DoEvents();
            Console.ReadLine();
            ctl.Dispose();

        }
        static void ReadCookie(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Console.WriteLine(ctl.Document.Cookie);
            done = true;
        }
#endif
    }
       
 
}
