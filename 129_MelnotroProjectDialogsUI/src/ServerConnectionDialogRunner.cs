/*
 * Resolves the view model and dialog service, sets whether the custom server entry is hidden, and
 * loads the saved UI settings. It then shows the dialog and saves the settings again before
 * returning the result.
 */
using Autofac;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.ServerConnectionDialog;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>Shows the server connection dialog; true once a connection is made from it.</summary>
    public class ServerConnectionDialogRunner
    {
        private readonly IContainer container;

        public ServerConnectionDialogRunner(IContainer container)
        {
            this.container = container;
        }

        public bool Run() => DoRun(false);

        /// <summary>The same without the custom server entry.</summary>
        public bool RunHideCustom() => DoRun(true);

        private bool DoRun(bool hideCustom)
        {
            var viewModel = container.Resolve<ServerConnectionDialogViewModel>();
            // HideCustom is set before LoadUISettings, so the settings load into a view model that
            // already hides or shows the custom entry.
            viewModel.HideCustom = hideCustom;
            viewModel.LoadUISettings();
            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = new ServerConnectionDialog { DataContext = viewModel };
            var result = dialogService.Show();
            // Settings are saved whether the dialog was confirmed or cancelled.
            viewModel.SaveUISettings();
            return result;
        }
    }
}
