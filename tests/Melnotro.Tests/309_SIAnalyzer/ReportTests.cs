extern alias sianalyzer;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Reporting;
using Xunit;
using SIARepository = sianalyzer::SIAnalyzer.Repositories.SIARepository;

namespace Melnotro.Tests.SIAnalyzerKeysight
{
    /// <summary>
    /// The analyzer's HTML report, written by its repository from the template it holds as a resource.
    /// </summary>
    public class SIAnalyzerReportTests : IReport, IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "siareport-" + Guid.NewGuid().ToString("N"));

        public ReportSettingsFlags ReportSettings => 0;
        public string ProjectName { get; set; }
        public string DateTime { get; set; }
        public string Result => "PASSED";
        public Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> GetSelectedNetsDictionary() =>
            new Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>>();
        public Dictionary<string, string[]> GetCalculatedNetClassValuesDictionary() => new Dictionary<string, string[]>();

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // The full report: the template is extracted into the document's HTMLReport folder under the
        // document's name and the date, its header filled; without a stackup chosen or nets selected
        // their rows are dropped. The report is then opened in Windows' explorer, which is not here.
        // (The class report reads the screenshots of the class's nets, whose images are WPF's.)
        [Fact]
        public void The_report_is_written_from_the_template_with_its_header_filled_and_unchosen_sections_dropped()
        {
            var analyzer = typeof(SIARepository).Assembly;
            var document = Activator.CreateInstance(analyzer.GetType("SIAnalyzer.DataModel.Objects.SIADocument", true));
            document.GetType().GetProperty("WorkingDirectory").SetValue(document, dir);
            document.GetType().GetProperty("BoardFileName").SetValue(document, Path.Combine(dir, "Board.PcbDoc"));
            // The repository's constructor reads the user's specifications through the host's client.
            var repository = (SIARepository)FormatterServices.GetUninitializedObject(typeof(SIARepository));
            typeof(SIARepository).GetProperty("DocumentInternal", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(repository, document);

            var error = Assert.ThrowsAny<Exception>(() => repository.GenerateFullReportFile(this).GetAwaiter().GetResult());

            Assert.StartsWith("Cannot open directory", error.Message);
            string report = Directory.GetFiles(Path.Combine(dir, "HTMLReport"), "*.html", SearchOption.AllDirectories).Single();
            Assert.StartsWith("Board.sik_", Path.GetFileName(Path.GetDirectoryName(report)));
            string html = File.ReadAllText(report);
            Assert.Contains($"<title>{Path.Combine(dir, "Board.PcbDoc")}</title>", html);
            Assert.Contains("<b style=\"color:#67BE5E\">PASSED</b>", html);
            Assert.Contains(DateTime, html);
            Assert.DoesNotContain("signature96t0879g09870gj0m", html);
            Assert.DoesNotContain("Design Stackup", html);
            Assert.Contains("var reportType = {2};", html);
        }
    }
}
