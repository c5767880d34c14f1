/*
 * Bindable model for one context menu entry, holding its header, command, command arguments and
 * enabled flag. Every setter goes through the base class Set, and IsEnabled starts true so new
 * items are usable.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Helpers;

public class ContextMenuItemModel : NotifyPropertyChangedBase
{
    public const string Separator = "-";
    
    private string header;

    public string Header { get => header; set => Set(ref header, value); }
    
    private ContextMenuEventArgs commandParameter;

    public ContextMenuEventArgs CommandParameter { get => commandParameter; set => Set(ref commandParameter, value); }

    private ICommand command;

    public ICommand Command { get => command; set => Set(ref command, value); }

    private bool isEnabled = true;

    public bool IsEnabled
    {
        get => isEnabled;
        set => Set(ref isEnabled, value);
    }
}
