/*
 * Shows the merge view over a set of conflicted files and, once the user confirms, returns the
 * files as the view model then holds them.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    /// <summary>
    /// Dialog that warns user about conflict, and ask him how to handle each file.
    /// </summary>
    internal class MergeDialog : IMergeDialog
    {
        private readonly IMergeView view;
        private readonly IMergeViewModel viewModel;

        public MergeDialog()
        {
        }

        public MergeDialog(IMergeView view, IMergeViewModel viewModel)
        {
            this.view = view;
            this.viewModel = viewModel;

            // link binding with viewmodel
            view.DataContext = viewModel;
        }

        public IEnumerable<ConflictData> ShowDialog(IEnumerable<ConflictData> conflictedFiles)
        {
            // The files are loaded before the view is shown, so the bound view has them when it
            // opens.
            viewModel.SetFiles(conflictedFiles);

            // A false or null result discards the choices and returns an empty sequence rather
            // than null, so callers can enumerate it directly.
            if (view.ShowDialog() == true)
            {
                return viewModel.GetFiles();
            }

            return Enumerable.Empty<ConflictData>();
        }
    }
}
