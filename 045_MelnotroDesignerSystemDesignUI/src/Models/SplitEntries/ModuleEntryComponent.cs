/*
 * A checkable entry for a module component. It raises property-change notifications through
 * SetAndNotify and also reports each IsChecked assignment through the IsCheckedChanged event,
 * passing the new value.
 */
using System;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.SplitEntries;

public class ModuleEntryComponent : ObservableObject
{
    private bool canCheck = true;
    private bool isChecked;

    public event EventHandler<bool> IsCheckedChanged;

    public int Id { get; set; }
    public string ComponentName { get; set; }
    public string MatedComponentName { get; set; }
    public ModuleEntryComponentType ComponentType { get; set; }

    public bool IsChecked
    {
        get => isChecked;
        set
        {
            SetAndNotify(ref isChecked, value);
            // This runs after SetAndNotify without checking whether the value changed, so
            // listeners are told of every assignment, even one that repeats the current value.
            OnIsCheckedChanged(value);
        }
    }

    public bool CanCheck
    {
        get => canCheck;
        set => SetAndNotify(ref canCheck, value);
    }

    protected virtual void OnIsCheckedChanged(bool value)
    {
        IsCheckedChanged?.Invoke(this, value);
    }
}
