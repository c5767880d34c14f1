/*
 * The entity selected in the open dialog, with commands to open it, open it to a custom path,
 * clone it or clone it externally, events for opening its managed or local folder, and flags that
 * enable options.
 */
using System;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.Controls.Wpf;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

public interface ISelectedItemManagerViewModel
{
    NotifyPropertyChangedBase Entity { get; set; }

    ICommand OpenCommand { get; }

    ICommand OpenToCustomPathCommand { get; }

    ICommand CloneCommand { get; }

    ICommand ExternalCloneCommand { get; }

    OpenDialogMode DialogMode { get; }

    event EventHandler OpenManagedFolder;

    event EventHandler OpenLocalFolder;

    bool IsEnabledOpenProjectCopy { get; }

    bool IsEnabledNoLoadHistory { get; }
}
