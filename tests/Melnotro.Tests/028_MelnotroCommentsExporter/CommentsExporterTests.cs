/*
 * Drives the comments exporter through its Factory the way the host's output job does. The
 * settings object writes itself to a parameter string and reads back only the fields inside its
 * own record. Given a document path, the page renderer does the following: it gets the workspace
 * and the "Comments" server module from the client, resolves the document's project GUID and
 * document ID, and fetches that document's threads from the comment service. It then lays out a
 * design page followed by a report page. The last test runs the real host process against a
 * project written to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Exporter;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Rt_Comments.Interfaces;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.CommentsExporter
{
    /// <summary>
    /// The comments export that the host's output job runs through the exporter's factory: its
    /// settings as the job stores them, and the report of a document's threads that the comments
    /// server holds.
    /// </summary>
    public class CommentsExporterTests : IDisposable
    {
        /// <summary>
        /// The exporter reaches the host through the static DXP.GlobalVars.Client, so the fake set
        /// by a test is cleared afterwards to keep it out of other tests.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void Settings_are_stored_as_parameters_and_read_back_only_from_their_record()
        {
            var settings = new Factory().CreateExportCommentsSettings();
            settings.SetIncludeOriginalScreenshot(true);
            // Periods are kept as OLE Automation date doubles, so the round trip is checked
            // through FromOADate.
            settings.SetPeriodFrom(new DateTime(2026, 3, 1, 8, 0, 0).ToOADate());
            string stored = settings.ExportToParameters();

            var read = new Factory().CreateExportCommentsSettings();
            read.ImportFromParameters(stored);
            Assert.True(read.GetIncludeOriginalScreenshot());
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), DateTime.FromOADate(read.GetPeriodFrom()));
            // A PeriodTo that was never set reads back as 0. The report test shows that a 0
            // PeriodTo cuts nothing off.
            Assert.Equal(0, read.GetPeriodTo());

            // Renaming the record makes the string belong to another record, so the import skips
            // it. The earlier True survives even though every "True" was turned into "False".
            read.ImportFromParameters(stored.Replace("ExportCommentsView", "OtherView").Replace("True", "False"));
            Assert.True(read.GetIncludeOriginalScreenshot());
        }

        /// <summary>
        /// The fake thread answers only the getters the report reads: number, creation time as an
        /// OA date, author and text.
        /// </summary>
        private static ICommentThread Thread(string number, DateTime created, string text) =>
            HostObject.Of<ICommentThread>(new Dictionary<string, Func<object[], object>>
            {
                ["GetNumber"] = _ => number,
                ["GetCreatedAt"] = _ => created.ToOADate(),
                ["GetCreatedBy"] = _ => "Ann",
                ["GetText"] = _ => text,
            });

        [Fact]
        public void The_report_lists_the_documents_threads_of_the_period_by_number_after_the_design_page()
        {
            // "10" and "2" would sort with "10" first as text, and the third thread was created
            // before PeriodFrom.
            var threads = new[]
            {
                Thread("10", new DateTime(2026, 3, 4), "Clearance"),
                Thread("2", new DateTime(2026, 3, 2), "Silkscreen"),
                Thread("3", new DateTime(2026, 1, 5), "Too early"),
            };
            // The list is read by count and index, and GetThread takes the index as its first
            // argument.
            var list = HostObject.Of<ICommentThreadList>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCount"] = _ => threads.Length,
                ["GetThread"] = a => threads[(int)a[0]],
            });
            // Records each "project/document" pair the service is asked for.
            var asked = new List<string>();
            var service = HostObject.Of<ICommentService>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDocumentCommentThreads"] = a => { asked.Add(a[0] + "/" + a[1]); return list; },
            });
            var module = HostObject.Of<ICommentServerModule>(new Dictionary<string, Func<object[], object>> { ["GetCommentService"] = _ => service }, typeof(IServerModule));
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_ManagedProjectGUID"] = _ => "P-1" });
            var document = HostObject.Of<IDXPDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_DocumentID"] = _ => "D-1",
                ["DM_Project"] = _ => project,
            }, typeof(IDocument));
            // Every path resolves to the same document, and its DM_Project leads to the project
            // GUID "P-1".
            var workspace = HostObject.Of<IDXPWorkSpace>(new Dictionary<string, Func<object[], object>> { ["DM_GetDocumentFromPath"] = _ => document });
            // Only the module named "Comments" is found; any other name gives null.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDXPWorkspace"] = _ => workspace,
                ["GetServerModuleByName"] = a => (string)a[0] == "Comments" ? module : null,
            });
            var factory = new Factory();
            var settings = factory.CreateExportCommentsSettings();
            // IncludeEntireDesign puts a design page in front of the report, hence two pages.
            settings.SetIncludeEntireDesign(true);
            settings.SetPeriodFrom(new DateTime(2026, 3, 1).ToOADate());

            var renderer = factory.CreatePageRenderer("/projects/Board.SchDoc", settings, factory.CreateRendererSettings());
            renderer.Refresh();

            // The service was asked exactly once, with the project GUID first and the document ID
            // second.
            Assert.Equal(new[] { "P-1/D-1" }, asked);
            Assert.Equal(2, renderer.GetPageCount());
            Assert.True(renderer.GetPage(0).GetIsEntireDocumentDesign());
            Assert.Equal("D-1", renderer.GetPage(0).GetEntireDocumentDesignID());
            // Rows are read from the concrete ReportPage. The first row titles the page with the
            // file name taken from the path.
            var rows = ((Melnotro.Comments.Exporter.Report.ReportPage)renderer.GetPage(1)).Rows;
            Assert.Equal("Comments: Board.SchDoc", rows[0].Title);
            // The early thread is left out by the period, and the rows sort by number as numbers:
            // #2 comes before #10, the reverse of text order.
            Assert.Equal(new[] { "#2", "#10" }, rows.Skip(1).Select(r => r.Title.Split(' ')[0]));
            // The first hyperlink of the report page is a file URI built from the document path.
            var link = renderer.GetPage(1).GetHyperlinks().GetLocatedHyperlinkByIndex(0);
            Assert.Equal("file:///projects/Board.SchDoc", link.GetHyperlink().GetURL());
        }
    
        // The host's output job creates the factory by name and renders each document of the focused project
        // with the job's settings: the design page of the document the workspace finds by its path, then the
        // comments page linked to the document.
        [Fact]
        public void The_output_job_renders_the_pages_of_each_document_of_the_focused_project()
        {
            // The Guid in the folder name gives each run its own directory, which is deleted in
            // finally even when the host fails.
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "comments-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                string sheet = System.IO.Path.Combine(dir, "Sheet1.SchDoc"), project = System.IO.Path.Combine(dir, "Board.PrjPcb");
                // The project file names the sheet relative to the project's folder, and the sheet
                // holds a single component line.
                System.IO.File.WriteAllText(sheet, "eSchComponent Handle=U1 Location=0,0 LibReference=RES\n");
                System.IO.File.WriteAllText(project, "Sheet1.SchDoc\n");

                // The host opens the project, creates the Factory by type name from the exporter's
                // assembly, and calls CreatePageRenderer with a parameter string in the same
                // record form that the settings import.
                var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--project", project, "--create", "Melnotro.Comments.Exporter.Factory",
                    System.IO.Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "Melnotro.Comments.Exporter.dll"), "CreatePageRenderer=Record=ExportCommentsView|IncludeEntireDesign=True");

                // A nonzero exit fails with the host's whole output as the message.
                Assert.True(code == 0, output);
                Assert.Contains($"Host: page 1 of {sheet}: the design of document {sheet}", output);
                Assert.Contains($"Host: page 2 of {sheet}: comments [Sheet1.SchDoc: {new Uri(sheet).AbsoluteUri}]", output);
                Assert.Contains("Host: Melnotro.Comments.Exporter.Factory.CreatePageRenderer: 2 pages", output);
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }
    }
}
