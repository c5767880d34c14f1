/*
 * Backs a dialog with an OK button and a help button. OK sets DialogResult to true, and that
 * setter raises OnDialogResultSet with the new value for subscribers. The help command asks
 * ProcessHelper to start a process on the fixed help address. The two don't-show-again flags are
 * plain auto-properties with no notification.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

public class SVNRetiredViewModel : NotifyPropertyChangedBase, ISVNRetiredViewModel, IDialogViewModel
{
    private const string VCSMigrationHelpUrl = "https://docs.example/documentation/designer/making-existing-project-available-in-workspace#moving-from-external-vcs-to-workspace-native-vcs";
    private bool? dialogResult;
    private ICommand okCommand;
    private ICommand openHelpCommand;
        
    public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

    public bool? DialogResult
    {
        get => dialogResult;
        set
        {
            // The event is raised only when Set returns true.
            if (Set(ref dialogResult, value))
            {
                OnDialogResultSet?.Invoke(this, new WpfServerDialogResultArgs(value));
            }
        }
    }
     
    public bool AllowDontShowThisAgain { get; set; }
    public bool DontShowThisAgain { get; set; }

    /// <summary>
    /// Both commands are built on first read and cached in their fields, so later reads return the
    /// same instance.
    /// </summary>
    public ICommand OKCommand => okCommand ??= new SimpleCommand(OKCommandExecute);
    public ICommand OpenHelpCommand => openHelpCommand ??= new SimpleCommand(OpenHelpCommandExecute);

    private void OpenHelpCommandExecute() => ProcessHelper.SafeStartProcess(VCSMigrationHelpUrl);

    private void OKCommandExecute()
    {
        DialogResult = true;
    }
}
