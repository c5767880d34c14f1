/*
 * Tracks the selected item and turns the open, open-to-path and clone commands into
 * IDialogCommands calls chosen by that item's type. Setting Entity re-raises notifications for the
 * properties derived from it. Managed and shared projects flagged IsWebViewerOnly go to the web
 * viewer instead of a regular open. Folders are not opened here; they raise OpenManagedFolder or
 * OpenLocalFolder for a listener to handle.
 */
using System;
using System.Windows.Input;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.Controls.Wpf;
using Autofac;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog;

public class SelectedItemManagerViewModel : NotifyPropertyChangedBase, ISelectedItemManagerViewModel
{
    private readonly IDialogCommands dialogCommands;
    private NotifyPropertyChangedBase entity;
    
    public SelectedItemManagerViewModel(IDialogCommands dialogCommands)
    {
        this.dialogCommands = dialogCommands;
        // OpenCommand is the only command with a can-execute check; the others silently do nothing
        // for unsupported selections.
        OpenCommand = new SimpleCommand(OpenSelected, CanOpenSelected);
        OpenToCustomPathCommand = new SimpleCommand(OpenSelectedToCustomPath);
        CloneCommand = new SimpleCommand(CloneSelected);
        ExternalCloneCommand = new RelayCommand<MenuItem>(ExternalCloneSelected);
    }
    
    public NotifyPropertyChangedBase Entity
    {
        get => entity;
        // Every property computed from Entity is named here so bindings refresh when the selection
        // changes.
        set => SetAndNotifyChangedProperties(ref entity, value, nameof(Entity), nameof(IsManagedProjectSelected), nameof(IsWebViewerOnlyProjectSelected), nameof(IsEnabledOpenProjectCopy), nameof(IsEnabledNoLoadHistory));
    }
    
    public bool IsManagedProjectSelected => Entity is ProjectViewModel || Entity is SharedProjectViewModel;

    /// <summary>
    /// Property patterns make a null Entity or any other type yield false.
    /// </summary>
    public bool IsWebViewerOnlyProjectSelected => (Entity as ProjectViewModel is { IsWebViewerOnly: true }) || (Entity as SharedProjectViewModel is { IsWebViewerOnly: true });

    public OpenDialogMode DialogMode => OpenDialogMode.Normal;

    public ICommand OpenCommand { get; }
    public ICommand OpenToCustomPathCommand { get; }
    public ICommand CloneCommand { get; }
    public ICommand ExternalCloneCommand { get; }

    public event EventHandler OpenManagedFolder;
    public event EventHandler OpenLocalFolder;

    private void OpenSelected()
    {
        // Order matters: the web-viewer-only cases must precede the plain cases of the same type,
        // or those projects would open normally. Unlisted types, including null, do nothing.
        switch (Entity)
        {
            case ProjectViewModel { IsWebViewerOnly: true } webviewerProject:
                dialogCommands.OpenProjectInWebViewer(webviewerProject);
                break;
            case ProjectViewModel project:
                dialogCommands.OpenProject(project);
                break;
            case LocalProjectViewModel localProject:
                dialogCommands.OpenProject(localProject);
                break;
            case FolderViewModel _:
                OpenManagedFolder?.Invoke(this, new EventArgs());
                break;
            case LocalFolderViewModel _:
                OpenLocalFolder?.Invoke(this, new EventArgs());
                break;
            case SharedProjectViewModel { IsWebViewerOnly: true} webviewerSharedProject:
                dialogCommands.OpenProjectInWebViewer(webviewerSharedProject);
                break;
            case SharedProjectViewModel sharedProject:
                dialogCommands.OpenProject(sharedProject);
                break;
        }
    }

    private bool CanOpenSelected()
    {
        // Mirrors the types OpenSelected handles; shared projects count through
        // IsManagedProjectSelected.
        return IsManagedProjectSelected
               || Entity is LocalProjectViewModel
               || Entity is FolderViewModel
               || Entity is LocalFolderViewModel;
    }

    private void OpenSelectedToCustomPath()
    {
        // Only managed and shared projects support a custom path; local projects and folders are
        // ignored.
        switch (Entity)
        {
            case ProjectViewModel project:
                dialogCommands.OpenProjectToCustomPath(project);
                break;
            case SharedProjectViewModel sharedProject:
                dialogCommands.OpenProjectToCustomPath(sharedProject);
                break;
        }
    }

    private void CloneSelected()
    {
        // Cloning is limited to ProjectViewModel; shared and local projects are skipped.
        var project = Entity as ProjectViewModel;

        if (project != null)
        {
            dialogCommands.CloneProject(project);
        }
    }

    private void ExternalCloneSelected(MenuItem workflowMenuItem)
    {
        if (Entity is ProjectViewModel project)
        {
            // The menu item supplied as the command parameter is passed along with the project.
            dialogCommands.ExternalCloneProject(workflowMenuItem, project);
        }
    }

    public bool IsEnabledOpenProjectCopy
    {
        get
        {
            // Only a ProjectViewModel that is not web-viewer-only enables opening a copy; shared
            // projects and all other selections give false.
            switch (Entity)
            {
                case ProjectViewModel project:
                    return !project.IsWebViewerOnly;
            }

            return false;
        }
    }

    public bool IsEnabledNoLoadHistory => false;
}
