/*
 * A named group whose visibility change raises both a property notification and the
 * VisibilityChanged event.
 */
using System;
using Melnotro.Controls.Wpf;

namespace SimModel.Models.Parameters;

public class ParameterGroupItem : NotifyPropertyChangedBase
{
    public ParameterGroupItem(string name, bool isVisible)
    {
        Name = name;
        IsVisible = isVisible;
    }
    
    public event EventHandler<bool>? VisibilityChanged;

    public string Name { get; }

    private bool isVisible;
    public virtual bool IsVisible
    {
        get => isVisible;
        set
        {
            Set(ref isVisible, value);
            // Raised on every assignment, even when the value stays the same.
            OnVisibilityChanged(value);
        }
    }

    protected virtual void OnVisibilityChanged(bool e)
    {
        VisibilityChanged?.Invoke(this, e);
    }
}
