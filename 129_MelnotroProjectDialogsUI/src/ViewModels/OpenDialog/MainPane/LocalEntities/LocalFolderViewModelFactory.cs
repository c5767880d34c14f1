/*
 * Builds local folder view models and their content view models. Every content object shares the
 * same providers, selection manager, icon provider and project service. Create returns a drive
 * view model for a LocalDrive DTO and a plain folder one for anything else.
 * CreateRecursivelyFromPath builds the parent chain for a path under a synthetic "This PC" root
 * and returns the deepest folder.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
    public class LocalFolderViewModelFactory
    {
        private readonly ILocalFoldersProvider foldersProvider;
        private readonly ILocalProjectsProvider projectsProvider;
        private readonly ISelectedItemManagerViewModel selectedItemManager;
        private readonly IIconProvider iconProvider;
        private readonly IProjectService projectService;

        public LocalFolderViewModelFactory(
            ILocalFoldersProvider foldersProvider,
            ILocalProjectsProvider projectsProvider,
            ISelectedItemManagerViewModel selectedItemManager,
            IIconProvider iconProvider,
            IProjectService projectService)
        {
            this.foldersProvider = foldersProvider;
            this.projectsProvider = projectsProvider;
            this.selectedItemManager = selectedItemManager;
            this.iconProvider = iconProvider;
            this.projectService = projectService;
        }

        public LocalFolderViewModel Create(LocalFolder folderDto, LocalFolderViewModel parentFolder)
        {
            if (folderDto is LocalDrive driveDto)
            {
                return CreateFromDrive(driveDto, parentFolder);
            }

            return CreateFromFolder(folderDto, parentFolder);
        }

        public LocalFolderContentViewModel Create(LocalFolderViewModel folder)
        {
            // Called from the LocalFolderViewModel constructor, so each folder view model gets its
            // own content object.
            return new LocalFolderContentViewModel(folder, this, foldersProvider, projectsProvider, selectedItemManager, iconProvider, projectService);
        }

        public LocalFolderViewModel CreateFromFolder(LocalFolder folderDto, LocalFolderViewModel parentFolder)
        {
            return new LocalFolderViewModel(folderDto, parentFolder, this);
        }

        public LocalDriveViewModel CreateFromDrive(LocalDrive driveDto, LocalFolderViewModel thisPcFolder)
        {
            return new LocalDriveViewModel(driveDto, thisPcFolder, this);
        }

        public LocalFolderViewModel CreateRecursivelyFromPath(string folderPath)
        {
            // The synthetic root has an empty path. It is returned as-is when folderPath is null
            // or empty.
            LocalFolder thisPCFolder = new LocalFolder { Name = "This PC", Path = string.Empty };
            LocalFolderViewModel thisPCVm = Create(thisPCFolder, null);
            
            if (string.IsNullOrEmpty(folderPath))
            {
                return thisPCVm;
            }

            LocalFolderViewModel currentFolder = thisPCVm;
            LocalFolderViewModel parentFolder = thisPCVm;
            // Each returned folder becomes the child of the one before it, so the sequence is read
            // root first. For example, entries C:, Work, Design build This PC, C:, Work, Design
            // and return Design; an empty sequence returns This PC.
            IEnumerable<LocalFolder> folders = foldersProvider.GetFoldersFromRoot(folderPath);

            foreach (LocalFolder folderDto in folders)
            {
                // Going through Create means a drive DTO in the sequence gets a drive view model.
                currentFolder = Create(folderDto, parentFolder);

                parentFolder = currentFolder;
            }

            return currentFolder;
        }
    }
}
