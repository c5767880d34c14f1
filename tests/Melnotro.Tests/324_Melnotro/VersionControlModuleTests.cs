using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Tests.EdpUI;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using Melnotro.Vcs.Common.Classes;
using Melnotro.VersionControl;
using Melnotro.VersionControl.Commands;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.InversionOfControl;
using Melnotro.VersionControl.Wpf.ViewModels;
using RT_ClientServerInterface;
using RT_LocalHistory;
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
            Host.HostDialogManager.Accept = false;
            WorkspaceField.SetValue(null, null);
            SpecialFoldersField.SetValue(null, null);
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
        private static VersionControlServerModule Module(IDXPProject focusedProject, Func<string, object[], object> workSpace = null)
        {
            var container = Melnotro.VersionControl.Contracts.IoC.Container.Instance;
            container.RegisterInstanceFactoryMethodFor<IClient>(DXP.GlobalVars.Client, Lifetime.Container)
                     .RegisterInstanceFactoryMethodFor<IUIDialogManager>(DXP.GlobalVars.Client.GetClientAPI().GetUIDialogManager(), Lifetime.Container)
                     .RegisterInstanceFactoryMethodFor<IDXPWorkSpace>(HostFake<IDXPWorkSpace>.Of((m, a) => m == "DM_FocusedProject" ? focusedProject : workSpace?.Invoke(m, a)), Lifetime.Container)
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

        // A link's query string gives each of its pairs, quoted or not.
        [Fact]
        public void A_link_query_string_parses_to_each_of_its_pairs()
        {
            var parameters = new ParameterParser(null, null, null, null).ParseUrlParameters("?Revision=12&Comment=\"a b\"");

            Assert.Equal(new Dictionary<string, string> { ["Revision"] = "12", ["Comment"] = "a b" }, parameters);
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

        private static readonly System.Reflection.FieldInfo WorkspaceField = typeof(EDP.GlobalVars).GetField("workspace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        private static readonly System.Reflection.FieldInfo SpecialFoldersField = typeof(Melnotro.Dxp.Classes.SettingsUtils).GetField("fspecialFoldersList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        private static DependencyContainer Container => Melnotro.VersionControl.Contracts.IoC.Container.Instance;

        // The workspace's local history manager (part 167's, which the host's workspace hands out):
        // the versions of the project's documents in the History folder beside the project.
        private static ILocalHistoryManager LocalHistory(string projectFile)
        {
            // The manager expands its repository path by the host's special folders, whose list also
            // asks Windows for the short temp path (kernel32), which Mono lacks: the list holds none.
            var folders = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(SpecialFoldersField.FieldType);
            var variables = folders.GetType().GetField("pathVariables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            variables.SetValue(folders, Activator.CreateInstance(variables.FieldType));
            SpecialFoldersField.SetValue(null, folders);
            var project = HostObject.Of<RT_Workspace.IProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ProjectFileName"] = _ => Path.GetFileName(projectFile),
                ["DM_ProjectFullPath"] = _ => projectFile,
            });
            var document = HostObject.Of<RT_Workspace.IDocument>(new Dictionary<string, Func<object[], object>> { ["DM_Project"] = _ => project });
            WorkspaceField.SetValue(null, HostObject.Of<RT_Workspace.IWorkspace>(new Dictionary<string, Func<object[], object>> { ["DM_GetDocumentFromPath"] = _ => document }));
            return (ILocalHistoryManager)Activator.CreateInstance(Type.GetType("Melnotro.WorkspaceManager.DataModel.LocalHistoryManager, Melnotro.WorkspaceManager.DataModel", true), true);
        }

        // The host's workspace as the extension asks it: its local history manager, and the project
        // of the documents (its version-control project, the files of its backup folder).
        private static Func<string, object[], object> WorkSpace(ILocalHistoryManager history, IVcsProject vcsProject, params string[] backups)
        {
            var project = HostObject.Of<IDXPProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ProjectFullPath"] = _ => vcsProject?.GetLocalProj(),
                ["DM_GetVCSProject"] = _ => vcsProject,
                ["DM_DocumentBackups"] = _ => HostObject.Of<IDocumentBackups>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetBackupCount"] = _ => backups.Length,
                    ["GetBackup"] = a => backups[(int)a[0]],
                }),
            });
            vcsProject?.SetProject(project);
            var document = HostObject.Of<IDXPDocument>(new Dictionary<string, Func<object[], object>> { ["DM_Project"] = _ => project });
            return (m, a) => m == "DM_LocalHistoryManager" ? history : m == "DM_GetDocumentFromPath" ? document : null;
        }

        // The label dialog, as the user fills it in.
        private static void LabelGiven(string label) =>
            Container.RegisterInstance(HostFake<IQueryLabelDialog>.Of((m, a) => m == "ShowUserDialog" ? (bool?)true : m == "get_NewLabel" ? label : null));

        // The storage manager's local history of a board, its view model as the container builds it:
        // the file's versions and, when asked, its auto-backups (not another document's); a version
        // labelled as the user names it, another deleted; a revert the user declines leaves the file,
        // one accepted writes the version back (the file kept as a version first).
        [Fact]
        public void The_local_history_lists_labels_deletes_and_reverts_the_versions_of_a_file()
        {
            string projectFile = Path.Combine(dir, "Board.PrjPcb"), board = Path.Combine(dir, "Board.PcbDoc");
            string backup = Path.Combine(dir, "Backup", "Board.~(7).PcbDoc"), other = Path.Combine(dir, "Backup", "Other.~(7).SchDoc");
            Directory.CreateDirectory(Path.GetDirectoryName(backup));
            File.WriteAllText(backup, "autosaved");
            File.WriteAllText(other, "other");
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var history = LocalHistory(projectFile);
            foreach (var text in new[] { "first", "second" })
            {
                File.WriteAllText(board, text);
                history.Add(board, string.Empty);
            }
            File.WriteAllText(board, "current");
            Module(null, WorkSpace(history, null, backup, other));
            var view = Container.Resolve<LocalHistoryViewModel>();

            view.Refresh(board);
            Assert.Equal(new[] { "1", "2" }, view.HistoryItems.Select(i => i.Version));
            view.ShowAutobackups = true;
            view.Refresh(board);
            Assert.Equal(new[] { ("1", false), ("2", false), ("7", true) }, view.HistoryItems.Select(i => (i.Version, i.IsAutobackup)));

            LabelGiven("Release");
            view.SelectedHistoryItems.Add(view.HistoryItems[0]);
            view.LabelVersionCommand.Execute(null);
            view.SelectedHistoryItems.Add(view.HistoryItems[1]);
            view.DeleteVersionCommand.Execute(null);
            Assert.Equal(new[] { ("1", "Release"), ("7", "") }, view.HistoryItems.Select(i => (i.Version, i.Label)));

            view.SelectedHistoryItems.Add(view.HistoryItems[0]);
            view.LocalRevertCommand.Execute(null);
            Assert.Equal("current", File.ReadAllText(board));
            Host.HostDialogManager.Accept = true;
            view.SelectedHistoryItems.Add(view.HistoryItems[0]);
            view.LocalRevertCommand.Execute(null);
            Assert.Equal("first", File.ReadAllText(board));
            Assert.Equal(new[] { ("1", "Release"), ("2", "Reverted to 1") }, view.HistoryItems.Where(i => !i.IsAutobackup).Select(i => (i.Version, i.Label)));
        }

        // The storage manager's purge: the versions its data selects go, never the latest ones to keep
        // nor labelled ones unless they are included; a purge that finds none reports so.
        [Fact]
        public void A_purge_keeps_the_latest_versions_and_the_labelled_ones_unless_they_are_included()
        {
            string projectFile = Path.Combine(dir, "Board.PrjPcb"), board = Path.Combine(dir, "Board.PcbDoc");
            Directory.CreateDirectory(dir);
            File.WriteAllText(board, "board");
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var history = LocalHistory(projectFile);
            foreach (var label in new[] { "Kept", "", "", "", "" })
                history.Add(board, label);
            // Versions 1 to 4 are ten days old, version 5 is today's.
            foreach (var file in Directory.GetFiles(Path.Combine(dir, "History")).Where(f => !f.Contains("~(5)")))
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-10));
            Module(null, WorkSpace(history, null));
            var service = Container.Resolve<ILocalHistoryService>();
            string[] Versions() => service.GetHistory(board, false).Select(i => i.Version).ToArray();

            Assert.False(service.TryPurgeHistory(new[] { board }, new PurgeHistoryData { PurgeType = PurgeType.ByDate, Date = DateTime.Today.AddDays(-20) }));
            Assert.True(service.TryPurgeHistory(new[] { board }, new PurgeHistoryData { PurgeType = PurgeType.ByDays, NumberOfDays = 3, KeepNumberOfVersions = 2 }));
            Assert.Equal(new[] { "1", "4", "5" }, Versions());
            Assert.True(service.TryPurgeHistory(new[] { board }, new PurgeHistoryData { PurgeType = PurgeType.All, IncludeLabeledVersions = true }));
            Assert.Empty(Versions());
        }

        // The storage manager's time line of a sheet of a Git working copy: its commit, read through
        // the Git provider (the working copy stands at it), and its local version, in time order;
        // read again, the rows stay; the local version labelled, the commit's copy opened.
        [Fact]
        public void The_time_line_joins_the_commits_of_a_file_with_its_local_versions()
        {
            string work = Path.Combine(dir, "work"), projectFile = Path.Combine(work, "Board.PrjPcb"), sheet = Path.Combine(work, "Sheet.SchDoc");
            LibGit2Sharp.Repository.Init(work);
            File.WriteAllText(projectFile, "[Document1]\n");
            File.WriteAllText(sheet, "committed");
            var output = new StringWriter();
            var vcsProject = Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.CreateGitProject(work, projectFile, output);
            Assert.Equal(0, vcsProject.Commit(new[] { sheet, projectFile }.ToVcsFileNames(), "First sheet"));
            var history = LocalHistory(projectFile);
            File.WriteAllText(sheet, "saved");
            history.Add(sheet, string.Empty);
            Module(null, WorkSpace(history, vcsProject));
            var service = Container.Resolve<ICombinedHistoryService>();
            var rows = new ObservableCollection<ICombinedHistoryItemWrapper<HistoryItemBase>>();
            // Mono's dispatcher lacks BeginInvoke(Delegate): the notice after the first reading of the
            // revisions fails there; they are cached before it.
            try { service.FillHistory(sheet, rows, false); } catch (NotImplementedException) { }

            service.FillHistory(sheet, rows, false);
            Assert.Equal(new[] { (HistoryType.HistoryFile, "First sheet", true), (HistoryType.Revision, null, false) },
                rows.Select(r => (r.HistoryType, r.HistoryItem.Comment, r.IsCheckOut)));
            var commit = rows[0];
            LabelGiven("Release");
            Assert.True(service.TryLabelVersion(rows[1]));
            service.FillHistory(sheet, rows, false);
            Assert.Same(commit, rows[0]);
            Assert.Equal("Release", ((LocalHistoryItem)rows[1].HistoryItem).Label);

            service.OpenVersion(sheet, commit);
            var opened = output.ToString().Split('\n').Single(l => l.StartsWith("Host: opened")).Split(' ').Last().Trim();
            Assert.Equal("committed", File.ReadAllText(opened));
        }

        // The design repositories page's data: the registered repositories exported to its file and
        // imported back into the Git provider, which keeps them in its options.
        [Fact]
        public void The_design_repositories_page_exports_and_imports_the_registered_repositories()
        {
            string origin = Path.Combine(dir, "origin"), projectFile = Path.Combine(origin, "Board.PrjPcb");
            LibGit2Sharp.Repository.Init(origin);
            File.WriteAllText(projectFile, "[Document1]\n");
            Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.CreateGitProject(origin, projectFile);
            var commands = (IVcsBasedProjectCommands)Module(null);
            var git = Melnotro.Vcs.Git.Contracts.IoC.Container.Resolve<Melnotro.Vcs.Git.Contracts.Interfaces.IGitProvider>();
            Container.RegisterInstance<IProviderLoader>(new SystemFolderLoader(git), Lifetime.Container);
            Assert.True(commands.AddVCSRepository("Boards", new Uri(origin).AbsoluteUri, "{B0A4D5}", dir, TProviderType.ptGIT, TCreateKind.ckOpen, TRepositoryType.eREPO_Internal));
            // The host stand-in names no export folder (its options are kept in memory, whatever the file).
            var host = DXP.GlobalVars.Client;
            Container.RegisterInstance(HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = _ => HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["SpecialFolder_ExportPreferences"] = _ => dir }),
                ["GetOptionsManager"] = _ => host.GetOptionsManager(),
            }), Lifetime.Container);
            var page = Container.Resolve<IDesignRepositoriesOptionsFormDataManager>();
            var files = new DXP.ADStrings();

            page.SaveSettingsToFiles(files);
            git.ClearRegisteredDesignVaults();
            File.WriteAllText(files.GetItem(0), string.Empty);
            page.LoadSettingsFromFiles(files, string.Empty);

            Assert.Equal(1, git.RegisteredDesignVaultCount());
            Assert.Equal(("Boards", "{B0A4D5}"), (git.GetRegisteredDesignVault(0).GetName(), git.GetRegisteredDesignVault(0).GetManagedRepositoryGUID()));
        }
    }
}
