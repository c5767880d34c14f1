/*
 * Turns the user's pick in the choose dialog into the dialog's result. Each working OpenProject
 * overload builds a ChosenProject from a managed project, a local project view model or a path,
 * puts it in the dialog service's Result and closes the window, which makes MainDialogService.Show
 * return true. The remaining operations throw InvalidOperationException here: opening to a working
 * copy or custom path, cloning, external cloning and opening in the web viewer.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using System;
using IManagedProject = Melnotro.ProjectDialogs.Interfaces.IManagedProject;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ChooseDialog
{
    public class DialogCommands : IDialogCommands
    {
        private readonly IMainDialogService dialogService;
        private readonly ILocalProjectsProvider localProjectsProvider;
        private readonly IProjectTypeMapper projectTypeMapper;

        public DialogCommands(IMainDialogService dialogService, ILocalProjectsProvider localProjectsProvider, IProjectTypeMapper projectTypeMapper)
        {
            this.dialogService = dialogService;
            this.localProjectsProvider = localProjectsProvider;
            this.projectTypeMapper = projectTypeMapper;
        }

        public void OpenProject(IManagedProject project)
        {
            // A managed project carries no local path, so Path stays unset, and the type string is
            // copied as it is instead of going through projectTypeMapper.
            dialogService.Result = new ChosenProject
            {
                Guid = project.Guid,
                Name = project.Name,
                Type = project.ProjectType
            };
            // Result is set before Close so that it is already non-null when ShowDialog returns
            // inside Show.
            dialogService.Close();
        }

        public void OpenProject(LocalProjectViewModel project)
        {
            // The managed GUID comes from the wrapped Dto, and projectTypeMapper converts the
            // local type to its string form.
            dialogService.Result = new ChosenProject()
            {
                Path = project.Path,
                Guid = project.Dto.ManagedProjectGuid,
                Name = project.Name,
                Type = projectTypeMapper.ToString(project.Type)
            };
            dialogService.Close();
        }

        public void OpenProject(string projectPath)
        {
            // The stored local project for this path supplies GUID, name and type, while Path is
            // the argument as passed.
            var localProject = localProjectsProvider.GetProjectByPath(projectPath);
            dialogService.Result = new ChosenProject
            {
                Path = projectPath,
                Guid = localProject.ManagedProjectGuid,
                Name = localProject.Name,
                Type = projectTypeMapper.ToString(localProject.Type)
            };
            dialogService.Close();
        }

        /// <summary>
        /// Opening to a given working copy directory is not offered in this dialog, so the call
        /// throws.
        /// </summary>
        public void OpenProject(IManagedProject project, string workingCopyDir)
        {
            throw new InvalidOperationException();
        }

        public void OpenProjectToCustomPath(IManagedProject project)
        {
            throw new InvalidOperationException();
        }

        public void CloneProject(IManagedProject project)
        {
            throw new InvalidOperationException();
        }

        public void ExternalCloneProject(MenuItem workflowMenuItem, IManagedProject project)
        {
            throw new InvalidOperationException();
        }

        public void OpenProjectInWebViewer(IManagedProject project)
        {
            throw new InvalidOperationException();
        }
    }
}
