using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The storage manager's folder tree: the folders of the current project (or library) and the
    /// selected ones.
    /// </summary>
    public interface IFoldersViewModel
    {
        string Caption { get; set; }
        string CurrentProjectFullPath { get; set; }
        string FreeDocument { get; set; }
        IEnumerable<FolderModel> Folders { get; }
        FolderModel SelectedFolder { get; }
        IEnumerable<FolderModel> SelectedFolders { get; }
        bool IsFocused { get; }
        bool IsInEditMode { get; set; }
        bool DocumentIsSVNDBLibRelated { get; set; }
        event EventHandler<ValueChangedEventArgs<FolderModel>> SelectedFolderChanged;
        void RefreshDirectoryTree();
        void ClearFolders();
        bool CanDeleteFolder();
        void DeleteFolder();
        bool CanRenameFolder();
        void CreateSubFolder();
        bool CanCopyFolders();
        void CopyFolders();
        /// <summary>Pastes the copied items into the selected folder; false when nothing was pasted.</summary>
        bool Paste();
        void StatusChanged(string[] fileNames);
        void LocationInRepositoryChanged(string[] fileNames);
    }
}
