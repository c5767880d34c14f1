/*
 * Snippet preview view, bound to its view model, which becomes DataContext before
 * InitializeComponent runs.
 */
using System.Windows.Controls;

namespace Plugins.RevisionAspects.Previews.Wpf.SnippetPreview
{
    public partial class SnippetPreview : UserControl
    {
        public SnippetPreview(SnippetPreviewViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
