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
    }
}
