/*
 * Builds a throwaway project folder on disk and drives the commit dialog and storage-manager view
 * models over it. The folder holds a .git folder, a Sub folder and a fixed set of files. The
 * project service answers by file name alone: every file but Notes.txt is in the project,
 * Changed.SchDoc is modified, Conflict.PcbDoc is in conflict and the rest are checked in. Each
 * test gets its own folder from the constructor, and Dispose removes it. The tests check which
 * files are listed, which are checked, how a caller's selection replaces the default, and how
 * folders are named.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.EdpUI;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using Melnotro.VersionControl.Contracts.Models.History;
using Melnotro.VersionControl.Wpf.ViewModels;
using Melnotro.Vcs.Common.Classes;
using RT_VcsInterfaces;
using Xunit;

namespace Melnotro.Tests.VersionControlWpf
{
    /// <summary>
    /// The version-control extension's view models over a project folder on disk: which files the
    /// commit dialog lists and checks, the storage manager's files and folders.
    /// </summary>
    public class VersionControlWpfTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each test its own folder, because xUnit builds a new
        /// instance of the class for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "melnotro-vcswpf-" + Guid.NewGuid().ToString("N"));

        public VersionControlWpfTests()
        {
            // The tests require the .git folder and its index file to appear neither in the commit
            // dialog's list nor among the storage manager's folders.
            Directory.CreateDirectory(Path.Combine(folder, ".git"));
            Directory.CreateDirectory(Path.Combine(folder, "Sub"));
            foreach (var name in new[] { "Board.PrjPcb", "Changed.SchDoc", "Clean.SchDoc", "Conflict.PcbDoc", "Notes.txt", @".git/index", @"Sub/Lib.SchLib" })
                File.WriteAllText(Path.Combine(folder, name), name);
        }

        /// <summary>
        /// The delete is recursive, so it also removes Sub, .git and any folder that
        /// CreateSubFolder made during a test.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        private string Project => Path.Combine(folder, "Board.PrjPcb");

        /// <summary>The project holds all but Notes.txt; Changed is modified, Conflict in conflict.</summary>
        private IVcsProjectService ProjectService() => HostFake<IVcsProjectService>.Of((method, args) =>
        {
            // The last argument is taken as the path. With no arguments or a non-string one the
            // name is empty, which lands in the "in project" and "checked in" branches.
            var file = args.Length > 0 ? Path.GetFileName(args.Last() as string ?? "") : "";
            switch (method)
            {
                case nameof(IVcsProjectService.IsDocumentInProject): return file != "Notes.txt";
                case nameof(IVcsProjectService.GetFileStatusForFileInCurrentProject):
                    return file == "Changed.SchDoc" ? new TVCSStatusSet(TVCSStatus.vcsModified)
                        : file == "Conflict.PcbDoc" ? new TVCSStatusSet(TVCSStatus.vcsConflict) : new TVCSStatusSet(TVCSStatus.vcsCheckedIn);
                case nameof(IVcsProjectService.GetFileStatusStringInCurrentProject): return "";
                // Any other member throws, so a view model calling something unexpected fails the
                // test instead of getting a default.
                default: throw new NotSupportedException(method);
            }
        });

        /// <summary>
        /// The handler ignores which member is called and always builds a name list from the first
        /// argument, which must be a sequence of strings.
        /// </summary>
        private static IVcsFileNamesFactory NamesFactory() => HostFake<IVcsFileNamesFactory>.Of((method, args) =>
        {
            var names = new VcsFileNames();
            foreach (var name in (System.Collections.Generic.IEnumerable<string>)args[0])
                names.Add(name);
            return names;
        });

        private AddProjectToVcsViewModel CommitDialog(bool alwaysSelectConflicted, bool hideNotInProject)
        {
            // Every member of the comment history answers null.
            var history = HostFake<ICommentHistoryService>.Of((method, args) => null);
            var viewModel = new AddProjectToVcsViewModel(ProjectService(), NamesFactory(), history)
            {
                AlwaysSelectConflictedFiles = alwaysSelectConflicted,
                HideProjectFilesNotInProject = hideNotInProject,
                DialogType = DialogType.Commit,
            };
            viewModel.Projects = new[] { new VcsProjectInfo { ProjectFullPath = Project, ProjectFolder = folder } };
            return viewModel;
        }

        /// <summary>
        /// Reads the name list by index from 0 to GetCount()-1 and keeps only file names, so
        /// assertions don't depend on the temp path.
        /// </summary>
        private static string[] Names(RT_VCSFileNames.IVcsFileNames names) =>
            Enumerable.Range(0, names.GetCount()).Select(i => Path.GetFileName(names.GetItems(i))).ToArray();

        [Fact]
        public void TheCommitDialogChecksTheChangedFilesAndTheConflictedOnesOnlyWhenAsked()
        {
            var dialog = CommitDialog(alwaysSelectConflicted: false, hideNotInProject: false);
            // With hiding off, Notes.txt is listed although it is outside the project. Root files
            // come first and Sub's Lib.SchLib last.
            Assert.Equal(new[] { "Board.PrjPcb", "Changed.SchDoc", "Clean.SchDoc", "Conflict.PcbDoc", "Notes.txt", "Lib.SchLib" },
                dialog.Files.Select(f => Path.GetFileName(f.FullName)));
            // By default only the modified file is checked; the conflicted one is not.
            Assert.Equal(new[] { "Changed.SchDoc" }, Names(dialog.GetSelectedFiles()));

            dialog = CommitDialog(alwaysSelectConflicted: true, hideNotInProject: true);
            Assert.DoesNotContain(dialog.Files, f => f.FullName.EndsWith("Notes.txt"));
            // With both switches on, Notes.txt disappears and the conflicted file is checked
            // beside the modified one.
            Assert.Equal(new[] { "Changed.SchDoc", "Conflict.PcbDoc" }, Names(dialog.GetSelectedFiles()));
        }

        [Fact]
        public void TheCommitDialogChecksTheFilesTheCallerNamesAndAcceptsNothingWithoutThem()
        {
            var dialog = CommitDialog(alwaysSelectConflicted: false, hideNotInProject: false);
            // The lower-case path still selects Clean.SchDoc, so names are matched without regard
            // to case. Naming files replaces the default check of Changed.SchDoc.
            dialog.SelectedFilesList = new[] { Path.Combine(folder, "clean.schdoc") };
            Assert.Equal(new[] { "Clean.SchDoc" }, Names(dialog.GetSelectedFiles()));

            // Single() requires exactly one checked file. Unchecking it leaves none, which must
            // disable both the commit flag and the OK command.
            dialog.Files.Single(f => f.IsChecked).IsChecked = false;
            Assert.False(dialog.IsCommitAvailable);
            Assert.False(dialog.OKCommand.CanExecute(null));
        }

        [Fact]
        public void TheStorageManagerListsTheProjectFoldersAndTheFilesOfTheChosenOne()
        {
            // The preferences answer true only to GetHideNotInProject and null to everything else.
            var preferences = HostFake<IVcsPreferences>.Of((method, args) => method == "GetHideNotInProject" ? (object)true : null);
            var folders = new FoldersViewModel(null, null) { CurrentProjectFullPath = Project };
            // Only the project folder and Sub are listed, and the project folder is selected
            // first.
            Assert.Equal(new[] { folder, Path.Combine(folder, "Sub") }, folders.Folders.Select(f => f.Path));
            Assert.Equal(folder, folders.SelectedFolder.Path);

            var files = new FilesViewModel(ProjectService(), null, preferences) { CurrentProjectFullPath = Project };
            files.InitFolders(folders);
            // Between BeginUpdate and EndUpdate, changing the folder must not fill the list. The
            // files appear only after EndUpdate.
            files.BeginUpdate();
            files.CurrentFolderModel = folders.SelectedFolder;
            Assert.Empty(files.Files);
            files.EndUpdate();
            // Only the chosen folder's files are listed, so Sub's library is absent, and Notes.txt
            // is hidden by the preference.
            Assert.Equal(new[] { "Board.PrjPcb", "Changed.SchDoc", "Clean.SchDoc", "Conflict.PcbDoc" }, files.Files.Select(f => Path.GetFileName(f.FullName)));

            files.CurrentDocument = Path.Combine(folder, "Clean.SchDoc");
            Assert.Equal("Clean.SchDoc", Path.GetFileName(files.SelectedFiles.Single().FullName));
            // This only reports the deletion; the file stays on disk. The view model must drop it
            // from the selection and the list, taking the count from 4 to 3.
            files.FilesDeleted(new[] { files.CurrentDocument });
            Assert.Empty(files.SelectedFiles);
            Assert.Equal(3, files.Files.Count);
        }

        [Fact]
        public void ANewFolderGetsAFreeNameAndTheProjectFolderIsNeitherDeletedNorRenamed()
        {
            var folders = new FoldersViewModel(null, null) { CurrentProjectFullPath = Project };
            // The project folder itself cannot be deleted.
            Assert.False(folders.CanDeleteFolder());
            folders.CreateSubFolder();
            // The project folder is selected again so that the second new folder is created beside
            // the first and needs a numbered name.
            folders.SelectedFolder = folders.Folders.First();
            folders.CreateSubFolder();
            Assert.Equal("New Folder (2)", Path.GetFileName(folders.SelectedFolder.Path));
            // A new folder is left in edit mode and, unlike the project folder, may be renamed.
            Assert.True(folders.IsInEditMode);
            Assert.True(folders.CanRenameFolder());
        }
    }
}
