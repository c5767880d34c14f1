/*
 * Base view model for one project parameter, holding its name, value and source. The record
 * constructor copies these, while the protected parameterless one lets subclasses fill them in
 * afterwards.
 */
using System.Diagnostics;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   [DebuggerDisplay("[{Source}] {Name,nq}={Value,nq}")]
   public class ProjectParameterViewModel : NotifyPropertyChangedBase
   {
      protected ProjectParameterViewModel()
      { }

      public ProjectParameterViewModel(ManagedProjectParameter parameter)
         : this()
      {
         Name = parameter.ParameterName;
         Value = parameter.ParameterValue;
         Source = parameter.ParameterSource;
      }

      public string Name { get; internal set; }

      public string Value { get; internal set; }

      public ProjectParameterSource Source { get; internal set; }
   }
}
