/*
 * Wraps a create-repository view, binds it to its view model at construction, and reduces the
 * view's nullable dialog result to a plain bool.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    public class CreateRepositoryDialog : ICreateRepositoryDialog
    {
        private readonly ICreateRepositoryView view;

        public CreateRepositoryDialog()
        {
        }

        public CreateRepositoryDialog(ICreateRepositoryView createRepositoryView, ICreateRepositoryViewModel gitCreateRepositoryViewModel)
        {
            view = createRepositoryView;

            view.DataContext = gitCreateRepositoryViewModel;
        }

        public bool ShowDialog()
        {
            var result = view.ShowDialog();
            // A null result counts as cancelled and returns false.
            if (result != null)
            {
                return (bool)result;
            }
            return false;
        }
    }
}
