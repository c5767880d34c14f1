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
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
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
            Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir))
            {
                foreach (var file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(dir, true);
            }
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

        // The module with the services its bootstrapper registers, but for the WPF views Mono cannot
        // load: the host stand-in's client, its focused project kept in the Git working copy.
        private static VersionControlServerModule Module(IDXPProject focusedProject)
        {
            var container = Melnotro.VersionControl.Contracts.IoC.Container.Instance;
            container.RegisterInstanceFactoryMethodFor<IClient>(DXP.GlobalVars.Client, Lifetime.Container)
                     .RegisterInstanceFactoryMethodFor<IUIDialogManager>(DXP.GlobalVars.Client.GetClientAPI().GetUIDialogManager(), Lifetime.Container)
                     .RegisterInstanceFactoryMethodFor<IDXPWorkSpace>(HostFake<IDXPWorkSpace>.Of((m, a) => m == "DM_FocusedProject" ? focusedProject : null), Lifetime.Container)
                     .Register<IVersionControlServerModule, VersionControlServerModule>(Lifetime.Container)
                     .Register<IParameterParser, ParameterParser>()
                     .Register<IVcsCommandService, VcsCommandService>(Lifetime.Container)
                     .RegisterInstance(container, Lifetime.Container);
            Melnotro.VersionControl.Contracts.Bootstrapper.Initialize(container);
            Melnotro.VersionControl.DomainServices.Bootstrapper.Initialize(container);
            var module = (VersionControlServerModule)container.Resolve<IVersionControlServerModule>();
            container.RegisterInstance<IVcsManager>(module, Lifetime.Container)
                     .RegisterInstance<IServerSecurity>(module, Lifetime.Container);
            return module;
        }

        private static void Run(VersionControlServerModule module, string parameters)
        {
            var text = parameters;
            ((DXP.CommandLauncher)module.GetCommandLauncher()).LaunchCommand(CommandsDefinitions.VersionControl, ref text, null);
        }

        // Action=RefreshProject, which the workspace and the project dialogs send after they change
        // the focused project, reaches the project command handler: the statuses cached under the
        // project's folder are dropped, to be asked of the provider again. (The status is asked in
        // the background: Mono's dispatcher fails the change notice that follows a synchronous one.)
        [Fact]
        public void Refreshing_the_focused_project_drops_its_cached_statuses()
        {
            string work = Path.Combine(dir, "work"), projectFile = Path.Combine(work, "Board.PrjPcb");
            LibGit2Sharp.Repository.Init(work);
            File.WriteAllText(projectFile, "[Document1]\n");
            var vcsProject = Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.CreateGitProject(work, projectFile);
            var module = Module(HostFake<IDXPProject>.Of((m, a) => m == "DM_GetVCSProject" ? vcsProject : m == "DM_ProjectFullPath" ? projectFile : null));
            var statuses = Melnotro.VersionControl.Contracts.IoC.Container.Resolve<Melnotro.VersionControl.Contracts.Interfaces.Background.IVcsBackgroundService>();
            statuses.BackgroundGetStatus(vcsProject, projectFile);
            var deadline = DateTime.Now.AddSeconds(20);
            while (statuses.GetCachedStatus(projectFile).Value.ContainsValue(TVCSStatus.VCSSTATUS_NOSTATUS) && DateTime.Now < deadline)
                System.Threading.Thread.Sleep(50);
            Assert.True(statuses.GetCachedStatus(projectFile).Value.ContainsValue(TVCSStatus.VCSStatus_NotControlled));

            Run(module, "ObjectKind=FocusedProject|Action=RefreshProject");

            Assert.False(statuses.GetCachedStatus(projectFile).Value.Allocated);
        }

        // The parser reads the command as "cmd" + Action: RefreshProject is the project refresh,
        // with the connection test and the fetch as the parameters ask.
        [Fact]
        public void Action_RefreshProject_parses_to_the_project_refresh_on_the_focused_project()
        {
            string projectFile = Path.Combine(dir, "Board.PrjPcb");
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            Module(HostFake<IDXPProject>.Of((m, a) => m == "DM_ProjectFullPath" ? projectFile : null));
            var parser = Melnotro.VersionControl.Contracts.IoC.Container.Resolve<IParameterParser>();

            var data = parser.GetVcsCommandData("ObjectKind=FocusedProject|Action=RefreshProject|TestConnection=True|ExecuteFetch=True");

            Assert.Equal(TVcsCommand.cmdRefreshProject, data.Command);
            Assert.True(data.TestConnection && data.ExecuteFetch);
            Assert.Equal(projectFile, data.FileNames.GetItems(0));
            Assert.False(parser.GetVcsCommandData("ObjectKind=FocusedProject|Action=RefreshProject").TestConnection);
        }

        // The project dialogs (130) and the workspace ask the module as the host's project commands: a
        // Git repository registered with its GUID is found by it, and checked out into a folder
        // without dialogs (the Git provider, as the provider loader finds it in the system folder).
        [Fact]
        public void A_registered_repository_is_found_by_its_guid_and_checked_out_without_dialogs()
        {
            string origin = Path.Combine(dir, "origin"), copy = Path.Combine(dir, "copy"), projectFile = Path.Combine(origin, "Board.PrjPcb");
            LibGit2Sharp.Repository.Init(origin);
            File.WriteAllText(projectFile, "[Document1]\n");
            using (var repository = new LibGit2Sharp.Repository(origin))
            {
                LibGit2Sharp.Commands.Stage(repository, projectFile);
                var designer = new LibGit2Sharp.Signature("Designer", "designer@example.com", DateTimeOffset.Now);
                repository.Commit("First board", designer, designer, new LibGit2Sharp.CommitOptions());
            }
            Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.CreateGitProject(origin, projectFile);
            // The clone's progress window is WPF's, which Mono lacks: the provider shows it on a
            // window-less dialog.
            var gitContainer = Melnotro.Vcs.Git.Contracts.IoC.Container;
            gitContainer.RegisterInstanceFactoryMethodFor(HostFake<Melnotro.Vcs.Git.Contracts.Interfaces.IUIFactory>.Of((m, a) => m == "CreateBackgroundProgressDialog" ? new NoWindowProgress() : null), Melnotro.Vcs.Git.InversionOfControl.Lifetime.Singleton);
            Melnotro.Vcs.Git.Bootstrapper.Initialize(gitContainer);
            var commands = (IVcsBasedProjectCommands)Module(null);
            var git = gitContainer.Resolve<Melnotro.Vcs.Git.Contracts.Interfaces.IGitProvider>();
            Melnotro.VersionControl.Contracts.IoC.Container.Instance.RegisterInstance<IProviderLoader>(new SystemFolderLoader(git), Lifetime.Container);

            Assert.True(commands.AddVCSRepository("Boards", new Uri(origin).AbsoluteUri, "{B0A4D5}", dir, TProviderType.ptGIT, TCreateKind.ckOpen, TRepositoryType.eREPO_Internal));
            var vault = commands.GetDesignVaultByGUID("{b0a4d5}");
            Assert.Equal("Boards", vault.GetName());
            Assert.Null(commands.GetDesignVaultByGUID("{OTHER}"));
            Assert.True(commands.TryCheckoutProjectNoUI(vault, string.Empty, string.Empty, copy, string.Empty, string.Empty, -1));

            Assert.Equal("[Document1]\n", File.ReadAllText(Path.Combine(copy, "Board.PrjPcb")));
        }

        private sealed class NoWindowProgress : Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs.IProgressDialog
        {
            public Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels.IProgressMonitorViewModel ViewModel { get; } = new Melnotro.Vcs.Git.UI.ViewModels.ProgressMonitorViewModel();
            public string Title { get; set; }
            public void Show() { }
            public void Close() { }
            public void Dispose() { }
        }

        private sealed class SystemFolderLoader : IProviderLoader
        {
            private readonly IVcsProvider provider;

            public SystemFolderLoader(IVcsProvider provider) => this.provider = provider;

            public List<NativeProvider> LoadProvidersFromFolder(string folderPath, bool checkExisting) =>
                new List<NativeProvider> { new NativeProvider(new Melnotro.VersionControl.DomainServices.ProviderDefinitions().GetProviderByType(TProviderType.ptGIT), provider) };
        }

        // Action=Add2Server on the focused project adds the project's file to the Git working copy's
        // index (module -> parser -> command service -> the domain services' document handler -> the
        // Git provider). Action=CheckIn takes the user's comment, but Git checks in only by commit,
        // and the commit stops at the licence check: the host stand-in licenses no editor.
        [Fact]
        public void Adding_the_focused_project_stages_its_file_and_its_commit_is_refused_by_the_licence()
        {
            string work = Path.Combine(dir, "work"), projectFile = Path.Combine(work, "Board.PrjPcb");
            LibGit2Sharp.Repository.Init(work);
            File.WriteAllText(projectFile, "[Document1]\n");
            var output = new StringWriter();
            var vcsProject = Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.CreateGitProject(work, projectFile, output);
            var project = HostFake<IDXPProject>.Of((m, a) => m == "DM_GetVCSProject" ? vcsProject : m == "DM_ProjectFullPath" ? projectFile : null);
            var module = Module(project);
            var comments = new List<string>();
            Melnotro.VersionControl.Contracts.IoC.Container.Instance.RegisterInstance(HostFake<IEditCommentDialog>.Of((m, a) =>
            {
                comments.Add(m);
                return m == "ShowUserDialog" ? (bool?)true : m == "get_Comment" ? "First board" : null;
            }));

            Run(module, "ObjectKind=FocusedProject|Action=Add2Server");
            Run(module, "ObjectKind=FocusedProject|Action=CheckIn");
            Melnotro.VersionControl.Contracts.IoC.Container.Resolve<IVcsCommandService>().ExecuteVcsCommand(new VcsCommandData
            {
                Command = TVcsCommand.vcsCommit,
                VcsProject = vcsProject,
                FileNames = new[] { projectFile }.ToVcsFileNames(),
            });

            using (var repository = new LibGit2Sharp.Repository(work))
            {
                Assert.Equal(LibGit2Sharp.FileStatus.NewInIndex, repository.RetrieveStatus(projectFile));
                Assert.Null(repository.Head.Tip);
            }
            Assert.Contains("ShowUserDialog", comments);
            Assert.Contains("Your current license does not support this operation", output.ToString());
        }
    }
}
