/*
 * Compiles model and subcircuit library files from disk into DocumentAdvSimModel and
 * DocumentAdvSimSubckt parts. The tests check that '*' comment lines mentioning .MODEL or .SUBCKT
 * neither add a part nor hide one. The constructor installs a global client that answers only
 * GetClientAPI, and Dispose clears it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.DataModel;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// A simulation model or subcircuit library compiled into its document's parts by the
    /// library reader; the host's client has no document open, so the file is read from disk.
    /// </summary>
    public class ReaderAdvSimLibTests : IDisposable
    {
        public ReaderAdvSimLibTests()
        {
            var none = new Dictionary<string, Func<object[], object>>();
            // The API object is also given the IClientAPI_AgileInterface type.
            var api = HostObject.Of<IClientAPI_Interface>(none, typeof(IClientAPI_AgileInterface));
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => api });
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
        }

        /// <summary>
        /// Lists part designators in document order, so the assertions also fix the order of the
        /// parts.
        /// </summary>
        private static IEnumerable<string> Parts(SourceDocument document) =>
            Enumerable.Range(0, document.Parts.Count).Select(i => ((Part)document.Parts[i]).LogicalDesignator);

        /// <summary>
        /// Writes the lines to a uniquely named temp file with the given extension and returns its
        /// path.
        /// </summary>
        private static string LibraryFile(string extension, params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "advsim167-" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void A_comment_naming_the_model_keyword_adds_no_part()
        {
            // The leading comment contains ".MODEL" in mid-line. Only the real statement gives a
            // part, which is named by its model name D1N4148.
            var document = new DocumentAdvSimModel(null, LibraryFile(".mdl",
                "* diode models, each line a .MODEL statement",
                ".MODEL D1N4148 D(IS=2.52n RS=0.568)"));
            document.Compile();

            Assert.Equal(new[] { "D1N4148" }, Parts(document));
        }

        [Fact]
        public void Comments_naming_the_subcircuit_keyword_add_or_skip_no_subcircuit()
        {
            // Comments before and inside AMP mention .SUBCKT. The parts are named from each real
            // .SUBCKT line, so the result is exactly AMP and then BUF, with nothing split or
            // skipped.
            var document = new DocumentAdvSimSubckt(null, LibraryFile(".ckt",
                "* amplifier .SUBCKT definitions",
                ".SUBCKT AMP IN OUT",
                "* no nested .SUBCKT here",
                "R1 IN OUT 1k",
                ".ENDS AMP",
                ".SUBCKT BUF A Y",
                "R1 A Y 1",
                ".ENDS BUF"));
            document.Compile();

            Assert.Equal(new[] { "AMP", "BUF" }, Parts(document));
        }
    }
}
