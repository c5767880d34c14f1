/*
 * Runs the OAuth form program as a child process, with a fake browser script first on its PATH
 * that saves the login URL it is handed. Each sign-in test calls Start, then LoginUrl, then
 * Redirect, then Finish. Redirect acts as the storage's answer by sending an HTTP request to the
 * login URL's redirect_uri, using the URL's own state or a chosen one. Finish picks out the
 * program's result line. After "OK:" comes Base64 of UTF-8 JSON.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace Melnotro.Tests.SelsaRixOAuthForm
{
    /// <summary>
    /// Runs SelsaRix.OAuthForm.exe under mono as a user would. For a storage that signs in through
    /// the system browser (A360: HttpListenerForm on http://localhost:8888/SelsaRix/), the test puts
    /// a browser on the program's PATH (xdg-open) that writes down the login URL it was given; the
    /// test reads redirect_uri and state from it and sends the storage's redirect there.
    /// </summary>
    public class OAuthFormProgramTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "oauthform-" + Guid.NewGuid().ToString("N"));

        public OAuthFormProgramTests()
        {
            Directory.CreateDirectory(dir);
            string browser = Path.Combine(dir, "xdg-open");
            // The script writes url.tmp and then renames it to url.txt. LoginUrl polls only for
            // url.txt, so it never reads a half-written file.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > \"" + Path.Combine(dir, "url.tmp") + "\"\nmv \"" + Path.Combine(dir, "url.tmp") + "\" \"" + LoginUrlFile + "\"\n");
            // The script must be executable, or the program cannot run it as xdg-open.
            Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
        }

        public void Dispose() => Directory.Delete(dir, true);

        private string LoginUrlFile => Path.Combine(dir, "url.txt");

        /// <summary>
        /// CodeBase is a file URI, and LocalPath turns it into the plain path that mono takes.
        /// </summary>
        private static string Exe => new Uri(typeof(SelsaRix.OAuthForm.HttpListenerForm).Assembly.CodeBase).LocalPath;

        private Process Start(params string[] args)
        {
            // With a display (CI runs the tests under xvfb-run) mono runs the form directly.
            bool display = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
            string arguments = "\"" + Exe + "\" " + string.Join(" ", args);
            // Without DISPLAY, "xvfb-run -a" starts mono under a virtual display on a free server
            // number.
            var info = new ProcessStartInfo(display ? "mono" : "xvfb-run", display ? arguments : "-a mono " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Putting dir first makes the program find this xdg-open before any other on the PATH.
            info.EnvironmentVariables["PATH"] = dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            return Process.Start(info);
        }

        /// <summary>The program's one line on standard output (it ends on its own within the wait).</summary>
        private static string Finish(Process p)
        {
            // Both streams are read asynchronously before the wait, so a full pipe cannot stall
            // the child and turn into a timeout.
            var output = p.StandardOutput.ReadToEndAsync();
            var error = p.StandardError.ReadToEndAsync();
            // The wait is capped at 30000 ms and the process is killed on timeout. The second
            // WaitForExit lets the reads finish before the assertion reports what they got.
            bool exited = p.WaitForExit(30000);
            if (!exited)
                p.Kill();
            p.WaitForExit();
            Assert.True(exited, "the program did not end: " + output.Result + error.Result);
            foreach (string line in output.Result.Split('\n'))
                if (line.StartsWith("OK:") || line.StartsWith("ERROR:"))
                    return line.TrimEnd('\r');
            // With no OK: or ERROR: line, the whole output and error come back, so the caller's
            // failed assertion shows them.
            return output.Result + error.Result;
        }

        /// <summary>Waits for the login URL the program handed to the browser.</summary>
        private Uri LoginUrl()
        {
            // Polls up to 300 times, 100 ms apart, so it waits about 30 seconds in all.
            for (int i = 0; i < 300 && !File.Exists(LoginUrlFile); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(LoginUrlFile), "the program opened no browser");
            return new Uri(File.ReadAllText(LoginUrlFile).Trim());
        }

        /// <summary>One parameter of the login URL's query, decoded.</summary>
        private static string Parameter(Uri loginUrl, string name)
        {
            // Matching "name=" as a prefix keeps "state" from matching a longer name such as
            // "state_x". An absent parameter gives null.
            foreach (string pair in loginUrl.Query.TrimStart('?').Split('&'))
                if (pair.StartsWith(name + "="))
                    return Uri.UnescapeDataString(pair.Substring(name.Length + 1));
            return null;
        }

        /// <summary>Sends the storage's redirect to the redirect_uri of the login URL.</summary>
        private static HttpStatusCode Redirect(Uri loginUrl, string query, string state)
        {
            // A null state reuses the login URL's own state. A given one, such as "0000", replaces
            // it to test refusal.
            string url = Parameter(loginUrl, "redirect_uri") + "?" + query + "&state=" + (state ?? Parameter(loginUrl, "state"));
            var request = WebRequest.CreateHttp(url);
            // With no proxy, the request goes straight to the local listener.
            request.Proxy = null;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                    return response.StatusCode;
            }
            catch (WebException e) when (e.Response is HttpWebResponse refused)
            {
                // An error status makes GetResponse throw, so the status is taken from the
                // exception to let a refusal such as 400 be asserted.
                return refused.StatusCode;
            }
        }

        [Fact]
        public void AccessTokenRedirect_PrintsOkWithTheTokenAndTheStorageType()
        {
            using (Process p = Start("-storage", "A360"))
            {
                Uri login = LoginUrl();
                Assert.Equal("http://localhost:8888/SelsaRix", Parameter(login, "redirect_uri"));

                Assert.Equal(HttpStatusCode.OK, Redirect(login, "access_token=tok-123&token_type=bearer", null));

                string line = Finish(p);
                Assert.StartsWith("OK:", line);
                // Strips the "OK:" prefix and decodes the Base64 payload into the JSON checked
                // below.
                string json = Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(3)));
                Assert.Contains("\"access_token\":\"tok-123\"", json);
                Assert.Contains("\"storage_type\":10", json);
            }
        }

        [Fact]
        public void ErrorRedirect_PrintsTheError()
        {
            using (Process p = Start("-storage", "A360"))
            {
                Redirect(LoginUrl(), "error=access_denied", null);

                Assert.Equal("ERROR:access_denied", Finish(p));
            }
        }

        [Fact]
        public void RedirectWithAnotherState_IsRefusedAndTheProgramWaitsOn()
        {
            using (Process p = Start("-storage", "A360"))
            {
                Uri login = LoginUrl();

                // The wrong state is refused with 400 and the program keeps listening. The next
                // redirect, with the real state, is the one printed.
                Assert.Equal(HttpStatusCode.BadRequest, Redirect(login, "access_token=forged", "0000"));
                Redirect(login, "access_token=real", null);

                string line = Finish(p);
                Assert.StartsWith("OK:", line);
                Assert.Contains("\"access_token\":\"real\"", Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(3))));
            }
        }

        [Fact]
        public void TooFewArguments_PrintError()
        {
            // "-storage" without its value is too few arguments. The program prints its error and
            // ends without opening a browser.
            using (Process p = Start("-storage"))
                Assert.Equal("ERROR:Incorrect argument length", Finish(p));
        }
    }
}
