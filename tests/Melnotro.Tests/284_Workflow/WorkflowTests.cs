extern alias workflow;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Tests.HostTests;
using workflow::Workflow.Clients;
using workflow::Workflow.Util;
using workflow::Workflow.Util.Params;
using Xunit;

namespace Melnotro.Tests.Workflow
{
    /// <summary>
    /// The workflow module on the host stand-in, which is connected to no vault: the part requests
    /// it answers and a task's pop-up, and the parameter rules its commands read their input by.
    /// </summary>
    public class WorkflowTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "workflow-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // Without a vault the part requests are none; a task opens in the browser pop-up, a WPF
        // window that Mono cannot load.
        [Fact]
        public void The_module_answers_no_part_requests_and_runs_a_task_up_to_its_popup()
        {
            string plugin = HostRun.CopyPlugin("Workflow.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Workflow:GetPartRequests", "Workflow:ShowTask_URL=Id=7");

            Assert.True(code == 3, output);
            Assert.Contains("as module Workflow", output);
            Assert.Contains("Workflow:GetPartRequests: done, parameters now Result=" + Environment.NewLine, output);
            Assert.Contains("Workflow:ShowTask_URL: failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }

        [Fact]
        public void A_list_parameter_drops_its_brackets_and_empty_items_and_a_missing_one_is_refused()
        {
            var parameters = new ParametersHelper("Items=[a, b,,c]|Title=x");

            Assert.Equal(new[] { "a", "b", "c" }, parameters.GetRequiredListParameter("Items"));
            Assert.Equal("x", parameters.GetOptionalStringParameter("Title"));
            Assert.Throws<MissingParameterException>(() => parameters.GetRequiredStringParameter("TaskId"));
        }

        // The integration service answers the first status poll with a passing failure (503): the
        // poll is sent again and reads the second answer.
        [Fact]
        public void A_status_poll_that_meets_a_passing_failure_is_sent_again()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            int calls = 0;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = listener.GetContext(); } catch { return; }
                        context.Response.StatusCode = ++calls == 1 ? 503 : 200;
                        var bytes = Encoding.UTF8.GetBytes(calls == 1 ? "" : "{\"state\":\"IDLE\"}");
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });

                var result = new EisClient(new HttpClientFactory { UserAgentHeader = "Workflow" }, $"http://127.0.0.1:{port}").PollStatus("s1", "r1", "t2").Result;

                Assert.True(result.Success, result.Error);
                Assert.True(result.Data.IsCompleted);
                Assert.Equal(2, calls);
            }
        }

        [Fact]
        public void Url_parameters_come_in_encoded_pairs()
        {
            Assert.Equal("id=7&path=a+b%2fc", UriHelper.CreateUrlParams("id", "7", "path", "a b/c"));
            Assert.Throws<ArgumentOutOfRangeException>(() => UriHelper.CreateUrlParams("id"));
        }
    }
}
