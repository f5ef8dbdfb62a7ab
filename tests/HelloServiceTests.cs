/*
 * Starts the built program as a child process, polls its captured output until it reports that the
 * service started, then posts a SOAP Hello request over HTTP and checks both the reply and the
 * line the program prints when it handles the call. The process is always told to quit and is
 * killed if it lingers, even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace Studio.Tests
{
    public class HelloServiceTests
    {
        // Starts the real program under a pseudo-terminal (its ReadKey needs one) and calls Hello
        // through the endpoint of its .exe.config.
        [Fact]
        public void ProgramServesHello()
        {
            string exe = typeof(Studio.Console.Update.HelloService).Assembly.Location;
            // script runs the quoted command in a pseudo-terminal: -q drops its banner, -f flushes
            // output as it is written so lines reach the test promptly, -c gives the command, and
            // /dev/null receives the typescript so nothing is kept.
            ProcessStartInfo info = new ProcessStartInfo("script", "-qfc \"mono " + Path.GetFileName(exe) + "\" /dev/null");
            info.WorkingDirectory = Path.GetDirectoryName(exe);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            // Mono's trace listener setting sends Trace writes to standard output, so they are
            // captured with everything else.
            info.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Out";
            StringBuilder output = new StringBuilder();
            using (Process process = Process.Start(info))
            {
                // The handler runs on another thread, so every read and write of the StringBuilder
                // takes its lock.
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                try
                {
                    string reply = null;
                    // Up to 60 tries at 500 ms, about 30 seconds. A call is tried only after
                    // "Service started." appears, and a failed call gives null, so the loop tries
                    // again. If no call succeeds, reply stays null and the assertion below fails.
                    for (int i = 0; i < 60 && reply == null; i++)
                    {
                        Thread.Sleep(500);
                        lock (output) if (!output.ToString().Contains("Service started.")) continue;
                        reply = CallHello();
                    }
                    Assert.Contains("<HelloResponse xmlns=\"http://tempuri.org/\"", reply);
                    // Waits up to 20 × 250 ms = 5 seconds for the service to print its greeting.
                    for (int i = 0; i < 20 && !output.ToString().Contains("Hello, WCF Self Host!"); i++) Thread.Sleep(250);
                    lock (output) Assert.Contains("Hello, WCF Self Host!", output.ToString());
                }
                finally
                {
                    // Writes q to the program and closes its input. If it has not exited within 10
                    // seconds it is killed.
                    process.StandardInput.Write("q");
                    process.StandardInput.Close();
                    if (!process.WaitForExit(10000)) process.Kill();
                }
            }
        }

        /// <summary>
        /// Posts a SOAP 1.1 envelope whose SOAPAction header names the Hello operation. Returns the
        /// response body, or null on any WebException, such as a refused connection before the
        /// listener is up.
        /// </summary>
        static string CallHello()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://tempuri.org/IHelloContract/Hello\"";
                    return client.UploadString("http://127.0.0.1:8888/",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><Hello xmlns=\"http://tempuri.org/\"/></s:Body></s:Envelope>");
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
