/*
 * Runs the clone-project dialog for a source project after checking that the user may download it,
 * reports how long the dialog took to open, and exposes the cloned project on success. One
 * CloneDialogViewModel is resolved in the constructor and re-initialized with each source project,
 * so repeated runs on the same runner reuse that view model.
 */
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.CloneDialog;
using Autofac;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Melnotro.ProjectDialogs.UI
{
    public class CloneDialogRunner
    {
        private readonly IContainer container;
        private readonly CloneDialogViewModel dialogViewModel;

        public ClonedManagedProject ClonedProject { get; private set; }
        
        public CloneDialogRunner(IContainer container)
        {
            this.container = container;
            this.dialogViewModel = container.Resolve<CloneDialogViewModel>();
        }

        private bool CheckCloneRights(Project project)
        {
            var connectionProvider = container.Resolve<IActiveConnectionProvider>();

            // Rights are assumed whenever advanced sharing is off, and only when it is on does
            // CanDownload decide. For example, IsAdvancedSharingSupport true with CanDownload
            // false gives false and shows the warning.
            bool hasCloneRights = (!connectionProvider.IsAdvancedSharingSupport || project.CanDownload);
            if (!hasCloneRights)
            {
                var taskDialogProvider = container.Resolve<ITaskDialogProvider>();
                
                // The warning offers to open the project on the web. Choosing it sends the project
                // and vault GUIDs, separated by '|', to the workspace manager's show-in-web
                // command, and the check still fails.
                bool openProjectInWeb = taskDialogProvider.RunWarningTaskDialog(Properties.Resources.UnableToMakeACopyOfTheProject, "You do not have permissions to download this project.", Properties.Resources.NotPossibleToMakeACopyOfTheProject, new List<string> { "Open in Melnotro 365\nThe project will be opened for viewing in your default web browser" }, hideCancelButton: false) == TaskDialogResult.OpenInAIf;
                if (openProjectInWeb)
                {
                    var sParam = $"ManagedProjectGUID={project.GUID}|VaultGUID={connectionProvider.VaultGuid}";
                    DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ShowInWebUI", sParam, null);
                }
            }

            return hasCloneRights;
        }

        public bool Run(Project sourceProject, Stopwatch showDialogStopwatch, long showDialogElapsedTime)
        {
            if (!CheckCloneRights(sourceProject))
            {
                return false;
            }
            
            dialogViewModel.Init(sourceProject);

            var dialog = new CloneProjectDialog
            {
                DataContext = dialogViewModel
            };

            var dialogService = container.Resolve<IMainDialogService>();
            dialogService.Dialog = dialog;
            
            // The stopwatch is stopped before Show, so the reported open time leaves out the time
            // the user spends in the modal dialog. The sum is converted to int, which throws
            // OverflowException past int.MaxValue milliseconds. No timing is reported when the
            // rights check fails.
            showDialogStopwatch.Stop();
            
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Dialogs.CloneProject.Open", Convert.ToInt32(showDialogStopwatch.ElapsedMilliseconds + showDialogElapsedTime));
            
            var isSuccess = dialogService.Show();
            if (!isSuccess)
            {
                return false;
            }

            // A confirmed dialog must leave a ClonedManagedProject in Result; anything else, null
            // included, throws.
            if (dialogService.Result is ClonedManagedProject clonedProject)
            {
                ClonedProject = clonedProject;
                return true;
            }
            else
            {
                throw new Exception("Unknown result");
            }
        }
    }
}
