extern alias workflow;

using System;
using System.IO;
using Melnotro.Tests.HostTests;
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

        [Fact]
        public void Url_parameters_come_in_encoded_pairs()
        {
            Assert.Equal("id=7&path=a+b%2fc", UriHelper.CreateUrlParams("id", "7", "path", "a b/c"));
            Assert.Throws<ArgumentOutOfRangeException>(() => UriHelper.CreateUrlParams("id"));
        }
    }
}
