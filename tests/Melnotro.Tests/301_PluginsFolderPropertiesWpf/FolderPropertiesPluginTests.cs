using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Melnotro.Tests.GalroZo;
using Plugins.FolderProperties.Wpf;
using Rt_EDMS;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using Xunit;

namespace Melnotro.Tests.FolderPropertiesWpf
{
    /// <summary>
    /// The folder properties plug-in (part 301) as the explorer gets it, through MEF: the folder the
    /// explorer hands over is the one it reads back. Its dialog (Show) is WPF, which Mono cannot run.
    /// </summary>
    public class FolderPropertiesPluginTests
    {
        private static IULB_Folder Folder(string guid) => HostObject.Of<IULB_Folder>(new Dictionary<string, Func<object[], object>>
        {
            ["GetGUID"] = _ => guid,
        });

        [Fact]
        public void The_plugin_exported_to_the_explorer_gives_back_the_folder_of_its_last_initialize()
        {
            using (var container = new CompositionContainer(new TypeCatalog(typeof(FolderPropertiesPlugin))))
            {
                var plugin = container.GetExportedValues<IPluginFolderProperties>().Single();
                var added = Folder("NEW");
                var edited = Folder("OLD");

                plugin.Initialize(new VaultPropertiesEventArgs { Folder = added, Caption = "Add", Mode = FolderPropertyMode.Add });
                Assert.Same(added, plugin.CurrentFolder);

                plugin.Initialize(new VaultPropertiesEventArgs { Folder = edited, Caption = "Edit", Mode = FolderPropertyMode.Edit });
                Assert.Same(edited, plugin.CurrentFolder);
                Assert.Equal("OLD", plugin.CurrentFolder.GetGUID());
            }
        }
    }
}
