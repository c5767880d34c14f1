using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.Tests.EdpUI;
using Melnotro.Tests.HostTests;
using Melnotro.Vcs.Common.Classes;
using Melnotro.VersionControl;
using Melnotro.VersionControl.Commands;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.InversionOfControl;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using Xunit;

namespace Melnotro.Tests.VersionControlModule
{
    /// <summary>
    /// The version-control plug-in (module VersionControl): started by the host stand-in, and its
    /// VersionControl command run as its container joins it (parameter parser, command service, the
    /// domain services' command handlers).
    /// </summary>
    public class VersionControlModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vcsmod-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in: its bootstrapper registers the extension's WPF
        // views and view models, which Mono cannot load.
        [Fact]
        public void Plugin_builds_its_container_up_to_the_wpf_views()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.VersionControl.dll", dir);

            var (code, output) = HostRun.Run(plugin);

            Assert.True(code == 1, output);
            Assert.Contains("could not be loaded", output);
            Assert.Contains("PresentationFramework", output);
        }

        private static (VersionControlServerModule Module, List<string> Calls) Module(bool vcsEnabled)
        {
            var calls = new List<string>();
            var vcsProject = HostFake<IVcsProject>.Of((m, a) => null);
            var project = HostFake<IDXPProject>.Of((m, a) => m == "DM_GetVCSProject" ? vcsProject : (object)@"C:\Work\Board.PrjPcb");
            var workspace = HostFake<IDXPWorkSpace>.Of((m, a) => m == "DM_FocusedProject" ? project : null);
            var preferences = HostFake<IVcsPreferences>.Of((m, a) => m == "IsVcsEnabled" ? (object)vcsEnabled : null);
            var names = HostFake<IVcsFileNamesFactory>.Of((m, a) =>
            {
                var list = new VcsFileNames();
                list.Add((string)a[0]);
                return list;
            });
            var handler = HostFake<IVcsDocumentCommandHandler>.Of((m, a) =>
            {
                calls.Add($"{m} {(ReferenceEquals(a[0], vcsProject) ? "project" : "?")} {((IVcsFileNames)a[1]).GetItems(0)}");
                return null;
            });
            var container = new DependencyContainer();
            container.RegisterInstance(container)
                     .RegisterInstance(workspace)
                     .RegisterInstance(preferences)
                     .RegisterInstance(names)
                     .RegisterInstance(handler)
                     .Register<IParameterParser, ParameterParser>()
                     .Register<IVcsCommandService, VcsCommandService>(Lifetime.Container);
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) => null);
            return (new VersionControlServerModule(DXP.GlobalVars.Client, container), calls);
        }

        private static void Run(VersionControlServerModule module, string parameters)
        {
            var text = parameters;
            ((DXP.CommandLauncher)module.GetCommandLauncher()).LaunchCommand(CommandsDefinitions.VersionControl, ref text, null);
        }

        // Action=CheckIn on the focused project checks in the project's file through the
        // document command handler; an unknown action, or version control switched off, runs nothing.
        [Fact]
        public void Check_in_of_the_focused_project_reaches_the_document_handler()
        {
            var (module, calls) = Module(vcsEnabled: true);

            Run(module, "ObjectKind=FocusedProject|Action=checkin");
            Run(module, "ObjectKind=FocusedProject|Action=NoSuchAction");

            Assert.Equal(new[] { @"CheckIn project C:\Work\Board.PrjPcb" }, calls);

            (module, calls) = Module(vcsEnabled: false);
            Run(module, "ObjectKind=FocusedProject|Action=CheckIn");
            Assert.Empty(calls);
        }
    }
}
