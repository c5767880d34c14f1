/*
 * Exercises the PCB dialogs assembly without opening any window: the entry is created by its type
 * name, and the models behind the fonts, Gerber and print preview dialogs are driven directly. The
 * Gerber test builds a board, its iterator and its embedded boards from stub host objects. It uses
 * real temporary files, deleted in finally, so whether a file exists decides which boards are
 * listed. The reuse topology test instead runs the host process on a temporary board and reads its
 * exit code and output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;
using Melnotro.PCB.Dialogs.FontsSubstitutionDialog.ViewModels;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;
using Melnotro.Tests.GalroZo;
using RT_GerberOutputs;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PcbDialogs
{
    /// <summary>
    /// The PCB editor's dialogs manager entry, which the host creates by name, and what its dialogs
    /// are built from (Mono has no WPF: the windows themselves are followed through the code).
    /// </summary>
    public class DialogsEntryTests
    {
        /// <summary>
        /// Type.GetType returns null when the assembly cannot be resolved, which makes
        /// CreateInstance throw instead of the assert failing.
        /// </summary>
        [Fact]
        public void TheHostCreatesTheEntryByNameAndTheFontsDialogMapsEachUnavailableFont()
        {
            // The dialogs manager's entry, as the host creates it (its dialogs open WPF windows).
            Assert.IsAssignableFrom<IPCB_DialogsManagerEntry>(Activator.CreateInstance(Type.GetType("Melnotro.PCB.Dialogs.Entry, Melnotro.PCB.Dialogs")));

            // Two unavailable fonts and two offered replacements; only the first font is given
            // one.
            var viewModel = new FontsSubstitutionViewModel(new[] { "Stroke A", "Stroke B" }, new[] { "Arial", "Courier" });
            viewModel.Substitutions[0].Replacement = "Arial";
            // Stroke B, left without a replacement, is absent from the result rather than mapped
            // to null or an empty name.
            Assert.Equal(new Dictionary<string, string> { ["Stroke A"] = "Arial" }, viewModel.GetSubstitutionFonts());
        }

        [Fact]
        public void TheGerberDialogTakesTheDocumentsVersionAndListsTheBoardThenItsEmbeddedBoardsOnce()
        {
            // GetTempFileName creates each file empty, so both paths exist on disk.
            var panelFile = Path.GetTempFileName();
            var boardFile = Path.GetTempFileName();
            try
            {
                // Embedded boards answer only their document path.
                IPCB_Primitive Embedded(string path) => HostObject.Of<IPCB_EmbeddedBoard>(new Answers { ["GetState_DocumentPath"] = a => path });
                // boardFile appears twice and the third path never exists; the expected columns
                // below list boardFile once and leave out the missing one.
                var embedded = new List<IPCB_Primitive> { Embedded(boardFile), Embedded(boardFile), Embedded(panelFile + ".missing") };
                int next = 0;
                // FirstPCBObject resets the shared cursor, so each new walk starts over;
                // NextPCBObject answers null past the end, which ends the walk.
                var iterator = HostObject.Of<IPCB_BoardIterator>(new Answers
                {
                    ["FirstPCBObject"] = a => embedded[next = 0],
                    ["NextPCBObject"] = a => ++next < embedded.Count ? embedded[next] : null,
                });
                var board = HostObject.Of<IPCB_Board>(new Answers
                {
                    ["GetState_FileName"] = a => panelFile,
                    ["BoardIterator_Create"] = a => iterator,
                });
                var repository = new GerberSettingsRepository(HostObject.Of<IGerberSettingsInfo>(new Answers
                {
                    ["GetState_GerberVersion"] = a => TGerberVersion.eX2,
                    ["GetState_Board"] = a => board,
                }));

                // Version eX2 yields exactly one settings block, of the X2 kind.
                Assert.IsType<GerberX2Settings>(repository.DialogSettings.SettingsBlocks.Single());
                // The board's own file comes first, then each distinct embedded board that exists.
                Assert.Equal(new[] { panelFile, boardFile }, repository.GetAdditionalColumns().Select(x => x.FileName));
            }
            finally
            {
                // Only these two are deleted; the .missing path was never created.
                File.Delete(panelFile);
                File.Delete(boardFile);
            }
        }
    
        // The editor opens the reuse topology dialog on its open board through the entry it creates by name: a WPF window.
        [Fact]
        public void TheReuseTopologyDialogOnTheOpenBoardStopsAtWpf()
        {
            // A fresh Guid in the N form keeps concurrent runs from sharing a file.
            string board = Path.Combine(Path.GetTempPath(), "reuse-" + Guid.NewGuid().ToString("N") + ".PcbDoc");
            File.WriteAllLines(board, new[] { "net VCC" });
            try
            {
                // The host opens the document, creates the entry from the named assembly and calls
                // ShowReuseTopologyDialog on it.
                var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--document", board, "--create", "Melnotro.PCB.Dialogs.Entry",
                    Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "Melnotro.PCB.Dialogs.dll"), "ShowReuseTopologyDialog");

                // Exit code 3 together with the failure line shows that the call was reached and
                // failed while loading PresentationFramework.
                Assert.Equal(3, code);
                Assert.Contains("Host: Melnotro.PCB.Dialogs.Entry.ShowReuseTopologyDialog failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
            }
            finally
            {
                File.Delete(board);
            }
        }

        // The print preview copies a page with its layers; the copy prints as the page does.
        [Fact]
        public void ACopiedPageKeepsItsKindFontSubstitutionAndDrillLayers()
        {
            var page = new Page { PageType = PageType.Drill, SubstituteFonts = true, Layers = new List<PageLayer> { new PageLayer { IsDrillLayersAvailable = true } } };

            // Clone returns object, hence the cast.
            var copy = (Page)page.Clone();

            // The three values are compared as one tuple, so a failure shows all of them at once.
            Assert.Equal((PageType.Drill, true, true), (copy.PageType, copy.SubstituteFonts, copy.Layers.Single().IsDrillLayersAvailable));
        }
    }
}
