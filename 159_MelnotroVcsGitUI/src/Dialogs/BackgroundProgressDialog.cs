using System;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    /// <summary>
    /// Same that <see cref="ProgressDialog"/>, but to use if you don't want/can't execute Show() in MainThread.
    /// </summary>
    public class BackgroundProgressDialog : BackgroundDialogBase, IProgressDialog
    {
        public BackgroundProgressDialog(Func<IProgressMonitorView> viewFactory, IProgressMonitorViewModel viewModel)
            : base(viewFactory, viewModel)
        {
            // The view model is kept here as well as handed to the base, so Title can read and
            // write it without going through the view.
            ViewModel = viewModel;
        }

        public string Title
        {
            get => ViewModel.Title;
            set => ViewModel.Title = value;
        }

        public IProgressMonitorViewModel ViewModel { get; private set; }

        /// <summary>
        /// Disposing closes the dialog, so a using block around the dialog ends it even when the
        /// work throws.
        /// </summary>
        public void Dispose() => Close();
    }
}
