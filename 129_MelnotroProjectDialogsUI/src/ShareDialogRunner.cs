/*
 * Initializes the share view model with the model given at construction and shows the dialog,
 * returning the dialog service's result; the stopwatch measures only the setup before Show.
 */
using System;
using System.Diagnostics;
using Autofac;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>Shows the share dialog of the project the model describes.</summary>
    public class ShareDialogRunner
    {
        private readonly IContainer container;
        private readonly ShareProjectModel model;

        public ShareDialogRunner(IContainer container, ShareProjectModel model)
        {
            this.container = container;
            this.model = model;
        }

        public bool Run(Stopwatch showDialogStopwatch)
        {
            var viewModel = container.Resolve<ShareDialogViewModel>();
            // The value Init returns is discarded.
            _ = viewModel.Init(model);
            var dialog = new ShareProjectDialog { DataContext = viewModel };
            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = dialog;

            showDialogStopwatch.Stop();
            // Unlike the other runners, no earlier elapsed time is added; only this stopwatch's
            // time is reported.
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Dialogs.ShareProject.Open", Convert.ToInt32(showDialogStopwatch.ElapsedMilliseconds));
            return dialogService.Show();
        }
    }
}
