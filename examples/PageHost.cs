using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Studio.Examples
{
    /// <summary>
    /// Hosts an ASP.NET application folder in-process (System.Web's own hosting) and runs its pages.
    /// </summary>
    public class PageHost : MarshalByRefObject
    {
        /// <summary>
        /// Puts this program and the libraries beside it into the folder's bin, and starts the
        /// application there under the virtual path /folder-name.
        /// </summary>
        public static PageHost Create(string site)
        {
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".xml"))
                    File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            return (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/" + Path.GetFileName(site), site);
        }

        /// <summary>Runs the page (relative to the application) and returns what it wrote.</summary>
        public string Process(string page, string query)
        {
            StringWriter output = new StringWriter();
            HttpRuntime.ProcessRequest(new PageRequest(page, query, output));
            output.Flush();
            return output.ToString();
        }

        // SimpleWorkerRequest takes what follows a slash in the page as path info; pages in
        // subfolders keep their whole path here.
        class PageRequest : SimpleWorkerRequest
        {
            private readonly string page;

            public PageRequest(string page, string query, TextWriter output) : base(page, query, output)
            {
                this.page = page;
            }

            public override string GetUriPath() { return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/" + page; }
            public override string GetFilePath() { return GetUriPath(); }
            public override string GetPathInfo() { return ""; }
            public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, page); }
        }
    }
}
