/*
 * Hosts the publish dialog window, setting the given view model as its DataContext before the
 * XAML-defined content is loaded.
 */
using Melnotro.Controls.Wpf;
using Workflow.ViewModels;

namespace Workflow.Views
{
    /// <summary>
    /// Interaction logic for EdaPublishDialog.xaml
    /// </summary>
    public partial class EdaPublishDialog : Window
    {
        public EdaPublishDialog(EdaPublishDialogViewModel viewModel)
            : base()
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
