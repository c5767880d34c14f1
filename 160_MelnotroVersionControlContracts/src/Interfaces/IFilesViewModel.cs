using System;
using System.Collections.Generic;
using System.Text;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The storage manager's file list: the files of the current folder and the selected ones.
    /// </summary>
    public interface IFilesViewModel
    {
        FolderModel CurrentFolderModel { get; set; }
        string CurrentFolder { get; }
        string CurrentProjectFullPath { get; set; }
        string CurrentDocument { get; set; }
        ICollection<FileModel> Files { get; }
        IList<FileModel> SelectedFiles { get; }
        bool IsFocused { get; }
        bool IsInEditMode { get; set; }
        bool HideProjectFilesNotInProject { get; set; }
        bool DocumentIsSVNDBLibRelated { get; set; }
        event EventHandler<ValueChangedEventArgs<FileModel>> SelectedFileChanged;
        void InitFolders(IFoldersViewModel foldersViewModel);
        void Refresh(bool forced);
        /// <summary>Refreshes wait until the matching EndUpdate; one runs then if any was asked for.</summary>
        void BeginUpdate();
        void EndUpdate();
        void ShowFreeDocumentFile(string fileName);
        bool CanCopyFiles();
        void CopyFiles();
        bool CanRenameFiles();
        void OpenObjects(StringBuilder args);
        void StatusChanged(string[] fileNames);
        void FilesDeleted(string[] fileNames);
    }
}
