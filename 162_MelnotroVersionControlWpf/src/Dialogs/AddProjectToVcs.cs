/*
 * Wraps the dialog for adding a project to version control, committing it or updating it from the
 * server, over an injected view and view model. Every option property reads and writes straight
 * through to the view model, so the view model holds all the dialog's state. The constructor hands
 * the view, cast to a WPF UserControl, and the view model to the base dialog, then sets the window
 * title. Title and help topic depend on the dialog type and are recomputed when DialogType is set
 * through this class. Dispose forwards to the view model.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Interfaces.Views;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using Melnotro.VersionControl.Wpf.Properties;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using IVcsProjectInfo = Melnotro.VersionControl.Contracts.Interfaces.Models.IVcsProjectInfo;

namespace Melnotro.VersionControl.Wpf.Dialogs
{
    public class AddProjectToVcs : WpfServerDialog, IAddProjectToVcsDialog
    {
        private readonly IAddProjectToVcsViewModel viewModel;

        public bool IsKeepCheckedOut
        {
            get => viewModel.IsKeepCheckedOut;
            set => viewModel.IsKeepCheckedOut = value;
        }

        public string Comment
        {
            get => viewModel.Comment;
            set => viewModel.Comment = value;
        }

        public bool IsShowCommentSection
        {
            get => viewModel.IsShowCommentSection;
            set => viewModel.IsShowCommentSection = value;
        }

        public bool IsShowCheckOutSection
        {
            get => viewModel.IsShowCheckOutSection;
            set => viewModel.IsShowCheckOutSection = value;
        }

        public bool AlwaysSelectConflictedFiles
        {
            get => viewModel.AlwaysSelectConflictedFiles;
            set => viewModel.AlwaysSelectConflictedFiles = value;
        }

        public bool IsTasksSupported => viewModel.IsTasksSupported;

        public IReadOnlyCollection<IVcsProjectInfo> ProjectFolders
        {
            get => viewModel.Projects;
            set => viewModel.Projects = value;
        }

        public bool HideProjectFilesNotInProject
        {
            get => viewModel.HideProjectFilesNotInProject;
            set => viewModel.HideProjectFilesNotInProject = value;
        }

        public string ProjectFullPath
        {
            get => viewModel.ProjectFullPath;
            set => viewModel.ProjectFullPath = value;
        }

        public DialogType DialogType
        {
            get => viewModel.DialogType;
            set
            {
                // The view model is updated before the title is refreshed because UpdateFormTitle
                // reads the type back from the view model. Setting the type on the view model
                // directly would leave the title stale.
                viewModel.DialogType = value;
                UpdateFormTitle();
            }
        }

        public bool IsCommitAvailable => viewModel.IsCommitAvailable;

        public bool IsPushAvailable
        {
            get => viewModel.IsPushAvailable;
            set => viewModel.IsPushAvailable = value;
        }

        public IEnumerable<string> SelectedFilesList
        {
            get => viewModel.SelectedFilesList;
            set => viewModel.SelectedFilesList = value;
        }

        public bool IsSaveToServerDialog
        {
            get => viewModel.IsSaveToServerDialog;
            set => viewModel.IsSaveToServerDialog = value;
        }

        /// <summary>
        /// The `as` cast yields null when the view is not a UserControl, and that null is passed to
        /// the base dialog.
        /// </summary>
        public AddProjectToVcs(IAddProjectToVcsView view, IAddProjectToVcsViewModel viewModel) : base(view as System.Windows.Controls.UserControl, viewModel)
        {
            this.viewModel = viewModel;
            // Runs once with whatever state the view model already has. Later changes to
            // IsSaveToServerDialog or ProjectFullPath do not refresh the title until DialogType is
            // set again.
            UpdateFormTitle();
        }

        public IVcsFileNames GetSelectedFiles()
        {
            return viewModel.GetSelectedFiles();
        }

        public void SetExternalFiles(IExternalFiles externalFiles)
        {
            viewModel.SetExternalFiles(externalFiles);
        }

        public void SetDuplicatedProjectFiles(IEnumerable<string> duplicatedProjectFiles)
        {
            viewModel.SetDuplicatedProjectFiles(duplicatedProjectFiles);
        }

        public void SetExternalRepoStructureWarningVisibility(bool isVisible)
        {
            viewModel.SetExternalRepoStructureWarningVisibility(isVisible);
        }

        protected override void SetSize()
        {
            // The dialog opens at 500 by 500 and cannot be shrunk below 392 by 400.
            Size = new System.Windows.Size(500, 500);
            MinimumSize = new System.Windows.Size(392, 400);
        }

        public void Dispose()
        {
            // The field is set only in the constructor, so it is null here only if a null view
            // model was injected.
            viewModel?.Dispose();
        }

        private void UpdateFormTitle()
        {
            switch (viewModel.DialogType)
            {
                case DialogType.Add:
                    Title = Resources.AddProjectToVcsForm_Title;
                    HelpName = "ImportForm";
                    break;
                case DialogType.Commit:
                    // The save-to-server variant names the document in the title.
                    if (IsSaveToServerDialog)
                    {
                        // Falls back to the word "files" when the path is empty or no file exists
                        // there. For example, "C:\proj\Main.prj" becomes "Main".
                        string docName = string.IsNullOrEmpty(ProjectFullPath) || !File.Exists(ProjectFullPath) ? "files": Path.GetFileNameWithoutExtension(ProjectFullPath);
                        Title = string.Format(Resources.CommitProjectToVcsForm_TitleSaveToServer, docName);
                    }
                    else
                    {
                        Title = Resources.CommitProjectToVcsForm_Title;
                    }

                    HelpName = "CommitForm";
                    break;
                case DialogType.Update:
                    Title = Resources.UpdateProjectFromVcsForm_Title;
                    HelpName = "UpdateForm";
                    break;
                // Any other dialog type leaves Title and HelpName as they were.
                default:
                    return;
            }
        }
    }
}
