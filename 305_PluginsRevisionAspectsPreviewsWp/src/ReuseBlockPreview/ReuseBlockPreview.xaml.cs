/*
 * Reuse-block preview view; DataContext is set before InitializeComponent, so XAML bindings find
 * the view model while loading.
 */
using System.Windows.Controls;

namespace Plugins.RevisionAspects.Previews.Wpf.ReuseBlockPreview
{
    public partial class ReuseBlockPreview : UserControl
    {
        public ReuseBlockPreview(ReuseBlockPreviewViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
