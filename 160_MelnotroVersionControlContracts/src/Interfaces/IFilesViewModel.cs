using System.Collections.Generic;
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
        ICollection<FileModel> Files { get; }
        IList<FileModel> SelectedFiles { get; }
        bool IsFocused { get; }
        void Refresh(bool forced);
    }
}
