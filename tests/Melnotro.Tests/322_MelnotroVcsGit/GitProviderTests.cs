/*
 * Exercises the Git provider as Melnotro.Vcs.Git.Bootstrapper.Initialize registers it in
 * IoC.Container, using real repositories that LibGit2Sharp creates under a temp folder.
 * CreateProvider must run before the provider is used. It installs a host client and a server
 * manager object whose every member returns null, registers a UIFactory and a directory dialog
 * that always declines, and then resolves IGitProvider. The main test commits, reads history and
 * reverts in a working copy whose origin is a bare repository registered as a local design vault.
 * The other two tests check the error text for a folder that has no repository.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LibGit2Sharp;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.InversionOfControl;
using Melnotro.Tests.EdpUI;
using Melnotro.Vcs.Git.UI;
using Rt_EDMS;
using RT_VcsInterfaces;
using Xunit;

namespace Melnotro.Tests.VcsGit
{
    /// <summary>
    /// The Git provider as its factory wires it (the factory itself starts by registering the WPF
    /// dialogs, which Mono lacks), with no one signed in to the server (a fake server manager where
    /// EDP.Utils keeps the host's): a project of a working copy whose remote is a registered local
    /// design vault (its commits signed as the working copy's user) commits, lists its history and
    /// reverts. Pushing shows a WPF progress dialog, which Mono lacks.
    /// </summary>
    public class GitProviderTests : IDisposable
    {
        /// <summary>
        /// Each test instance has its own folder, and every test creates it, so Dispose can delete
        /// it unconditionally.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "melnotro-git-" + Guid.NewGuid().ToString("N"));

        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);

        public void Dispose()
        {
            // Resets the static server manager and client that CreateProvider set.
            ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            // Git writes some object files read-only, and clearing the attributes lets
            // Directory.Delete remove them.
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CommitsAndRevertsAProjectOfARegisteredRepository()
        {
            string remote = Path.Combine(folder, "remote.git"), work = Path.Combine(folder, "work");
            // The remote is bare, so it has no working tree.
            Repository.Init(remote, true);
            // The vault address and the working copy's origin are the same file URI, which is how
            // the project's repository matches the registered vault.
            string remoteUrl = new Uri(remote).AbsoluteUri;
            Repository.Init(work);
            using (var repository = new Repository(work))
            {
                repository.Network.Remotes.Add("origin", remoteUrl);
                // Commits take their author from this local config, which the history check reads
                // back as Designer.
                repository.Config.Set("user.name", "Designer");
                repository.Config.Set("user.email", "designer@example.com");
            }

            var provider = CreateProvider();
            var vault = (AbstractVcsDesignVault)provider.AddRegisteredDesignVault();
            vault.Name = "Boards";
            vault.RepositoryAddress = remoteUrl;
            vault.RepositoryType = TRepositoryType.Local;
            // Saving makes the registered vault part of the provider's options before the project
            // is created.
            provider.SaveOptions();

            string board = Path.Combine(work, "Board.PcbDoc"), projectFile = Path.Combine(work, "Board.PrjPcb");
            File.WriteAllText(board, "first");
            // The project file names Board.PcbDoc as its only document.
            File.WriteAllText(projectFile, "[Document1]\nDocumentPath=Board.PcbDoc\n");
            var project = (IGitVcsProject)provider.CreateProject();
            project.SetLocalProj(work);
            project.LoadFromFile(projectFile);
            var names = new VcsFileNames();
            names.Add(board);
            names.Add(projectFile);

            // 0 is the result expected from a successful commit of both files.
            Assert.Equal(0, project.Commit(names, "First board"));
            var revisions = project.GetRevisions(board, null);
            Assert.Equal(1, revisions.GetCount());
            // The comment is trimmed because the stored commit message may end with a newline.
            Assert.Equal("First board", revisions.GetItems(0).GetComment().Trim());
            Assert.Equal("Designer", revisions.GetItems(0).GetUserName());

            File.WriteAllText(board, "changed");
            // Editing a committed file makes its local status report vcsCheckedOut.
            Assert.True(project.GetLocalStatus(board).ContainsValue(TVCSStatus.vcsCheckedOut));
            var changed = new VcsFileNames();
            changed.Add(board);
            // Revert returns an empty or null string when it succeeds, and the file gets back its
            // committed content.
            Assert.True(string.IsNullOrEmpty(project.Revert(changed)));
            Assert.Equal("first", File.ReadAllText(board));
        }

        [Fact]
        public void AFileOutsideAnyRepositoryIsReportedNotReverted()
        {
            string file = Path.Combine(folder, "Loose.SchDoc");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "loose");
            var project = (IGitVcsProject)CreateProvider().CreateProject();
            project.SetLocalProj(folder);
            var names = new VcsFileNames();
            names.Add(file);

            // The error is the message, a colon and a space, then the file's path, and the file
            // itself is left as it was.
            Assert.Equal("The repository was not found.: " + file, project.Revert(names));
            Assert.Equal("loose", File.ReadAllText(file));
        }

        [Fact]
        public void ACommitOutsideAnyRepositoryReportsItsFailure()
        {
            Directory.CreateDirectory(folder);
            var names = new VcsFileNames();
            names.Add(Path.Combine(folder, "Loose.SchDoc"));

            // The provider-level Commit is called with a null first argument, and its failure
            // comes back as a string starting with the same message.
            Assert.StartsWith("The repository was not found.", CreateProvider().Commit(null, folder, "Loose", names));
        }

        private static IVcsProvider CreateProvider()
        {
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            // Every member of this server manager object returns null.
            ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => null));
            // The UI factory is registered as one instance per container, together with the
            // directory dialog that always declines, before Initialize registers the provider's
            // own types.
            IoC.Container.Register<IUIFactory, UIFactory>(Lifetime.Singleton)
                         .Register<IFileSystemDialog, NoFolderChosen>();
            Melnotro.Vcs.Git.Bootstrapper.Initialize(IoC.Container);
            return IoC.Container.Resolve<IGitProvider>();
        }

        /// <summary>
        /// Every directory prompt is answered as cancelled, with no folder chosen.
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
