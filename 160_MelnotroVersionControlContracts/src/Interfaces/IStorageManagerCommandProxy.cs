/*
 * Declares paired queries and actions, where most actions have a Can query returning bool. The
 * pairs cover history and revision compare, version open, revert, delete and label, purge, copy
 * and paste, renames, and folder creation or deletion. Selection and focus come back as file name
 * sets or as the focused project.
 */
using System.Text;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IStorageManagerCommandProxy
    {
        bool IsClassicView { get; set; }
        bool ShowAutobackups { get; set; }
        bool CanCompareHistory();
        void CompareHistory(bool useCopperCompareMode);
        bool CanOpenVersion();
        void OpenVersion();
        bool CanLocalRevert();
        void LocalRevert();
        bool CanDeleteVersion();
        void DeleteVersion();
        bool CanLabelVersion();
        void LabelVersion();
        void CompareRevisions(bool useCopperCompareMode);
        bool CanCompareRevisions();
        /// <summary>
        /// Only the compare actions have a second query: CompareRevisionsCommandVisible and
        /// CompareHistoryCommandVisible take the copper compare flag, as do the actions, while
        /// CanCompareRevisions and CanCompareHistory take none.
        /// </summary>
        bool CompareRevisionsCommandVisible(bool useCopperCompareMode);
        bool CompareHistoryCommandVisible(bool useCopperCompareMode);
        bool CanOpenRevision();
        void OpenRevision();
        bool CanPurgeHistory();
        void PurgeHistory();
        void OpenObjects(StringBuilder args);
        IVcsProject GetFocusedVcsProject();
        IVcsFileNames GetSelectedObjects();
        IVcsFileNames GetSelectedFolders();
        IVcsFileNames GetFocusedFolder();
        void Refresh(bool forced = false);
        bool CanCopy();
        bool CanPaste();
        void Copy();
        void Paste();
        void StartEditingFolder(string folderPath);
        bool CanRenameFolder();
        bool CanRenameFile();
        void StartEditingFile(string filePath);
        IVcsFileNames GetFocusedFile();
        bool CanCreateNewFolder();
        void CreateNewFolder();
        bool CanDeleteFolder();
        void DeleteFolder();
        void OpenStorageManager();
    }
}
