/*
 * Shows the project-choosing dialog on the calling thread's WPF dispatcher and, when the user
 * confirms, exposes the picked project through SelectedProject. The view model and dialog service
 * come from the Autofac container. UI settings are loaded before the modal show and saved after
 * it.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog;
using Autofac;
using System;
using System.Windows.Threading;

namespace Melnotro.ProjectDialogs.UI
{
    public class ChooseDialogRunner
    {
        private readonly IContainer container;

        public ChooseDialogRunner(IContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Returns true only when the dialog was confirmed and left a ChosenProject in the
        /// service's Result. The focusedCategory value is passed to the view model's settings load;
        /// settings are saved even after a cancel.
        /// </summary>
        public bool Run(string focusedCategory = null)
        {
            return Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                return DoRun(focusedCategory);
            });
        }

        /// <summary>
        /// Set only on a confirmed run, so after a cancel it keeps whatever an earlier run stored.
        /// </summary>
        public ChosenProject SelectedProject { get; private set; }

        private bool DoRun(string focusedCategory)
        {
            var viewModel = container.Resolve<OpenProjectDialogViewModel>();
            var dialog = new ChooseProjectDialog
            {
                DataContext = viewModel
            };

            viewModel.LoadUISettings(focusedCategory);

            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = dialog;
            var dialogResult = dialogService.Show();

            viewModel.SaveUISettings();

            if (!dialogResult)
            {
                return false;
            }

            if (dialogService.Result is ChosenProject selectedProject)
            {
                SelectedProject = selectedProject;
                return true;
            }
            else
            {
                throw new Exception("Chosen project is not set");
            }
        }
    }
}
