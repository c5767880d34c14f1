/*
 * Fills the view model's project section with defaults and wires MakeProjectAvailable to close the
 * dialog with a true result. After a confirmed run it copies the user's choices into the
 * properties; after a cancelled run those properties keep their earlier values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using Autofac;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.MakeAvailableOnServerDialog;
using RT_ClientServerInterface;
using RT_ProjectDialogs;
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>
    /// Shows the make-available-on-server dialog for a local project; what the user chose (name,
    /// description, server folder, repository and its folder, the ACL) is the result.
    /// </summary>
    public class MakeAvailableOnServerDialogRunner
    {
        private readonly IContainer container;

        public MakeAvailableOnServerDialogRunner(IContainer container)
        {
            this.container = container;
        }

        public string ProjectName { get; private set; }
        public string ProjectDescription { get; private set; }
        public string ProjectServerFolder { get; private set; }
        public IVcsDesignVault ProjectVcsDesignVault { get; private set; }
        public string ProjectRepositoryFolder { get; private set; }
        public bool UseSimpleSync { get; private set; }
        public long ExecuteElapsedTime { get; private set; }
        public bool ProjectDoMigrationFromExternalVcs { get; private set; }
        public IVcsDesignVault ProjectVcsDesignVaultForMigrateTo { get; private set; }
        /// <summary>
        /// Starts empty, so callers can enumerate the ACL list even when no run has been confirmed.
        /// </summary>
        public IEnumerable DefaultProjectAclList { get; private set; } = new object[0];

        public bool Run(string projectName, string projectFullPath, string baseVaultFolder, bool isExternalRepository,
            string externalRepositoryAddress, string projectRepositoryPath, Stopwatch showDialogStopwatch, long showDialogElapsedTime,
            IMakeAvailableOnlineValidator validator, IExternalFiles externalFiles)
        {
            var viewModel = container.Resolve<MakeAvailableOnServerDialogViewModel>();
            var project = viewModel.ProjectVm;
            project.Init();
            project.SetDefaultProjectName(projectName);
            project.ServerFolder = baseVaultFolder;
            // The repository folder default is applied only when a path is given; otherwise the
            // project keeps what Init set.
            if (!string.IsNullOrEmpty(projectRepositoryPath))
                project.SetDefaultRepositoryFolder(projectRepositoryPath);
            viewModel.SetExternalFiles(externalFiles);

            var dialogService = container.Resolve<IMainDialogService>();
            // Confirming in the view model marks the dialog result true and closes it, which is
            // how a confirmed run ends.
            viewModel.MakeProjectAvailable += (s, e) =>
            {
                dialogService.Result = true;
                dialogService.Close();
            };
            dialogService.Dialog = new MakeProjectAvailableOnServerDialog { DataContext = viewModel };
            // The stopwatch stops before Show, so the reported time covers setup plus the time
            // measured before this call, not the user's time in the dialog.
            showDialogStopwatch.Stop();
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Dialogs.MakeAvailableOnline.Open",
                Convert.ToInt32(showDialogStopwatch.ElapsedMilliseconds + showDialogElapsedTime));
            if (!dialogService.Show())
                return false;

            ProjectName = project.Name;
            ProjectDescription = project.Description;
            ProjectServerFolder = project.ServerFolder;
            // Without a repository folder, the vault is null and the folder is an empty string.
            ProjectVcsDesignVault = project.IsRepositoryFolderAvailable ? project.Repository.Provider : null;
            ProjectRepositoryFolder = project.IsRepositoryFolderAvailable ? project.RepositoryFolder : string.Empty;
            // Simple sync is exactly the opposite of the version-control choice.
            UseSimpleSync = !project.UseVersionControl;
            ExecuteElapsedTime = viewModel.ExecuteElapsedTime;
            // Migration needs both an external repository and an available repository folder. For
            // example, an external repository with no folder gives false and a null migrate-to
            // vault.
            ProjectDoMigrationFromExternalVcs = isExternalRepository && project.IsRepositoryFolderAvailable;
            ProjectVcsDesignVaultForMigrateTo = ProjectDoMigrationFromExternalVcs ? ProjectVcsDesignVault : null;
            // ToList copies the ACLs, so later changes in the view model don't alter this list.
            DefaultProjectAclList = project.GetProjectDefaultAcls().ToList();
            return true;
        }
    }
}
