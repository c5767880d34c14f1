/*
 * Tests the GeneratePatterns plugin command and its Properties options. One test runs the host
 * process and expects it to fail with exit code 3 when WPF's PresentationFramework cannot be
 * loaded. RoundTrip saves a Properties through a HostClient installed as DXP.GlobalVars.Client,
 * then loads a fresh Properties through the same client, and clears the client afterwards. The
 * round-trip tests show which saved options come back as they were and which are reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Tests.HostTests;
using PatternsGen.Classes;
using Xunit;

namespace Melnotro.Tests.PatternsGenerator
{
    /// <summary>
    /// Part 294: GeneratePatterns opens the generator's options window (WPF), which Mono lacks, so
    /// the command runs up to the window; the options it shows are kept in the host's options store.
    /// </summary>
    public class PatternsGenTests
    {
        [Fact]
        public void GeneratePatterns_runs_up_to_the_options_window()
        {
            // A unique folder for the copied plugin, deleted in the finally block even when an
            // assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "pg-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The plugin is copied into the folder and the host runs the command given as
                // "plugin:command".
                var (code, output) = HostRun.Run(HostRun.CopyPlugin("PatternsGen.dll", dir), "PatternsGen:GeneratePatterns");

                Assert.Equal(3, code);
                Assert.Contains("Host: PatternsGen:GeneratePatterns: failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static Properties RoundTrip(Properties saved)
        {
            // Save and load both go through GlobalVars.Client, so one client with an empty store
            // serves both calls. Its output goes to a discarded StringWriter.
            DXP.GlobalVars.Client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>());
            try
            {
                saved.SaveProperties();
                var loaded = new Properties();
                loaded.LoadPropeties();
                return loaded;
            }
            finally
            {
                // Cleared so later tests do not pick up this client.
                DXP.GlobalVars.Client = null;
            }
        }

        [Fact]
        public void Saved_options_reload_as_generate_with_their_custom_layers()
        {
            // Saved with mmUpdate and every other mode set to custom.
            var loaded = RoundTrip(new Properties
            {
                WorkingMode = Modes.mmUpdate, SelectionMode = Modes.mmCustom, LayerMode = Modes.mmCustom,
                ExpansionMode = Modes.mmCustom, Expansion = 5, MergeGap = 7, IncludeNotMovable = true,
                DielectricLayer = new global::PCB.V7_Layer { ID = 42 },
            });

            // The update mode is not kept: it reloads as mmGenerate.
            Assert.Equal(Modes.mmGenerate, loaded.WorkingMode);
            Assert.Equal((Modes.mmCustom, Modes.mmCustom, Modes.mmCustom), (loaded.SelectionMode, loaded.LayerMode, loaded.ExpansionMode));
            // The custom layer's ID (a uint, hence 42u) and the numeric and flag options survive
            // the round trip.
            Assert.Equal((42u, 5, 7, true), (loaded.DielectricLayer.ID, loaded.Expansion, loaded.MergeGap, loaded.IncludeNotMovable));
        }

        [Fact]
        public void Delete_mode_reloads_and_layers_of_all_layers_mode_are_not_kept()
        {
            // Only the working mode and a layer are set. The layer mode keeps its default.
            var loaded = RoundTrip(new Properties { WorkingMode = Modes.mmDelete, DielectricLayer = new global::PCB.V7_Layer { ID = 42 } });

            // Delete mode survives. The layer and expansion modes come back as mmAll and mmAuto.
            Assert.Equal((Modes.mmDelete, Modes.mmAll, Modes.mmAuto), (loaded.WorkingMode, loaded.LayerMode, loaded.ExpansionMode));
            // Under the all-layers mode the saved layer 42 is dropped, and a fresh Properties'
            // default layer comes back instead.
            Assert.Equal(new Properties().DielectricLayer.ID, loaded.DielectricLayer.ID);
        }
    }
}
