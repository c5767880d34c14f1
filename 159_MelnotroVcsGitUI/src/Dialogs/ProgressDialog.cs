/*
 * Shows a progress monitor view whose title lives on the view model. Disposing the dialog closes
 * the view, so a using block closes it when the block ends.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    public class ProgressDialog : IProgressDialog
    {
        private readonly IProgressMonitorView view;

        public ProgressDialog(IProgressMonitorView view, IProgressMonitorViewModel viewModel)
        {
            this.view = view;
            ViewModel = viewModel;
        }

        public string Title
        {
            get => ViewModel.Title;
            set => ViewModel.Title = value;
        }

        public IProgressMonitorViewModel ViewModel { get; private set; }

        public void Dispose() => Close();

        public void Show() => view.ShowDialog();

        public void Close() => view.Close();
    }
}
