/*
 * Commands the open dialog can run on a chosen project: open a local project, open a managed
 * project (optionally into a given working-copy folder or a custom path), open a plain path, open
 * in a web viewer, clone, and run an external clone started from a workflow menu item.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

public interface IDialogCommands
{
    void OpenProject(LocalProjectViewModel project);
    void OpenProject(Melnotro.ProjectDialogs.Interfaces.IManagedProject project);
    void OpenProjectInWebViewer(Melnotro.ProjectDialogs.Interfaces.IManagedProject project);
    void OpenProject(Melnotro.ProjectDialogs.Interfaces.IManagedProject project, string workingCopyDir);
    void OpenProject(string projectPath);
    void OpenProjectToCustomPath(Melnotro.ProjectDialogs.Interfaces.IManagedProject project);
    void CloneProject(Melnotro.ProjectDialogs.Interfaces.IManagedProject project);
    void ExternalCloneProject(MenuItem workflowMenuItem, Melnotro.ProjectDialogs.Interfaces.IManagedProject project);
}
