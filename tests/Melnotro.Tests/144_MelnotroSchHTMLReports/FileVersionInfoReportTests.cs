/*
 * Tests the file version report. A document header holds packed notes; FileVersionInfoManager
 * collects them and writes them as an HTML file beside the project. The note and parameter parsing
 * beneath this is tested too. The fake client stored in DXP.GlobalVars.Client records every posted
 * message, and Dispose clears it after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.HTMLReports;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.SchHTMLReports
{
    /// <summary>
    /// The file version report of the schematic projects: the notes a newer version packs into a
    /// file's header, collected per document and written as the project's HTML report.
    /// </summary>
    public class FileVersionInfoReportTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so the global
        /// client is reset after every test here.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// A plain property bag implementing IFileVersionDocumentData; the test fills in just what
        /// the manager is given.
        /// </summary>
        private class Document : IFileVersionDocumentData
        {
            public string DocumentId { get; set; }
            public string FilePath { get; set; }
            public bool IsNewDocument { get; set; }
            public int MinorVersion { get; set; }
            public string FileVersionInfo { get; set; }
            public FileVersionDocumentType FileVersionDocumentType { get; set; }
        }

        /// <summary>
        /// Builds one note in its text form from an id, a document kind, a minor version, a version
        /// string, a compatibility kind and a message.
        /// </summary>
        private static string Note(string guid, int minorVersion, string message) =>
            new CompatibilityData(Guid.Parse(guid), FileVersionDocumentType.SchDoc, minorVersion, "30.1.0", CompatibilityType.BackwardCompatibility, message).ToString();

        [Fact]
        public void A_newer_sheet_s_notes_are_written_to_the_project_s_report()
        {
            var folder = Path.Combine(Path.GetTempPath(), "fvi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var project = Path.Combine(folder, "Board.PrjPcb");
                var posted = new List<string>();
                // Each PostMessage call is recorded as its first two arguments joined by a space.
                DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
                {
                    ["PostMessage"] = a => { posted.Add(a[0] + " " + a[1]); return null; },
                }, typeof(IProcessLauncher));
                // The header a newer version wrote: one note past this version's schematic format (13), one not.
                var header = FileVersionInfoUtils.Pack(Note("{0F9C1C3A-4A4B-4C51-9C8E-2B1B1A7E0001}", 14, "Widgets <new> are lost.") +
                    FileVersionInfoUtils.ItemSeparator + Note("{0F9C1C3A-4A4B-4C51-9C8E-2B1B1A7E0002}", 12, "Known already."));
                // The project path is handed over as a function, which the manager calls when it
                // needs the path.
                var manager = new FileVersionInfoManager(() => project, null, "Documents");
                // MinorVersion 14 marks the sheet as newer than the schematic format 13 named
                // above.
                var sheet = new Document { DocumentId = "1", FilePath = Path.Combine(folder, "A.SchDoc"), MinorVersion = 14, FileVersionInfo = header,
                    FileVersionDocumentType = FileVersionDocumentType.Schematic };
                manager.AddDocument(sheet);
                // Saving writes the report and asks the workspace to open it; that request is the
                // single posted message checked below.
                manager.SaveAndShowReport(sheet);

                // The report is written beside the project and opened by the workspace.
                var report = Path.Combine(folder, "Board.html");
                Assert.Equal(new[] { "WorkspaceManager:OpenObject Filename=" + report }, posted);
                var html = File.ReadAllText(report);
                // The message is HTML-escaped in the report, so <new> appears as &lt;new&gt;.
                Assert.Contains("<b>CAUTION</b> - Widgets &lt;new&gt; are lost.", html);
                // The note for minor version 12 is not past format 13, so it is left out of the
                // report.
                Assert.DoesNotContain("Known already.", html);
                Assert.Contains("<acronym title=\"A.SchDoc\">A.SchDoc</acronym>", html);
                Assert.EndsWith("</html>", html.TrimEnd());
            }
            finally
            {
                // The recursive delete removes the report together with everything else in the
                // folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Built_in_notes_of_a_document_kind_round_trip_through_the_header_text()
        {
            // The notes this build declares for schematic documents, in packed header form.
            var packed = FileVersionInfo.GetImplementedFileVersionInfo(FileVersionDocumentType.SchDoc);
            var notes = FileVersionInfoUtils.Unpack(packed).Split(new[] { FileVersionInfoUtils.ItemSeparator }, StringSplitOptions.None);
            // Unpacking and then splitting at the item separator gives the four built-in notes;
            // the first one is checked in detail.
            Assert.Equal(4, notes.Length);
            var note = new CompatibilityData(notes[0]);
            Assert.Equal(3, note.MinorVersion);
            Assert.Equal(FileVersionDocumentType.Schematic, note.DocumentType);
            // Parsing a note and printing it again gives the same text.
            Assert.Equal(note.ToString(), notes[0]);
            // Without a document type a note is a schematic's; without a version it is refused.
            Assert.Equal(FileVersionDocumentType.SchDoc, new CompatibilityData(notes[0].Replace("DocumentType=0|", "")).DocumentType);
            Assert.Throws<ArgumentException>(() => new CompatibilityData(notes[0].Replace("MinorVersion=3|", "")));
        }

        [Fact]
        public void Parameters_split_at_the_first_equals_sign_and_the_first_name_wins()
        {
            // Traced: "Message=a=b" splits at its first '=' into MESSAGE and "a=b". " message " is
            // trimmed and upper-cased into the same name, so the first value stays. "NoValue" has
            // no '=', and "=x" has no name, so neither adds an entry.
            var values = ParameterUtils.ParseParametersStateString("Message=a=b| message =c|NoValue|=x");
            Assert.Equal("a=b", values["MESSAGE"]);
            Assert.Single(values);
            // Process gives false for MESSAGE, whose stored value a=b is not an integer for the
            // int handler.
            Assert.False(ParameterUtils.Process(values, "Message", (int v) => { }));
        }
    }
}
