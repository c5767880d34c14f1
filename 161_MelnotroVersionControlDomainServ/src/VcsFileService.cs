/*
 * Lists the files directly inside one folder as FileModel entries and filters them by the status
 * the background service has cached. It also finds a project's documents that are missing from
 * disk, and it renames, deletes or opens files. GetFiles is the common base: GetOutdatedFiles and
 * GetChangedFiles call it with the same arguments and then keep only the files whose cached status
 * maps to the wanted DocumentVcsStatus values. Existence checks go through the file-system
 * service, while listing and deleting use System.IO directly. A file with no cached status never
 * appears in the outdated or changed lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.DomainServices.Helpers;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The storage manager's file lists of a folder (all, changed, out of date, deleted) and the file
    /// operations on them; a file's state is the status last read in the background.
    /// </summary>
    public class VcsFileService : IVcsFileService
    {
        private readonly IVcsBackgroundService backgroundService;
        private readonly IFileSystemService fileSystemService;

        public VcsFileService(IVcsBackgroundService backgroundService, IFileSystemService fileSystemService)
        {
            this.backgroundService = backgroundService;
            this.fileSystemService = fileSystemService;
        }

        /// <summary>
        /// ModifiedOutOfDate is wanted here and in GetChangedFiles, so a file that is both edited
        /// locally and behind the repository lands in both lists.
        /// </summary>
        public ICollection<FileModel> GetOutdatedFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates) =>
            GetFiles(folderPath, hideProjectFilesNotInProject, projectPath, gitIgnoredFileNames, isNeedRemoveProjectFileDuplicates)
                .Where(file => HasStatus(file, DocumentVcsStatus.Outdated, DocumentVcsStatus.ModifiedOutOfDate)).ToList();

        /// <summary>
        /// Conflicted files count as changed. Each call lists the folder again, so the result shows
        /// the disk as it is at the time of the call.
        /// </summary>
        public ICollection<FileModel> GetChangedFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates) =>
            GetFiles(folderPath, hideProjectFilesNotInProject, projectPath, gitIgnoredFileNames, isNeedRemoveProjectFileDuplicates)
                .Where(file => HasStatus(file, DocumentVcsStatus.LocalModification, DocumentVcsStatus.ModifiedOutOfDate, DocumentVcsStatus.ConflictDetected)).ToList();

        /// <summary>The project's documents that are no longer on disk.</summary>
        public ICollection<FileModel> GetDeletedFiles(IVcsProject vcsProject)
        {
            // A null wrapper, or one that yields no project, gives an empty list instead of an
            // exception.
            var project = vcsProject?.GetProject();
            if (project == null)
            {
                return new List<FileModel>();
            }

            var projectPath = project.DM_ProjectFullPath();
            // Walks the logical documents by index from 0 to count-1 and keeps those whose full
            // path no longer exists. With three documents of which one was removed from disk, the
            // result holds one FileModel.
            return Enumerable.Range(0, project.DM_LogicalDocumentCount()).Select(i => project.DM_LogicalDocuments(i).DM_FullPath())
                .Where(path => !fileSystemService.IsFileExists(path)).Select(path => CreateFileModel(path, projectPath)).ToList();
        }

        public ICollection<FileModel> GetFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates)
        {
            // A missing folder gives an empty list, so Directory.GetFiles below is never called
            // for it.
            if (!fileSystemService.IsDirectoryExists(folderPath))
            {
                return new List<FileModel>();
            }

            // Ignored names are compared without case against the full paths that
            // Directory.GetFiles returns. An ignore entry matches only when it is a full path, and
            // C:\A\x.SchDoc hides c:\a\X.SCHDOC.
            var ignored = new HashSet<string>(gitIgnoredFileNames?.ToEnumerable() ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            // Only the top level of the folder is listed; sub-folders are not entered.
            IEnumerable<string> files = Directory.GetFiles(folderPath).Where(file => !ignored.Contains(file));
            if (hideProjectFilesNotInProject)
            {
                // Another project's file in the folder is not shown with this project's files.
                files = files.Where(file => !IsProjectFile(file) || string.Equals(file, projectPath, StringComparison.OrdinalIgnoreCase));
            }

            if (isNeedRemoveProjectFileDuplicates)
            {
                // Duplicates are judged without case, so two names that differ only in case give
                // one entry.
                files = files.Distinct(StringComparer.OrdinalIgnoreCase);
            }

            return files.Select(file => CreateFileModel(file, projectPath)).ToList();
        }

        public FileModel CreateFileModel(string fileName, string projectPath) =>
            new FileModel { FullName = fileName, Path = Path.GetDirectoryName(fileName) };

        public void RenameFile(string newValue, string oldValue)
        {
            // Nothing happens when the names are equal or when the old file is gone. The
            // comparison is ordinal, so a rename that only changes case still moves the file.
            if (!string.Equals(newValue, oldValue, StringComparison.Ordinal) && fileSystemService.IsFileExists(oldValue))
            {
                fileSystemService.FileMove(oldValue, newValue);
            }
        }

        public void OpenObject(FileModel fileModel) =>
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", "ObjectKind=FileName|FileName=" + fileModel.FullName);

        public IVcsFileNames DeleteFiles(IVcsFileNames fileNames)
        {
            // The result holds only the names actually deleted, so names of files that were
            // already absent are dropped.
            var deleted = new List<string>();
            foreach (var fileName in fileNames?.ToEnumerable() ?? Enumerable.Empty<string>())
            {
                if (fileSystemService.IsFileExists(fileName))
                {
                    // Clearing the attributes first lets File.Delete remove a read-only file,
                    // which it would otherwise refuse.
                    File.SetAttributes(fileName, FileAttributes.Normal);
                    File.Delete(fileName);
                    deleted.Add(fileName);
                }
            }

            return deleted.ToVcsFileNames();
        }

        /// <summary>The project's file lies in the provider's working copy.</summary>
        public bool ValidateProjectRepository(IVcsProject vcsProject, string projectPath, bool saveToServer)
        {
            var root = vcsProject?.GetWorkingCopyRoot();
            if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(projectPath))
            {
                return false;
            }

            // The root is normalised and given exactly one trailing separator. A root of C:\Work
            // therefore does not match C:\Workspace\a.PrjPcb, while C:\Work\a.PrjPcb matches.
            var folder = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(projectPath).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        // A project's file has a .Prj* extension (.PrjPcb, .PrjSch ...).
        private static bool IsProjectFile(string file) =>
            Path.GetExtension(file).StartsWith(".Prj", StringComparison.OrdinalIgnoreCase);

        private bool HasStatus(FileModel file, params DocumentVcsStatus[] statuses)
        {
            // Reads only the background cache and fetches no status here. The raw status is mapped
            // to a DocumentVcsStatus before the comparison.
            var status = backgroundService.GetCachedStatus(file.FullName);
            return status.HasValue && statuses.Contains(DocumentVcsStatusHelper.GetDocumentVCSStatus(status.Value));
        }
    }
}
