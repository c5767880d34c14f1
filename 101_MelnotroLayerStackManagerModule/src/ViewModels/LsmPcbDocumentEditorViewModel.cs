/*
 * Document editor view for PCB stackups with the id "LsmPcbDocumentEditor". It hides the stackup
 * toolbar for PCB libraries and for read-only documents.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.Module.Settings;
using Melnotro.LayerStackManager.UI;

namespace Melnotro.LayerStackManager.Module.ViewModels
{
    public class LsmPcbDocumentEditorViewModel : LsmDocumentEditorViewModelBase
    {
        public const string CViewId = "LsmPcbDocumentEditor";

        #region Constructors
        public LsmPcbDocumentEditorViewModel(IDIContainer documentUIContainer) : base(documentUIContainer)
        {
        }
        #endregion

        #region IDocumentUIViewModel
        public override string ViewId => CViewId;
        #endregion

        /// <summary>
        /// A null Document or provider counts as not a PCB library.
        /// </summary>
        public bool IsPcbLibrary => Document?.DocumentDataProvider?.IsPcbLibrary == true;

        public override bool ShowStackupToolbar => !IsPcbLibrary && !Document.IsReadOnly;
    }
}
