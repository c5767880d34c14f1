/*
 * Shows a document revision's preview: the control binds to its view model and hosts that model's
 * Windows Forms viewer inside WPF.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace Plugins.RevisionAspects.Previews.Wpf.DocumentPreview
{
    /// <summary>The document preview aspect: the preview host's viewer.</summary>
    public class DocumentPreview : UserControl
    {
        public DocumentPreview(DocumentPreviewViewModel viewModel)
        {
            DataContext = viewModel;
            Content = new WindowsFormsHost { Child = viewModel.MiniViewer };
        }
    }
}
