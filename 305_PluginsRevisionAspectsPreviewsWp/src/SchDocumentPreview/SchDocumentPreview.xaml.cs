/*
 * Schematic document preview view; its view model is assigned as DataContext before
 * InitializeComponent builds the XAML bindings.
 */
using System.Windows.Controls;

namespace Plugins.RevisionAspects.Previews.Wpf.SchDocumentPreview
{
    public partial class SchDocumentPreview : UserControl
    {
        public SchDocumentPreview(SchDocumentPreviewViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
