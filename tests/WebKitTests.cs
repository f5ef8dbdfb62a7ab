/*
 * Runs ASP.NET pages through PageHost against throwaway site folders and checks both the rendered
 * HTML and the files the pages leave behind. Every page sits in the sub folder, one level below
 * the application root, so each link it emits has to climb back with ../. The first test follows
 * the download link of a shipped page to its saved workbook and HTML copy. The second writes an
 * inline page that calls each web kit helper and prints results between pipe markers for string
 * and regex checks.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Studio.Examples;
using Xunit;

namespace Studio.Tests
{
    // The report framework on ASP.NET pages, hosted in-process on a temporary application folder.
    public class WebKitTests
    {
        /// <summary>
        /// A GUID in the folder name gives each test its own application root.
        /// </summary>
        static string NewSite()
        {
            string site = Path.Combine(Path.GetTempPath(), "site" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "sub"));
            return site;
        }

        [Fact]
        public void ReportPageInSubfolderLinksItsSavedReport()
        {
            string site = NewSite();
            // The page is copied from the web folder beside the test binaries.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "Report.aspx"), Path.Combine(site, "sub", "Report.aspx"));
            string html = PageHost.Create(site).Process("sub/Report.aspx", "");

            // The report name is taken from the download script and reused to find the iframe
            // source and both saved files under the site's reports folder.
            Match download = Regex.Match(html, @"<script language=javascript>window.open\('\.\./reports/([0-9a-f-]+)\.xls'\);</script>");
            Assert.True(download.Success, html);
            string name = download.Groups[1].Value;
            Assert.Contains("<iframe runat=\"server\" style=\"width:100%;height:100%;\" src=\"../reports/" + name + ".htm\"></iframe>", html);
            ReportFile report = new ReportFile(Path.Combine(site, "reports", name + ".xls"));
            // Reading the workbook back confirms that data and a chart were written, not only
            // linked.
            Assert.Equal("East", report.Value("Sales", 2, 1));
            Assert.NotNull(report.Sheet("Sales").Element(ReportFile.Sx + "Chart"));
            Assert.Contains("width=100%", File.ReadAllText(Path.Combine(site, "reports", name + ".htm")));
        }

        /// <summary>
        /// Virtual paths go through Server.MapPath so they become physical files under the site,
        /// and each helper's result is written between pipe markers.
        /// </summary>
        const string KitPage = @"<%@ Page Language=""C#"" %>
<%@ Import Namespace=""ExcelQuicker.Framework"" %>
<script runat=""server"">
void Page_Load(object sender, EventArgs e)
{
    EQConfiguration.XmlFileName = Server.MapPath(""~/bin/EQMessage.xml"");
    EQConfiguration.Language = ""en"";
    EQWebKit.DownloadExcelReport(Server.MapPath(""~/reports/r.xls""));
    EQWebKit.ShowHTMLReport(Server.MapPath(""~/reports/r.htm""));
    EQWebKit.OpenIEWindow(""plain.htm"");
    Response.Write(EQWebKit.GetInsideHtmlReport(Server.MapPath(""~/reports/r.htm"")));
    string[] files;
    Response.Write(""|found="" + EQWebKit.LookupFiles(""needle.txt"", out files) + "":"" + string.Join("";"", files));
    Response.Write(""|absent="" + EQWebKit.LookupFiles(""absent.txt"", out files) + "":"" + (files == null));
    Response.Write(""|default="" + new EQApplication().GetOutputFileName(EQReportFormat.Excel) + ""|"");
}
</script>";

        [Fact]
        public void WebKitWritesScriptsFindsFilesAndNamesReportsInBin()
        {
            string site = NewSite();
            File.WriteAllText(Path.Combine(site, "sub", "Kit.aspx"), KitPage);
            Directory.CreateDirectory(Path.Combine(site, "deep", "er"));
            string needle = Path.Combine(site, "deep", "er", "needle.txt");
            File.WriteAllText(needle, "x");
            string html = PageHost.Create(site).Process("sub/Kit.aspx", "");

            Assert.Contains("<script language=javascript>window.open('../reports/r.xls');</script>", html);
            // Mapped paths come back relative to the page, while plain.htm, passed unmapped, is
            // emitted unchanged.
            Assert.Contains("<script language=javascript>window.open('../reports/r.htm','ExcelQuickerHtmlReport','alwaysRaised=yes,", html);
            Assert.Contains("<script language=javascript>window.open('plain.htm','ExcelQuickerHtmlReport',", html);
            Assert.Contains("src=\"../reports/r.htm\"></iframe>", html);
            // Backslashes are turned into slashes because the found path is written in native
            // form; the needle sits in deep/er, outside the page's own folder.
            Assert.Contains("|found=True:" + needle + "|", html.Replace("\\", "/"));
            // A file that is not found gives False and leaves the out array null.
            Assert.Contains("|absent=False:True|", html);
            // The default Excel output name is expected in the site's bin folder with an .xls
            // extension.
            string report = Regex.Match(html, @"\|default=([^|]*)\|").Groups[1].Value.Replace("\\", "/");
            Assert.Equal(Path.Combine(site, "bin"), Path.GetDirectoryName(report));
            Assert.EndsWith(".xls", report);

            // The same folder at the site's root and under a nested virtual path links alike.
            foreach (string virtualPath in new[] { "/", "/apps/reporting" })
            {
                // CreateApplicationHost builds a separate application domain for each virtual
                // path, and the link must still be ../reports/r.htm, so it follows the page's
                // physical folder.
                PageHost host = (PageHost)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(PageHost), virtualPath, site);
                Assert.Contains("src=\"../reports/r.htm\"></iframe>", host.Process("sub/Kit.aspx", ""));
            }
        }
    }
}
