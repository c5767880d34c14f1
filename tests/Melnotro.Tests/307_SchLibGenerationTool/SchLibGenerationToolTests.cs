extern alias schlibgen;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using schlibgen::SchLibGenerationTool.Common.Raters;
using schlibgen::SchLibGenerationTool.Common.SchLib;
using schlibgen::SchLibGenerationTool.Controls.Grids;
using schlibgen::SchLibGenerationTool.Model;
using Xunit;

namespace Melnotro.Tests.SchLibGenerationTool
{
    /// <summary>
    /// The symbol wizard (ShowSymbolWizard): run for a target file up to its window, and the rules
    /// its pin grid and layouts rest on.
    /// </summary>
    public class SchLibGenerationToolTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "symwiz-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in loads the add-in and runs the wizard for a target file up to its
        // window, whose WPF Mono cannot load.
        [Fact]
        public void ShowSymbolWizard_for_a_target_file_runs_up_to_its_window()
        {
            string plugin = HostRun.CopyPlugin("SchLibGenerationTool.dll", dir);

            var (code, output) = HostRun.Run(plugin, "SchLibGenerationTool:ShowSymbolWizard=TargetFileName=" + Path.Combine(dir, "U1.SchLib") + "|PinCount=8");

            Assert.True(code == 3, output);
            Assert.Contains("as module SchLibGenerationTool", output);
            Assert.Contains("SchLibGenerationTool:ShowSymbolWizard: failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }

        [Fact]
        public void Pins_laid_out_by_package_style_go_to_their_sides()
        {
            var quad = PinRaterFactory.Create(PinLayoutStyles.QuadSide, 10);
            Assert.Equal(
                "Left Left Left Bottom Bottom Bottom Right Right Top Top",
                string.Join(" ", Enumerable.Range(1, 10).Select(quad.GetPinSide)));

            var dualInLine = PinRaterFactory.Create(PinLayoutStyles.DualInLine, 9);
            Assert.Equal("Left Right", string.Join(" ", new[] { 5, 6 }.Select(dualInLine.GetPinSide)));
        }

        [Fact]
        public void Pins_sorted_by_designator_put_numbers_first_then_names_in_natural_order()
        {
            var sorting = new PinSortingProvider();
            sorting.SetSortConfig(new List<SortInfo> { new SortInfo(nameof(Pin.Designator)) }, null);
            var pins = new[] { "A10", "10", "A2", "2" }.Select(d => new Pin { Designator = d }).ToList();

            pins.Sort(sorting.Compare);

            Assert.Equal(new[] { "2", "10", "A2", "A10" }, pins.Select(p => p.Designator));
        }

        // After the wizard breaks off its previews, a preview asked for still ends, unbuilt.
        [Fact]
        public void A_preview_asked_for_after_Break_ends_as_not_built()
        {
            var manager = new PreviewComponentManager();
            manager.Break();

            var preview = manager.CreatePreviewComponentAsync(new PinsInfo(), Path.Combine(dir, "P.SchLib"), "P", 0);

            Assert.True(preview.Wait(5000));
            Assert.False(preview.Result);
        }
    }
}
