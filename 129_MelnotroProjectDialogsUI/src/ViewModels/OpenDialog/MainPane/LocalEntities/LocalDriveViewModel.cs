/*
 * Wraps a local drive record as a folder view model. It copies the drive's full name, drive type,
 * total size and free space into read-only string properties, and the base class supplies the
 * folder behaviour.
 */
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
   public class LocalDriveViewModel : LocalFolderViewModel
   {
      public LocalDriveViewModel(
         LocalDrive driveDto, 
         LocalFolderViewModel thisPcFolder, 
         LocalFolderViewModelFactory folderContentFactory)
         : base(driveDto, thisPcFolder, folderContentFactory)
      {
         FullName = driveDto.FullName;
         DriveType = driveDto.DriveType;
         TotalSize = driveDto.TotalSize;
         FreeSpace = driveDto.FreeSpace;
      }

      public string FullName { get; }

      public string DriveType { get; }

      public string TotalSize { get; }

      public string FreeSpace { get; }
   }
}
