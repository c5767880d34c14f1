using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// The document's settings dialog: a view of the document whose pages are the view models of
    /// its layout's MainSettings group (stackup, impedance, via spans ...); they keep their grid
    /// settings under <see cref="SettingsBasePath"/>, the settings path of the editor that opened it;
    /// the part that editor showed is its selected part.
    /// </summary>
    public class DocumentSettingsDialogViewModel : DocumentViewModelBase
    {
        public const string CViewId = "DocumentSettingsDialog";

        public DocumentSettingsDialogViewModel(IDIContainer documentUIContainer, string settingsBasePath, string selectedDocumentPartViewId)
            : base(documentUIContainer)
        {
            SettingsBasePath = settingsBasePath;
            SelectedDocumentPartViewId = selectedDocumentPartViewId;
        }

        public override string ViewId => CViewId;

        public string SettingsBasePath { get; }

        public ViewModelsSource SettingsViewModels { get; private set; }

        /// <summary>The pages are asked of the layout once the dialog's view model is set up.</summary>
        protected override void OnAfterInitialized()
        {
            base.OnAfterInitialized();
            SettingsViewModels = new ViewModelsSource(Messenger, this, "MainSettings");
            SettingsViewModels.UpdateCollection();
        }

        protected override void DisposeCore()
        {
            SettingsViewModels?.Dispose();
            base.DisposeCore();
        }
    }
}
