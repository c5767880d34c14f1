/*
 * Drives the analyzer's HTML report export against its internal types, which are reached through
 * the extern alias and built and filled by reflection. Each test first readies the repository's
 * cache services and initialization. It then builds a document whose working directory is a
 * temporary folder, switches some report sections off, installs a full report holding the settings
 * rows, fills a network report with bitmaps and calls ExportToHtmlAsync. The written file is read
 * back with its HTML comments stripped and checked for the filled values, the dropped sections,
 * the copied images and the document copy.
 */
extern alias pdnanalyzer;

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autofac;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Serialization;
using Xunit;
using AnalyzerGlobalSettingsItem = pdnanalyzer::PDNAnalyzer.DataModel.Reporting.AnalyzerGlobalSettingsItem;
using PDNADocumentHelper = pdnanalyzer::PDNAnalyzer.Serialization.PDNADocumentHelper;
using PDNADocumentXmlSerializer_V2_1 = pdnanalyzer::PDNAnalyzer.Serialization.PDNADocumentXmlSerializer_V2_1;
using PDNARepository = pdnanalyzer::PDNAnalyzer.Repositories.PDNARepository;

namespace Melnotro.Tests.PDNAnalyzerKeysight
{
    /// <summary>
    /// A network's HTML report, written by the repository from the template it holds as a resource.
    /// </summary>
    public class PDNAnalyzerReportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder under the temp path, so reports written by
        /// different tests land apart. Dispose removes the folder with everything written inside
        /// it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdnareport-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Creates a type from the analyzer's assembly by its full name, passing args to a
        /// constructor that may be non-public. GetType with true throws instead of returning null
        /// when the name is not found.
        /// </summary>
        private static object New(string type, params object[] args) =>
            Activator.CreateInstance(typeof(PDNARepository).Assembly.GetType(type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>
        /// Sets a public property by name on the object's runtime type. A misspelled name makes
        /// GetProperty return null, and the call then fails.
        /// </summary>
        private static void Set(object target, string property, object value) => target.GetType().GetProperty(property).SetValue(target, value);

        // The report the network's report view exports (after its screenshots): the template is extracted
        // into the document's HTMLReport folder under the document's name and the date, the header, the
        // settings table and the network's details filled, the sections left out dropped, the diagrams
        // copied beside it and a copy of the document saved there. (The folder is then opened in Windows'
        // explorer, which is not here.)
        [Fact]
        public void A_networks_report_is_written_from_the_template_with_its_diagrams_and_document_copy()
        {
            var builder = new ContainerBuilder();
            // Registers the document helper and the V2.1 serializer, keyed by its format, so the
            // container handed to Initialize can resolve them during the export.
            builder.RegisterType<PDNADocumentXmlSerializer_V2_1>().As<IPDNADocumentSerializer>().Keyed<IPDNADocumentSerializer>("V2.1");
            builder.RegisterType<PDNADocumentHelper>().As<IPDNADocumentHelper>();
            var repository = new PDNARepository();
            // InitCacheServices is called first so that ReportImageCacheService, read below and
            // passed to both reports' constructors, is in place.
            typeof(PDNARepository).GetMethod("InitCacheServices", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, null);
            typeof(PDNARepository).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, new object[] { null, builder.Build(), null });

            var document = (IPDNADocument)New("PDNAnalyzer.DataModel.PDNADocument");
            Set(document, "WorkingDirectory", dir);
            Set(document, "DocumentName", "Board");
            var settings = document.ExportReportSettings;
            // Turning these sections off is what the DoesNotContain checks on the stackup, heat
            // map and detailed results headings test.
            settings.IncludeLayerStackup = settings.IncludeHeatmapForCurrentDensity = settings.IncludeHeatmapForVoltageDrop = false;
            settings.IncludeNetworkResults = settings.IncludeDetailedAnalysisResults = false;

            var fullReport = New("PDNAnalyzer.DataModel.Reporting.AnalyzeFullReport", repository.ReportImageCacheService);
            Set(fullReport, "ProjectName", "Board");
            Set(fullReport, "DateTime", "15.12.2026 08:00");
            Set(fullReport, "AnalyzerSettings", new IAnalyzerGlobalSettingsItem[] { new AnalyzerGlobalSettingsItem("Work temperature", "25 C") });
            // The full report is set on the repository by reflection. It supplies the Work
            // temperature settings row that the assertions look for.
            typeof(PDNARepository).GetProperty("AnalyzeFullReport").SetValue(repository, fullReport);
            var report = (IAnalyzeReport)New("PDNAnalyzer.DataModel.Reporting.AnalyzeReport", repository.ReportImageCacheService);
            Set(report, "Network", New("PDNAnalyzer.DataModel.NetworkDataModel", "VCC"));
            Set(report, "Passed", "PASS");
            Set(report, "NetworkPower", 1.25);
            // The graph and network-details bitmaps are the only images given, so the exported
            // page should reference exactly two.
            Set(report, "GraphBitmap", new Bitmap(4, 4));
            Set(report, "NetworkDetailsBitmap", new Bitmap(4, 4));
            Set(report, "ComponentDefinitionSummariesInfo", new IComponentDefinitionSummary[0]);

            // The async export is waited on synchronously and returns the path of the written HTML
            // file.
            string file = repository.ExportToHtmlAsync(document, report).GetAwaiter().GetResult();

            // The file sits one folder below HTMLReport, in a folder whose name starts with
            // Board_.
            Assert.Equal(Path.Combine(dir, "HTMLReport"), Path.GetDirectoryName(Path.GetDirectoryName(file)));
            Assert.StartsWith("Board_", Path.GetFileName(Path.GetDirectoryName(file)));
            // HTML comments are removed first, so text kept only inside a comment can neither
            // satisfy a Contains nor fail a DoesNotContain.
            string html = Regex.Replace(File.ReadAllText(file), "<!--.*?-->", "", RegexOptions.Singleline);
            Assert.DoesNotContain("signature96t0879g09870gj0m", html);
            Assert.Contains("<title>Board</title>", html);
            Assert.Contains("<td><b>Work temperature</b></td>", html);
            Assert.Contains("Network Details: VCC", html);
            Assert.Contains("1.25 W", html);
            Assert.DoesNotContain("Design Stackup", html);
            Assert.DoesNotContain("Heat Maps", html);
            Assert.DoesNotContain("Detailed Analysis Results", html);
            // Collects every img src. The paths are relative and are resolved against the report's
            // folder, which proves each diagram was copied beside the page.
            var images = Regex.Matches(html, "<img src=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, images.Length);
            Assert.All(images, image => Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), image))));
            // The document copy is named unnamed.pdnaK, not after DocumentName.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "unnamed.pdnaK")));
        }

        // A screenshot the user added to a network is listed in its report, though the network has no probe images.
        [Fact]
        public void A_networks_report_lists_its_custom_images_without_probe_images()
        {
            var repository = new PDNARepository();
            typeof(PDNARepository).GetMethod("InitCacheServices", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, null);
            // This container registers nothing, unlike the first test's, yet the export is still
            // expected to write the HTML file read below.
            typeof(PDNARepository).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, new object[] { null, new ContainerBuilder().Build(), null });
            var document = (IPDNADocument)New("PDNAnalyzer.DataModel.PDNADocument");
            Set(document, "WorkingDirectory", dir);
            Set(document, "DocumentName", "Board");
            var settings = document.ExportReportSettings;
            settings.IncludeLayerStackup = settings.IncludeHeatmapForCurrentDensity = settings.IncludeHeatmapForVoltageDrop = false;
            settings.IncludeNetworkResults = settings.IncludeDetailedAnalysisResults = false;
            var fullReport = New("PDNAnalyzer.DataModel.Reporting.AnalyzeFullReport", repository.ReportImageCacheService);
            Set(fullReport, "AnalyzerSettings", new IAnalyzerGlobalSettingsItem[0]);
            typeof(PDNARepository).GetProperty("AnalyzeFullReport").SetValue(repository, fullReport);
            var network = New("PDNAnalyzer.DataModel.NetworkDataModel", "VCC");
            var report = (IAnalyzeReport)New("PDNAnalyzer.DataModel.Reporting.AnalyzeReport", repository.ReportImageCacheService);
            Set(report, "Network", network);
            Set(report, "GraphBitmap", new Bitmap(4, 4));
            Set(report, "NetworkDetailsBitmap", new Bitmap(4, 4));
            Set(report, "ComponentDefinitionSummariesInfo", new IComponentDefinitionSummary[0]);
            // AddImage registers the bitmap in the cache as a user-defined network image titled
            // Top side and returns the description the report lists.
            Set(report, "CustomImages", new[] { repository.ReportImageCacheService.AddImage(new Bitmap(4, 4), ReportImageClearType.UserDefined, UserDefinedImageSource.Network, network, "Top side") });
            Set(report, "ProbesImages", new IImageDescription[0]);

            string file = repository.ExportToHtmlAsync(document, report).GetAwaiter().GetResult();

            string html = Regex.Replace(File.ReadAllText(file), "<!--.*?-->", "", RegexOptions.Singleline);
            Assert.Contains("<h4>Top side</h4>", html);
            // Three images are expected: the graph, the network details and the one custom image,
            // since no probe images were given.
            Assert.Equal(3, Regex.Matches(html, "<img src=").Count);
        }
    }
}
