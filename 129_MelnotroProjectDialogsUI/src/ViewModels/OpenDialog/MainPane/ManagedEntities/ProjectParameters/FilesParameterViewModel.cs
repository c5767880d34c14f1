/*
 * Parameter view model that adds an icon path, icon text and a file count, all as strings.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   public class FilesParameterViewModel : ProjectParameterViewModel
   {
      public string IconPath { get; internal set; }

      public string IconText { get; internal set; }

      public string FileCount { get; internal set; }
   }
}
