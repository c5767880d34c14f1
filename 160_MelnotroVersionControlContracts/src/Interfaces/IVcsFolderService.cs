/*
 * Declares folder queries and changes built on FolderModel: subfolder checks and listing with an
 * includeAll flag, top-level folders of a project or of SvnDbLib, renaming, creating a folder
 * under a parent, and building or updating a model against a project file.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsFolderService
    {
        bool ContainsAnyProjectFolders(string folderPath);
        bool IsFolderOutsideProject(string folderPath, string projectFile);
        bool HasSubfolders(string folderPath, bool includeAll);
        IList<FolderModel> GetFolders(string folderPath, bool includeAll);
        ObservableItemsCollection<FolderModel> GetTopLevelFolders(string projectPath, string documentPath);
        ObservableItemsCollection<FolderModel> GetSvnDbLibTopLevelFolders();

        void RenameFolder(string oldFolderPath, string newFolderPath);
        FolderModel NewFolder(string parentFolderPath);

        FolderModel CreateFolderModel(string folder, string projectFile);
        void UpdateFolderModel(FolderModel folder, string projectFile);
    }
}
