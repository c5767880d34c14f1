using Autofac;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>
    /// Shows the open project dialog on its focused place; the project picked (an
    /// OpeningLocalProject, OpeningManagedProject or OpeningSharedProject) is the result.
    /// </summary>
    public class OpenDialogRunner
    {
        private readonly IContainer container;

        public OpenDialogRunner(IContainer container)
        {
            this.container = container;
        }

        public object Result { get; private set; }

        public bool Run(string focusedCategory)
        {
            var viewModel = container.Resolve<OpenProjectDialogViewModel>();
            var dialog = new OpenProjectDialog { DataContext = viewModel };
            viewModel.LoadUISettings(focusedCategory);

            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = dialog;
            var result = dialogService.Show();
            viewModel.SaveUISettings();

            Result = result ? dialogService.Result : null;
            return result;
        }
    }
}
