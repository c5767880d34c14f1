/*
 * Runs the version-control domain services, as their bootstrapper registers them, against real Git
 * working copies that LibGit2Sharp creates under a temporary folder of this test instance. Other
 * tests check provider definitions, preferences, path caches, status text and comment history. The
 * tests share static state: DXP.GlobalVars.Client, the private static server manager of EDP.Utils,
 * set by reflection, and the Git provider's IoC container. CreateGitProject installs these before
 * the domain container is built from the client, and Dispose resets the client and server manager
 * and deletes the folder. Each test gets a fresh instance with its own folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LibGit2Sharp;
using Melnotro.Tests.EdpUI;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.UI;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Cache;
using Melnotro.VersionControl.Contracts.Models.History;
using Melnotro.VersionControl.DomainServices;
using Melnotro.VersionControl.DomainServices.Cache;
using Melnotro.VersionControl.DomainServices.Helpers;
using Melnotro.VersionControl.InversionOfControl;
using RT_ClientServerInterface;
using Rt_EDMS;
using RT_VcsInterfaces;
using Xunit;
using GitContainer = Melnotro.Vcs.Git.InversionOfControl;

namespace Melnotro.Tests.VersionControlDomainServices
{
    /// <summary>
    /// The version-control extension's domain services as its bootstrapper registers them, on the
    /// host stand-in's client: the status of a file of a real Git working copy (the Git provider's
    /// project) read through the background service and shown as text; the rules the services rest on.
    /// </summary>
    public class DomainServicesTests : IDisposable
    {
        /// <summary>
        /// The folder exists only once a test creates something in it, which is why Dispose checks
        /// for it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "melnotro-vcs-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Other test classes reuse this handle to the private static field, so it is internal.
        /// </summary>
        internal static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);

        public void Dispose()
        {
            // Clearing the static field keeps the server manager set by CreateGitProject away from
            // later tests.
            ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(folder))
            {
                // Git stores its object files read-only, and Directory.Delete fails on read-only
                // files on Windows, so every file is reset to normal attributes first.
                foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheStatusOfAFileOfAGitWorkingCopyIsReadThroughTheRegisteredServices()
        {
            string work = Path.Combine(folder, "work");
            LibGit2Sharp.Repository.Init(work);
            using (var repository = new LibGit2Sharp.Repository(work))
            {
                // The user name and email give the commits made in this repository an author.
                repository.Config.Set("user.name", "Designer");
                repository.Config.Set("user.email", "designer@example.com");
            }

            string board = Path.Combine(work, "Board.PcbDoc"), projectFile = Path.Combine(work, "Board.PrjPcb");
            File.WriteAllText(board, "first");
            // The project file lists the board by a relative path, so the project covers it.
            File.WriteAllText(projectFile, "[Document1]\nDocumentPath=Board.PcbDoc\n");
            // The project loads the project file, so both files must exist first.
            var project = CreateGitProject(work, projectFile);
            var names = new VcsFileNames();
            names.Add(board);
            names.Add(projectFile);
            // Commit returns 0 once the board and project are committed.
            Assert.Equal(0, project.Commit(names, "First board"));
            // Changing the board after the commit is what makes it show as modified.
            File.WriteAllText(board, "changed");

            // The domain container takes the client CreateGitProject installed, so it must be
            // built after that call.
            var container = new DependencyContainer().RegisterInstanceFactoryMethodFor<IClient>(DXP.GlobalVars.Client, Lifetime.Container);
            Melnotro.VersionControl.DomainServices.Bootstrapper.Initialize(container);
            var backgroundService = container.Resolve<IVcsBackgroundService>();
            // Asked in the background (the provider is thread-safe): NOSTATUS until the provider has
            // reported (which may already be done when the call returns). Mono's dispatcher lacks
            // BeginInvoke(Delegate), so the change notification after the report fails there; the
            // status is cached before it.
            var asked = backgroundService.BackgroundGetStatus(project, board);
            // The first answer may already hold the provider's report, so either status is
            // accepted.
            Assert.True(asked.ContainsValue(TVCSStatus.VCSSTATUS_NOSTATUS) || asked.ContainsValue(TVCSStatus.vcsCheckedOut));
            // Polls every 50 ms for up to 20 s until the cached status no longer holds NOSTATUS.
            // If time runs out, the assertions below fail.
            var deadline = DateTime.Now.AddSeconds(20);
            while (backgroundService.GetCachedStatus(board).Value.ContainsValue(TVCSStatus.VCSSTATUS_NOSTATUS) && DateTime.Now < deadline)
                System.Threading.Thread.Sleep(50);
            var status = backgroundService.GetCachedStatus(board).Value;

            Assert.True(status.ContainsValue(TVCSStatus.vcsCheckedOut));
            Assert.Equal("Modified in Workspace", container.Resolve<IVcsStatusService>().GetStatusString(status));
            // Resolving twice gives the same background service, so its status cache is shared
            // within the container.
            Assert.Same(backgroundService, container.Resolve<IVcsBackgroundService>());
        }

        [Fact]
        public void ProvidersAreFoundByTypeNameAndLibraryOnePerType()
        {
            var definitions = new ProviderDefinitions();

            // Each provider type appears in exactly one metadata entry.
            Assert.Equal(definitions.ProvidersMetadata.Count, definitions.ProvidersMetadata.Select(m => m.ProviderType).Distinct().Count());
            Assert.Equal(TProviderType.ptGIT, definitions.GetProviderByName("git").ProviderType);
            // The library is matched by the path's file name.
            Assert.Equal(TProviderType.ptGIT, definitions.GetProviderByFileName(@"C:\Program Files\System\VCS_GIT.dll").ProviderType);
            Assert.Equal(".git", definitions.GetProviderByType(TProviderType.ptGIT).Folder);
            // An unknown name or library falls back to the local-only provider.
            Assert.Equal(TProviderType.ptLocalOnly, definitions.GetProviderByName("Mercurial").ProviderType);
            Assert.Equal(TProviderType.ptLocalOnly, definitions.GetProviderByFileName("Other.dll").ProviderType);
        }

        [Fact]
        public void ProvidersNotStoredTakeTheirDefaultAndTheStoredOnesComeBackOnImport()
        {
            var client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var definitions = new ProviderDefinitions();
            // This manager answers null to every call.
            var manager = HostFake<IVcsProviderManager>.Of((m, a) => null);
            var preferences = new VcsPreferences(client, definitions, manager);
            var git = definitions.GetProviderByType(TProviderType.ptGIT);
            // Before anything is stored, a provider reads as enabled by its DefaultEnabled.
            Assert.Equal(git.DefaultEnabled, preferences.GetProviderEnabled(TProviderType.ptGIT));

            foreach (var metadata in definitions.ProvidersMetadata)
                preferences.SetProviderEnabled(metadata.ProviderType, metadata.ProviderType == TProviderType.ptLocalOnly);
            Assert.False(preferences.IsVcsEnabled());
            preferences.SetProviderEnabled(TProviderType.ptGIT, true);
            preferences.SetHideNotInProject(true);
            // The export writes into the client's store. The second VcsPreferences built on the
            // same client reads it back: Git on, SVN off and the hide flag set.
            preferences.ExportToIni();

            var imported = new VcsPreferences(client, definitions, manager);
            Assert.True(imported.IsVcsEnabled());
            Assert.False(imported.GetProviderEnabled(TProviderType.ptSVN));
            Assert.True(imported.GetHideNotInProject());
        }

        // The repositories page passes its base form's modified flag; vaults that match the
        // registered ones leave it as it was.
        [Fact]
        public void ThePageStaysModifiedWhenItsVaultsMatchTheRegisteredOnes()
        {
            // The preferences service reads GlobalVars.Client, so a client is installed first.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            // The only loaded provider reports zero registered vaults. get_LoadedProviders is the
            // getter the manager is asked through.
            var provider = HostFake<IVcsProvider>.Of((m, a) => m == "RegisteredDesignVaultCount" ? (object)0 : null);
            var manager = HostFake<IVcsProviderManager>.Of((m, a) => m == "get_LoadedProviders" ? new[] { provider } : null);
            var service = new PreferencesRepositoryService(manager, new ProviderDefinitions(), null);

            // An empty list matches those zero vaults, so GetModified returns whatever flag it was
            // given.
            Assert.True(service.GetModified(new List<Melnotro.VersionControl.Contracts.Models.Repository>(), true));
            Assert.False(service.GetModified(new List<Melnotro.VersionControl.Contracts.Models.Repository>(), false));
        }

        [Fact]
        public void TheMetadataCacheKeysPathsByEitherSeparatorAndCase()
        {
            // On Windows these are '\' and '/'. Elsewhere both may be '/', so the test holds on
            // either.
            char separator = Path.DirectorySeparatorChar, alternative = Path.AltDirectorySeparatorChar;
            var cache = new VcsProjectMetadataCache();
            // A new path is added and reported true, while an empty path is refused with false.
            Assert.True(cache.AddOrUpdate(new VcsProjectMetadata($"p{alternative}Board.PcbDoc")));
            Assert.False(cache.AddOrUpdate(new VcsProjectMetadata("")));
            Assert.NotNull(cache.Get($"p{separator}Board.PcbDoc"));
            // The default cache matches either separator but not a different case.
            Assert.Null(cache.Get($"P{separator}BOARD.PcbDoc"));

            // Built with false, this cache also ignores case. Its keys are stored lowercased with
            // the platform separator.
            var folderCache = new ManagedMemoryCache<VcsProjectMetadata>(false);
            folderCache.AddOrUpdate(new VcsProjectMetadata($"P{separator}A.SchDoc"));
            folderCache.AddOrUpdate(new VcsProjectMetadata($"Q{separator}B.SchDoc"));
            Assert.NotNull(folderCache.Get($"p{alternative}a.schdoc"));
            // The predicate sees the normalized keys, and RemoveAll returns the keys it removed.
            Assert.Equal(new[] { $"p{separator}a.schdoc" }, folderCache.RemoveAll(k => k.StartsWith("p")));
            Assert.Null(folderCache.Get($"P{separator}A.SchDoc"));
            Assert.NotNull(folderCache.Get($"Q{separator}B.SchDoc"));
        }

        [Fact]
        public void AStatusSetReadsAsOneDocumentStatusAndText()
        {
            var statusService = new VcsStatusService();

            // Missing outranks Modified, and Modified with an old revision reads as
            // ModifiedOutOfDate. vcsNone alone reads as up to date.
            Assert.Equal(DocumentVcsStatus.Missing, DocumentVcsStatusHelper.GetDocumentVCSStatus(new TVCSStatusSet(TVCSStatus.VCSStatus_Missing, TVCSStatus.VCSStatus_Modified)));
            Assert.Equal(DocumentVcsStatus.ModifiedOutOfDate, DocumentVcsStatusHelper.GetDocumentVCSStatus(new TVCSStatusSet(TVCSStatus.VCSStatus_Modified, TVCSStatus.VCSStatus_OldRev)));
            Assert.Equal(DocumentVcsStatus.UpToDate, DocumentVcsStatusHelper.GetDocumentVCSStatus(new TVCSStatusSet(TVCSStatus.vcsNone)));

            // NOSTATUS takes precedence over missing in the text.
            Assert.Equal("Refreshing status", statusService.GetStatusString(new TVCSStatusSet(TVCSStatus.VCSSTATUS_NOSTATUS, TVCSStatus.vcsMissing)));
            Assert.Equal("Not in Version Control", statusService.GetStatusString(new TVCSStatusSet(TVCSStatus.vcsCheckedOut)));
            Assert.Equal("No modification", statusService.GetStatusString(new TVCSStatusSet(TVCSStatus.vcsNone)));
        }

        [Fact]
        public void CommentHistoryKeepsTheNewestCommentsOnceEach()
        {
            var registry = new MemoryRegistry();
            // The client's API answers only the special-key call, with "Software". The history's
            // registry root becomes "Software/Forms" from it.
            var client = HostFake<IClient>.Of((m, a) => m == "GetClientAPI"
                ? HostFake<IClientAPI_Interface>.Of((m2, a2) => m2 == "SpecialKey_SoftwareMelnotroAppDXP" ? "Software" : null)
                : null);
            var history = new Melnotro.VersionControl.DomainServices.History.CommentHistoryService(registry, client);
            // Fills the history to MaxSize distinct comments.
            for (var i = 1; i <= history.MaxSize; i++)
                history.Save(new Melnotro.VersionControl.Contracts.Models.History.CommentHistoryItem("comment " + i), "Commit");

            // "COMMENT 7" differs from "comment 7" only in case yet replaces it as the newest
            // entry, so the size stays at MaxSize.
            history.Save(new Melnotro.VersionControl.Contracts.Models.History.CommentHistoryItem("COMMENT 7"), "Commit");
            // One more comment pushes out the oldest, "comment 1".
            history.Save(new Melnotro.VersionControl.Contracts.Models.History.CommentHistoryItem("comment 51"), "Commit");

            var items = history.GetAll("Commit").ToList();
            Assert.Equal(history.MaxSize, items.Count);
            Assert.Equal(Path.Combine("Software", "Forms"), registry.RootSubKey);
            Assert.DoesNotContain(items, item => item.Value == "comment 1" || item.Value == "comment 7");
            // The two newest entries by ID are the two comments saved last, in saving order.
            Assert.Equal(new[] { "COMMENT 7", "comment 51" }, items.OrderBy(item => item.ID).Skip(items.Count - 2).Select(item => item.Value));
        }

        // The storage manager's revision history of a file of a Git working copy (its view model is
        // WPF's, which Mono cannot load): its commits through the registered revisions service
        // (comment, author, the file each is a revision of).
        [Fact]
        public void TheRevisionHistoryListsTheCommitsOfAFile()
        {
            string work = Path.Combine(folder, "work"), board = Path.Combine(work, "Board.PcbDoc"), projectFile = Path.Combine(work, "Board.PrjPcb");
            LibGit2Sharp.Repository.Init(work);
            File.WriteAllText(board, "first");
            File.WriteAllText(projectFile, "[Document1]\nDocumentPath=Board.PcbDoc\n");
            var project = CreateGitProject(work, projectFile);
            // ToVcsFileNames builds the same list the status test builds with Add.
            Assert.Equal(0, project.Commit(Melnotro.VersionControl.Contracts.Models.Helpers.VcsFileNamesExtensions.ToVcsFileNames(new[] { board, projectFile }), "First board"));
            var container = new DependencyContainer().RegisterInstanceFactoryMethodFor<IClient>(DXP.GlobalVars.Client, Lifetime.Container);
            Melnotro.VersionControl.DomainServices.Bootstrapper.Initialize(container);
            var revisions = new List<RevisionsHistoryItem>();
            var service = container.Resolve<IRevisionsHistoryService>();
            // Mono's dispatcher lacks BeginInvoke(Delegate): the notice after the first reading of the
            // revisions fails there; they are cached before it.
            try { service.FillRevisions(project, board, revisions); } catch (NotImplementedException) { }
            // Only the second reading below is counted, so whatever the first reading added is
            // dropped.
            revisions.Clear();

            // This second call reads the revisions cached by the first.
            service.FillRevisions(project, board, revisions);

            var revision = Assert.Single(revisions);
            // Each revision carries its commit's comment and the path of the file it is a revision
            // of.
            Assert.Equal(("First board", board), (revision.Comment, revision.Identifier));
            Assert.False(string.IsNullOrEmpty(revision.Revision) || string.IsNullOrEmpty(revision.Author));
        }

        // The SVN libraries page's settings come back from the exported file that names the page (the
        // host's options store stands for its contents); a setting the file lacks keeps its value.
        [Fact]
        public void SvnLibrariesSettingsAreImportedFromTheirOwnFileOnly()
        {
            // A fresh client with an empty store, with no Git involved in this test.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            var container = new DependencyContainer().RegisterInstanceFactoryMethodFor<IClient>(DXP.GlobalVars.Client, Lifetime.Container);
            Melnotro.VersionControl.DomainServices.Bootstrapper.Initialize(container);
            var preferences = container.Resolve<IPreferencesSvnLibrariesService>();
            var settings = preferences.GetSvnLibrariesPreferences();
            settings.CacheFolder = Path.Combine(folder, "cache");
            // The saved cache folder is the value the import must leave alone, since the exported
            // file has none.
            preferences.SaveSettings(settings);
            // No repository creates the folder here, so it is made before the files are written.
            Directory.CreateDirectory(folder);
            string exported = Path.Combine(folder, "DataManagement_SVNLibraries.ini"), other = Path.Combine(folder, "DataManagement_Other.ini");
            File.WriteAllText(exported, string.Empty);
            File.WriteAllText(other, string.Empty);
            // The writer stores these values in the client's options store under the exported
            // file's name.
            var contents = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(exported);
            contents.WriteString("SVNDbLib", "WorkingFolder", Path.Combine(folder, "libraries"));
            contents.WriteInteger("SVNDbLib", "UpdateThreshold", 12);
            var manager = container.Resolve<ISvnLibrariesOptionsFormDataManager>();

            // The list names only a file that is not the SVN libraries page's own, so nothing is
            // imported and the threshold stays unchanged.
            manager.LoadSettingsFromFiles(new Melnotro.Edp.Classes.Utils.StringsImpl(new[] { other }), string.Empty);
            Assert.NotEqual(12, preferences.GetSvnLibrariesPreferences().UpdateThreshold);
            // With the page's file in the list, its threshold and working folder are imported.
            manager.LoadSettingsFromFiles(new Melnotro.Edp.Classes.Utils.StringsImpl(new[] { other, exported }), string.Empty);

            var imported = preferences.GetSvnLibrariesPreferences();
            Assert.Equal(12, imported.UpdateThreshold);
            Assert.Equal(Path.Combine(folder, "libraries"), imported.WorkingFolder);
            Assert.Equal(Path.Combine(folder, "cache"), imported.CacheFolder);
        }

        /// <summary>
        /// Keeps registry values in one list. The key is ignored, and values are removed by name
        /// alone.
        /// </summary>
        private sealed class MemoryRegistry : Melnotro.VersionControl.Contracts.Interfaces.History.IRegistryService
        {
            private readonly List<RegistryValue> values = new List<RegistryValue>();

            public string RootSubKey { get; set; }

            /// <summary>
            /// Returns a copy, so a caller can remove values while it walks the result.
            /// </summary>
            public IEnumerable<RegistryValue> GetRegistryValues(string key) => values.ToList();

            public void RemoveValue(string key, string valueName) => values.RemoveAll(v => v.Name == valueName);

            public void AddValue(string key, string valueName, object value) => values.Add(new RegistryValue(valueName, value));
        }

        /// <summary>
        /// Installs a HostClient on GlobalVars.Client, writing to output or to TextWriter.Null, and
        /// a server manager that answers null to every call. It then registers a singleton UI
        /// factory and a dialog that never picks a folder in the Git container and bootstraps it.
        /// The project it creates is pointed at the working copy and loaded from the project file.
        /// The registrations are made on that static container on every call.
        /// </summary>
        internal static IVcsProject CreateGitProject(string work, string projectFile, TextWriter output = null)
        {
            DXP.GlobalVars.Client = new Host.HostClient(output ?? TextWriter.Null, null, new Dictionary<string, string>());
            ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => null));
            Melnotro.Vcs.Git.Contracts.IoC.Container.Register<IUIFactory, UIFactory>(GitContainer.Lifetime.Singleton)
                         .Register<IFileSystemDialog, NoFolderChosen>();
            Melnotro.Vcs.Git.Bootstrapper.Initialize(Melnotro.Vcs.Git.Contracts.IoC.Container);
            var project = Melnotro.Vcs.Git.Contracts.IoC.Container.Resolve<IGitProvider>().CreateProject();
            project.SetLocalProj(work);
            project.LoadFromFile(projectFile);
            return project;
        }

        /// <summary>
        /// Any folder prompt returns false with no folder, so no dialog waits for input.
        /// </summary>
        private class NoFolderChosen : IFileSystemDialog
        {
            public bool ChooseDirectory(string title, string initialDirectory, out string chosenFolder)
            {
                chosenFolder = null;
                return false;
            }
        }
    }
}
