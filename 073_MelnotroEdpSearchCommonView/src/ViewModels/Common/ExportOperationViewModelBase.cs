/*
 * Serves as a base view model for an export action that a view binds to. Text, Enabled and Visible
 * raise change notifications through Set, and derived classes supply the Export command and
 * override RefreshState.
 */
using Melnotro.Controls.Wpf;
using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class ExportOperationViewModelBase : NotifyPropertyChangedBase
{
    /// <summary>
    /// This single static instance has no text and a null Export command, and is shared by every
    /// holder that uses it as a placeholder.
    /// </summary>
    public static readonly ExportOperationViewModelBase Empty = new();

    private string text;
    private bool enabled;
    private bool visible;

    public string Text
    {
        get => text;
        set => Set(ref text, value);
    }

    public bool Enabled
    {
        get => enabled;
        set => Set(ref enabled, value);
    }

    public bool Visible
    {
        get => visible;
        set => Set(ref visible, value);
    }

    public ICommand Export { get; protected set; }

    public virtual void RefreshState()
    {
    }
}
