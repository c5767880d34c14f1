/*
 * Resolves the create-project view model and the dialog service from the container, initializes
 * the view model on the focused category and reports the opening time. It then shows the dialog
 * modally and, on confirmation, copies the project result and validation duration out.
 */
using System;
using System.Diagnostics;
using Autofac;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>Shows the create project dialog on its focused category; the project made is the result.</summary>
    public class CreateDialogRunner
    {
        private readonly IContainer container;

        public CreateDialogRunner(IContainer container)
        {
            this.container = container;
        }

        public CreateProjectResult Result { get; private set; }

        public long ValidateDuration { get; private set; }

        public bool Run(string focusedCategory, Stopwatch showDialogStopwatch, long showDialogElapsedTime)
        {
            var viewModel = container.Resolve<CreateProjectDialogViewModel>();
            viewModel.Init(focusedCategory);
            var dialog = new CreateProjectDialog { DataContext = viewModel };
            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = dialog;

            // Stopping the watch before Show keeps the user's time in the dialog out of the
            // reported open time, which adds the elapsed time measured before this call.
            // Convert.ToInt32 throws if the sum exceeds int.MaxValue milliseconds.
            showDialogStopwatch.Stop();
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Dialogs.CreateProject.Open",
                Convert.ToInt32(showDialogStopwatch.ElapsedMilliseconds + showDialogElapsedTime));
            // A cancelled run leaves Result and ValidateDuration as they were.
            if (!dialogService.Show())
                return false;

            // Any result that is not a CreateProjectResult, null included, throws.
            Result = dialogService.Result as CreateProjectResult ?? throw new Exception("Unknown result");
            ValidateDuration = viewModel.ValidateDuration;
            return true;
        }
    }
}
