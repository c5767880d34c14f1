/*
 * Backs the Stackup page of the document settings dialog, with a fixed view id and display name, a
 * grid settings key, the document's layer schema, and a grid settings id provider placed under the
 * dialog's settings path.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
   public class StackupSettingsViewModel : DocumentViewChildViewModelBase, IMainSettingsChildViewModel
   {
      public const string CViewId = "StackupSettings";
      public const string CViewDisplayName = "Stackup";

      public StackupSettingsViewModel(DocumentViewModelBase documentViewModel)
         : base(documentViewModel)
      {
      }

      public override string ViewId => CViewId;

      public string AssociatedMainViewName => CViewDisplayName;

      public override string ViewDisplayName => CViewDisplayName;

      public string GrigSettingsKey => "StackupGrid";

      public ITypeMetadataProvider LayerSchema => Document.LayerSchema;

      protected override IEntityGridSettingsIdProvider CreateGridSettingsProvider()
      {
         // The cast needs the owning document view model to be a DocumentSettingsDialogViewModel,
         // or it throws InvalidCastException. The provider's path is the dialog's SettingsBasePath
         // combined with "Stackup".
         return new LayerGridSettingsIdProvider(ViewModelPath.Combine(((DocumentSettingsDialogViewModel)DocumentViewModel).SettingsBasePath, CViewDisplayName));
      }
   }
}
