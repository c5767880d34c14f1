using System;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SCHDialogs
{
    /// <summary>
    /// The schematic editor's dialogs manager as the host makes it, by name. Its print preview is
    /// WPF (over 238's repository, whose members name WPF's window), which Mono cannot load.
    /// </summary>
    public class DialogsEntryTests
    {
        [Fact]
        public void The_host_creates_the_entry_by_name_as_its_schematic_dialogs_manager()
        {
            var entry = Activator.CreateInstance(Type.GetType("Melnotro.SCH.Dialogs.Entry, Melnotro.SCH.Dialogs", true));
            Assert.IsAssignableFrom<ISch_DialogManagerEntry>(entry);
            Assert.IsAssignableFrom<ISch_DialogManager>(entry);
        }
    
        // The host's call: the print preview of the entry it created by name stops at the common repository's WPF members.
        [Fact]
        public void The_print_preview_stops_at_WPF()
        {
            var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--create", "Melnotro.SCH.Dialogs.Entry", System.IO.Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "Melnotro.SCH.Dialogs.dll"), "ShowPrintPreviewDialog");

            Assert.Equal(3, code);
            Assert.Contains("Host: Melnotro.SCH.Dialogs.Entry.ShowPrintPreviewDialog failed: TypeLoadException", output);
        }
    }
}
