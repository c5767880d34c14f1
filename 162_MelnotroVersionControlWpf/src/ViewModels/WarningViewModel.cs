/*
 * Base for a warning banner whose IsVisible, ShowDetails and OpenDialogCommand all route to
 * virtual hooks. Here those hooks return false or do nothing, and derived classes override them
 * and set WarningMessage through its protected setter.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

public class WarningViewModel : NotifyPropertyChangedBase
{
    private string warningMessage;

    public string WarningMessage
    {
        get => warningMessage;
        protected set => Set(ref warningMessage, value);
    }

    /// <summary>
    /// Recomputed on every read; no change notification is raised for it here.
    /// </summary>
    public bool IsVisible => GetIsVisible();

    public bool ShowDetails => GetShowDetails();

    public ICommand OpenDialogCommand { get; }

    public WarningViewModel()
    {
        OpenDialogCommand = new SimpleCommand(OpenDialog);
    }

    protected virtual bool GetIsVisible() => false;

    protected virtual bool GetShowDetails() => false;

    protected virtual void OpenDialog()
    {
    }
}
