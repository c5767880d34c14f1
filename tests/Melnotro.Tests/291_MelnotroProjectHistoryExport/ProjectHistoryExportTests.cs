using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using Melnotro.ProjectHistory.Export;
using Melnotro.ProjectHistory.Export.MultipartText;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using Melnotro.Tests.EdpUI;
using Melnotro.Tests.HostTests;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.ProjectHistoryExport
{
    /// <summary>
    /// The project history report, the output generator the host's output jobs create by name
    /// (291's PluginFactory): its settings kept as the job's parameters, its refusal without the
    /// project's workspace; the comparison links of an event.
    /// </summary>
    public class ProjectHistoryExportTests : IDisposable
    {
        public void Dispose() => DXP.GlobalVars.Client = null;

        private static EDP.IOutputGenerator CreateGenerator()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(Path.Combine(HostRun.OutputFolder, "Melnotro.ProjectHistory.Export.dll"),
                "Melnotro.ProjectHistory.Export.PluginFactory");
            var factory = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
            return (EDP.IOutputGenerator)factory.GetType().GetMethod("InvokeOutputGenerator").Invoke(factory, null);
        }

        // The job keeps the report's period as its parameters; the report is refused (and says so)
        // for a project with no release vault, whose workspace cannot be asked for the feature.
        [Fact]
        public void Report_keeps_its_period_in_the_job_and_is_refused_without_the_workspace()
        {
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());
            var generator = CreateGenerator();
            generator.Initialize(null, IntPtr.Zero, HostFake<IProject>.Of((m, a) => m == "DM_GetReleaseVaultGUID" ? "" : null), "", "History.OutJob");

            generator.ParameterTransferBegin();
            generator.ClearParameters();
            generator.AddParameter("Record=ProjectHistoryExportView|PeriodFrom=Now|PeriodTo=Latest");
            generator.ParameterTransferEnd();
            generator.ParameterTransferBegin();
            string kept = generator.GetParameterValue(0);
            generator.ParameterTransferEnd();

            Assert.Equal("Project History", generator.GetName());
            Assert.Equal("Record=ProjectHistoryExportView|PeriodFrom=Now|PeriodTo=Latest", kept);
            Assert.False(((RT_Outputs.IOutputGeneratorPrepare)generator).GeneratePageSetPrepare(default, default, default));
            Assert.Contains("This feature is not available on the connected workspace.", output.ToString());
        }

        // A commit is compared with the previous commit (VCS revisions); a release whose revision is
        // unknown with the previous release's project item, and its fabrication outputs as Gerber.
        [Fact]
        public void Events_link_to_comparisons_with_the_previous_one()
        {
            var commit = new ProjectEventData(new ProjectEvent { Type = EventType.Commit, CreatedAt = "2026-01-02T10:00:00Z", VcsRevision = "r2" }, null, null, "r1");
            var release = new ProjectEventData(new ProjectEvent
            {
                Type = EventType.Release,
                CreatedAt = "2026-01-03T10:00:00Z",
                ReleasedItems = new List<ReleasedItem>
                {
                    new ReleasedItem { Type = ReleasedType.FabOutput, ItemRevisionGuid = "fab2" },
                    new ReleasedItem { Type = ReleasedType.Project, ItemRevisionGuid = "src2" },
                },
            }, "fab1", "src1", null);
            var created = new ProjectEventData(new ProjectEvent { Type = EventType.Created, CreatedAt = "2026-01-01T10:00:00Z" }, null, null, null);

            var commitLinks = Links(commit.BuildDetailedComparisonLinks("http://127.0.0.1:1/ui", "P1"));
            var releaseLinks = Links(release.BuildDetailedComparisonLinks("http://127.0.0.1:1/ui", "P1"));

            Assert.Equal(new[] { "SCH", "PCB", "BOM" }, commitLinks.Select(l => l.Text));
            Assert.Equal("http://127.0.0.1:1/ui/compare/schematic?projectId=P1&sourceId=r1&sourceType=0&targetId=r2&targetType=0&openedFrom=ProjectHistoryReport",
                commitLinks[0].Url);
            Assert.Equal(new[] { "Gerber", "SCH", "PCB", "BOM" }, releaseLinks.Select(l => l.Text));
            Assert.Equal("http://127.0.0.1:1/ui/compare/gerber?sourceId=fab1&targetId=fab2&openedFrom=ProjectHistoryReport", releaseLinks[0].Url);
            Assert.Contains("sourceId=src1&sourceType=2&targetId=src2", releaseLinks[1].Url);
            Assert.Null(created.BuildDetailedComparisonLinks("http://127.0.0.1:1/ui", "P1"));
        }

        private static List<HyperlinkPart> Links(MultiText text) => text.OfType<HyperlinkPart>().ToList();
    
        // The host's output job on the focused project: the generator made by name refuses its pages without the
        // project's workspace, and says so.
        [Fact]
        public void The_output_job_on_the_focused_project_is_refused_without_its_workspace()
        {
            string project = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N") + ".PrjPcb");
            File.WriteAllText(project, "");
            try
            {
                var (code, output) = HostRun.Run("--project", project, "--create", "Melnotro.ProjectHistory.Export.PluginFactory",
                    Path.Combine(HostRun.OutputFolder, "Melnotro.ProjectHistory.Export.dll"), "InvokeOutputGenerator=Record=ProjectHistoryExportView|PeriodFrom=Now|PeriodTo=Latest");

                Assert.True(code == 0, output);
                Assert.Contains("Host: error [Project History] This feature is not available on the connected workspace.", output);
                Assert.Contains("Host: Melnotro.ProjectHistory.Export.PluginFactory.InvokeOutputGenerator: Project History: no pages", output);
            }
            finally
            {
                File.Delete(project);
            }
        }
    }
}
