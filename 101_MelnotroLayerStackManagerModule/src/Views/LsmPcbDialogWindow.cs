using System;
using System.Windows;
using System.Windows.Interop;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.LayerStackManager.Module.DxpIntegration;
using Melnotro.LayerStackManager.Module.ViewModels;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.Views
{
    /// <summary>
    /// The dialog an SDK caller opens over a board's layer stack document (ILayerStackDocument.
    /// ShowDialog): the document's editor over the dialog's view model, in a window of its own with
    /// its own UI container. The view model's close (Cancel) closes the window.
    /// </summary>
    public class LsmPcbDialogWindow : Window
    {
        private readonly Melnotro.Infrastructure.Composition.IDIContainer documentUIContainer;

        public LsmPcbDialogWindow(IStackupDocumentInternal document)
        {
            Title = document.DocumentName;
            documentUIContainer = UIHelper.CreateDocumentUIContainer(document, new WindowReference(this));

            var viewModel = documentUIContainer.Resolve<LsmPcbDialogViewModel>();
            viewModel.CloseEvent += (s, e) => Close();

            var view = new LsmDocumentEditorView { DataContext = viewModel };
            UIContainer.SetDIContainer(view, documentUIContainer);
            Content = view;
            Closed += (s, e) => documentUIContainer.Dispose();
        }

        /// <summary>
        /// Owns the dialog by a native window (the host's main window), so it stays above it.
        /// </summary>
        public void SetOwnerWindow(IntPtr ownerHandle) => new WindowInteropHelper(this).Owner = ownerHandle;
    }
}
