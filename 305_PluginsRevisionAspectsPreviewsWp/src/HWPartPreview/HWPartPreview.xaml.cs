/*
 * Hosts the preview view and sets the given view model as DataContext before loading the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Plugins.RevisionAspects.Previews.Wpf.HWPartPreview
{
    public partial class HWPartPreview : UserControl
    {
        public HWPartPreview(HWPartPreviewViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
