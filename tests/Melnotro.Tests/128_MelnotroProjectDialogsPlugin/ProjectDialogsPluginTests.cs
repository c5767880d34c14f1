using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsPlugin
{
    /// <summary>
    /// Part 128 as the plug-ins reach it on the host stand-in: the project dialogs' factory made by
    /// name from Melnotro.ProjectDialogs.Plugin.dll in the host's system folder
    /// (DXP.GlobalVars.ProjectDialogsFactory). A dialog builds its container from 129's WPF
    /// registrations first, which Mono cannot load: the run stops there.
    /// </summary>
    public class ProjectDialogsPluginTests : IDisposable
    {
        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void The_factory_comes_from_the_system_folder_and_a_dialog_stops_at_its_WPF_container()
        {
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());

            var factory = DXP.GlobalVars.ProjectDialogsFactory;

            Assert.Equal("Melnotro.ProjectDialogs.Plugin.Factory", factory.GetType().FullName);
            var dialog = factory.CreateServerConnectionDialog();
            var stop = Assert.IsType<TypeLoadException>(Record.Exception(() => dialog.Run()));
            Assert.Contains("MainDialogService", stop.Message);
            Assert.Contains("PresentationFramework", stop.Message);
        }
    }
}
