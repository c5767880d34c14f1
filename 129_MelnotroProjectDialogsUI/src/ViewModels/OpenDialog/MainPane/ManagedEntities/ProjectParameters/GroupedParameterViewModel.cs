/*
 * Extends a project parameter with a short display name and a group name. The group's expanded
 * state is read and written through shared UI settings, not stored per parameter.
 */
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   /// <summary>
   /// This view model has all business processes, needed for ui binding and display
   /// </summary>
   public class GroupedParameterViewModel : ProjectParameterViewModel
   {
      private readonly ProjectParametersUiSettings uiSettings;

      public GroupedParameterViewModel(ProjectParametersUiSettings uiSettings)
      {
         this.uiSettings = uiSettings;
      }

      public GroupedParameterViewModel(ManagedProjectParameter parameter, ProjectParametersUiSettings uiSettings)
         : base(parameter)
      {
         this.uiSettings = uiSettings;
      }

      public string ShortName { get; internal set; }

      public string Group { get; internal set; }

      /// <summary>
      /// Throws ArgumentException unless Group is a name the settings know. All parameters in one
      /// group share this one flag.
      /// </summary>
      public bool IsExpanded
      {
         get { return uiSettings.GetIsGroupExpanded(Group); }
         set { uiSettings.SetIsGroupExpanded(Group, value); }
      }
   }
}
