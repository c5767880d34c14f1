/*
 * Builds a small snippet tree on disk and points the static client at a Host.HostClient that
 * writes to a StringWriter. It then drives the local reuse provider made by the factory. The
 * refresh callback records the success flag. The test checks the folder tree, the item names, one
 * model's kind and preview, and the host output after a placement. Dispose resets the static
 * client so later tests start without one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.DesignReuse.Contracts.Enums;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.DesignReuseDataProvider
{
    /// <summary>
    /// The local provider lists the snippets the host's local snippet manager hands it, as a folder
    /// tree, and places one through the host (as the providers' manager makes it: the manager itself
    /// subscribes through WPF's weak events, which Mono lacks).
    /// </summary>
    public class LocalReuseItemsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance keeps runs apart. Dispose deletes it recursively.
        /// </summary>
        private readonly string library = Path.Combine(Path.GetTempPath(), "reuse211-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            Directory.Delete(library, true);
        }

        [Fact]
        public void Local_provider_lists_the_snippet_folders_and_places_a_snippet()
        {
            var power = Directory.CreateDirectory(Path.Combine(library, "Snippets", "Power")).FullName;
            // Amp.SchDoc and Reg.PcbDoc are the snippets. notes.txt must not become an item, and
            // Reg.jpg shares Reg's base name, so it shows up only as that model's preview and
            // never as a third item.
            File.WriteAllText(Path.Combine(library, "Snippets", "Amp.SchDoc"), "sch");
            File.WriteAllText(Path.Combine(library, "Snippets", "notes.txt"), "not a snippet");
            File.WriteAllText(Path.Combine(power, "Reg.PcbDoc"), "pcb");
            File.WriteAllText(Path.Combine(power, "Reg.jpg"), "preview");
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, library, new Dictionary<string, string>());

            var provider = DesignReuse.DataProvider.ReuseItemsDataProviderFactory.CreateLocalProvider();
            bool? loaded = null;
            // The callback has run by the time AsyncRefreshProviderData returns here. A null
            // loaded would fail Assert.True, so the assertion also proves the callback fired.
            provider.AsyncRefreshProviderData(false, (p, isSuccess, error) => loaded = isSuccess);

            Assert.True(loaded);
            Assert.Equal(ConnectionType.Local, provider.ConnectionType);
            var root = Assert.Single(provider.ReuseItemsFolders);
            Assert.Equal("Snippets", root.Name);
            Assert.Equal("Power", Assert.Single(root.SubFolders).Name);
            // Names are sorted because the provider's own item order is not asserted.
            Assert.Equal(new[] { "Amp", "Reg" }, provider.ReuseItems.Select(i => i.Name).OrderBy(n => n));
            var reg = provider.ReuseItems.Single(i => i.Name == "Reg").ModelList.Single();
            Assert.Equal(TReuseModelKind.PCBSnippet, reg.Kind);
            Assert.Equal(Path.Combine(power, "Reg.jpg"), reg.PreviewFullFileName);

            // Only the host's output line is checked after the placement.
            provider.PlaceSnippet(reg.DataFullFileName, null, null, true);
            Assert.Contains("Placed snippet " + reg.DataFullFileName + " as a block", output.ToString());
        }
    }
}
