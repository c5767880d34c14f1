/*
 * Drives the dialog that lists duplicated files of the focused project and deletes the ones marked
 * for removal. The constructor reads the folder of the workspace's focused project. Initialize
 * must then be called with candidate paths: it keeps only files that exist and hides the action
 * selector on the first one. OkCommand deletes each visible file set to Remove, then sets the
 * dialog result to true and closes the dialog through the dialog service. The other two commands
 * open the project folder or a help topic.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.DuplicatedProjectFilesDialog
{
    public class DuplicatedProjectFilesDialogViewModel : NotifyPropertyChangedBase
    {
        #region Fields
        private readonly IMainDialogService dialogService;
        private string projectFolder;
        #endregion

        #region Ctor
        public DuplicatedProjectFilesDialogViewModel(IMainDialogService dialogService)
        {
            DuplicatedFiles = new List<DuplicatedProjectFileInfoViewModel>();
            OkCommand = new SimpleCommand(Ok);
            OpenProjectFolderCommand = new SimpleCommand(OpenProjectFolder);
            OpenCloneDetailsCommand = new SimpleCommand(OpenCloneDetails);

            this.dialogService = dialogService;

            // The null-conditional chain leaves the path null when no project has focus.
            // projectFolder then stays null and OpenProjectFolder does nothing.
            var focusedProjectPath = DXP.GlobalVars.Client.GetDXPWorkspace().DM_FocusedProject()?.DM_ProjectFullPath();

            if (!string.IsNullOrEmpty(focusedProjectPath))
            {
                projectFolder = System.IO.Path.GetDirectoryName(focusedProjectPath);
            }
        }

        #endregion

        #region Methods
        public void Initialize(List<string> duplicatedFiles)
        {
            // Paths missing on disk are dropped here, so an input that is empty or made only of
            // missing paths gives an empty list.
            DuplicatedFiles = duplicatedFiles.Where(path => System.IO.File.Exists(path))
                                             .Select(file => new DuplicatedProjectFileInfoViewModel(file))
                                             .ToList();
            var firstFile = DuplicatedFiles.FirstOrDefault();
            if (firstFile != null)
            {
                // The first existing file is the one kept: its selector is hidden and Ok filters
                // it out.
                firstFile.IsChangeActionHidden = true;
            }
            // DuplicatedFiles has a plain private setter, so the change is raised by hand for
            // bindings.
            OnPropertyChanged(nameof(DuplicatedFiles));
        }

        private void Ok()
        {
            // The query runs lazily inside the loop. If File.Delete throws, the loop stops, and
            // Result and Close are never reached, so the dialog stays open.
            var filesToRemove = DuplicatedFiles.Where(fileInfo => !fileInfo.IsChangeActionHidden && fileInfo.FileAction == FileActionEnum.Remove);

            foreach (var file in filesToRemove)
            {
                System.IO.File.Delete(file.FilePath);
            }

            dialogService.Result = true;
            dialogService.Close();
        }

        private void OpenProjectFolder()
        {
            if (!string.IsNullOrEmpty(projectFolder) && System.IO.Directory.Exists(projectFolder))
            {
                ProcessHelper.SafeStartProcess(projectFolder);
            }
        }

        private void OpenCloneDetails()
        {
            HelpLogic.ShowHelp("WorkspaceManager", "CloneProjectDialogForm");
        }
        #endregion

        #region Properties
        public List<DuplicatedProjectFileInfoViewModel> DuplicatedFiles { get; private set; }
        #endregion

        #region Commands
        public ICommand OkCommand { get; }
        public ICommand OpenProjectFolderCommand { get; }
        public ICommand OpenCloneDetailsCommand { get; }
        #endregion
    }
}
