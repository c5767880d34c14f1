using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.UI.ViewModels;

namespace Melnotro.Vcs.Git.UI.Views
{
    /// <summary>
    /// Shows the progress of a long Git operation; the view model is its data context.
    /// </summary>
    public partial class ProgressMonitorView : Window, IProgressMonitorView
    {
        public ProgressMonitorView(ProgressMonitorViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
