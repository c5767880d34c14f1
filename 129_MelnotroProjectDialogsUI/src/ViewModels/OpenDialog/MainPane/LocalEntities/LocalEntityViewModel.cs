/*
 * Holds the display data shared by local folder and project entries. Path, name and last-modified
 * time are copied once from the entity, and a settable view-only flag drives the separator and
 * state text.
 */
using Melnotro.ProjectDialogs.UI.Properties;
using System;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
   public class LocalEntityViewModel : NotifyPropertyChangedBase
   {
      private bool isViewOnlyProject;

      public LocalEntityViewModel(LocalEntity entity)
      {
         Path = entity.Path;
         Name = entity.Name;
         LastModified = entity.LastModified;
         LastModifiedString = entity.LastModified.ToString();
      }

      public string Path { get; }

      public string Name { get; }

      /// <summary>
      /// Computed on each read from IsViewOnlyProject, so both strings are empty for entries that
      /// are not view-only.
      /// </summary>
      public string Separator => IsViewOnlyProject ? Resources.Separator : string.Empty;

      public string State => IsViewOnlyProject ? Resources.ViewOnly : string.Empty;

      public bool IsViewOnlyProject { get => isViewOnlyProject; set => Set(ref isViewOnlyProject, value); }

      public DateTime LastModified { get; }

      public string LastModifiedString { get; }
   }
}
