/*
 * Adds two recording sinks to the shared UILogger.Logger and checks that one CommandError reaches
 * both in the same text, with empty parts left out. It also saves a window rectangle under a fresh
 * HKEY_CURRENT_USER key and reads it back through WindowPlacementStore.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.Controllers;
using Melnotro.Controls.Wpf.Reporting;
using Microsoft.Win32;
using Xunit;
using Rect = Melnotro.Controls.Wpf.WindowPlacement.Rect;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>The UI log's fan-out to its sinks, and the window placement store's registry round trip.</summary>
    public class ReportingAndPlacementTests
    {
        /// <summary>
        /// Keeps only error messages. Debug and Info are ignored.
        /// </summary>
        private class Sink : ILogger
        {
            public readonly List<string> Errors = new List<string>();
            public void Debug(string message) { }
            public void Info(string message) { }
            public void Error(string message) => Errors.Add(message);
        }

        [Fact]
        public void CommandError_ReachesEverySink_AndLeavesOutEmptyParts()
        {
            var first = new Sink();
            var second = new Sink();
            UILogger.Logger.Add(first);
            UILogger.Logger.Add(second);

            // Once the two sinks have been added, the logger reports itself enabled.
            Assert.True(UILogger.Logger.IsEnabled);
            // The third argument is empty, and the expected text has no section for it: only the
            // name, the parameters and the details appear.
            UILogger.Logger.CommandError("Export", @"C:\a.xlsx", "", "IOException");

            Assert.Equal(new[] { @"Command Export failed; parameters: C:\a.xlsx; details: IOException" }, first.Errors);
            Assert.Equal(first.Errors, second.Errors);
        }

        [Fact]
        public void PlacementStore_ReadsBackWhatItSaved_AndNothingForAnUnsavedKey()
        {
            // A fresh GUID subkey per run, so no earlier save can answer the first Load.
            var key = @"Software\Melnotro.Tests\" + Guid.NewGuid().ToString("N");
            var store = new WindowPlacementStore();
            try
            {
                // A key that was never saved loads as null rather than as a default rectangle.
                Assert.Null(store.Load(key));
                // Rect takes left, top, right and bottom, which is the order read back below.
                store.Save(key, new Rect(10, 20, 410, 320));

                var loaded = store.Load(key);
                Assert.Equal((10, 20, 410, 320), (loaded.Value.Left, loaded.Value.Top, loaded.Value.Right, loaded.Value.Bottom));
            }
            finally
            {
                // Passing false means a missing key does not throw. The finally block removes the
                // key even when an assertion fails.
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }
    }
}
