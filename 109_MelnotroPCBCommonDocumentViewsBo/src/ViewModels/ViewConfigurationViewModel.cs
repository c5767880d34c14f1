/*
 * Wraps a named, indexed view configuration for binding, and also defines three special entries:
 * an active unsaved configuration, a separator and a load entry. These entries have no model, and
 * their fixed names and indices replace the model values. Equality and hashing use only Index, so
 * two wrappers around configurations with the same index are treated as one item. The special
 * entries reject renaming by throwing InvalidOperationException.
 */
using System;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.Properties;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

public class ViewConfigurationViewModel : NotifyPropertyBase
{
    private readonly ViewConfigurationModel model;

    public ViewConfigurationViewModel(ViewConfigurationModel model) => this.model = model;

    internal ViewConfigurationModel Model => model;

    public virtual string Name
    {
        get => model.Name;
        set
        {
            // An unchanged name is neither written nor notified.
            if (value == model.Name)
            {
                return;
            }

            model.Name = value;
            RaisePropertyChanged();
        }
    }

    public virtual int Index => model.Index;

    public virtual bool CanEdit => model.CanEdit;

    public virtual bool IsSeparator => false;

    public override string ToString() => Name;

    /// <summary>
    /// A null or non-matching type gives a null Index, which never equals an int, so Equals returns
    /// false.
    /// </summary>
    public override bool Equals(object obj) => (obj as ViewConfigurationViewModel)?.Index == Index;

    public override int GetHashCode() => Index.GetHashCode();
}

public class ActiveNotSavedConfigurationViewModel : ViewConfigurationViewModel
{
    /// <summary>
    /// The model is null, and the Model property returns null here. Every base member that reads
    /// the model is overridden, so the model is never dereferenced.
    /// </summary>
    public ActiveNotSavedConfigurationViewModel() : base(null)
    {
    }

    public override string Name
    {
        get => Resources.Panel_ViewConfiguration_View_CustomConfiguration;
        set => throw new InvalidOperationException(Resources.Panel_ViewConfiguration_View_CustomConfiguration_Exception);
    }

    /// <summary>
    /// −1 keeps this entry distinct from the separator's int.MaxValue and the load entry's
    /// int.MinValue under index-based Equals.
    /// </summary>
    public override int Index => -1;

    public override bool CanEdit => false;
}

public class SeparatorViewConfigurationViewModel : ViewConfigurationViewModel
{
    public SeparatorViewConfigurationViewModel() : base(null)
    {
    }

    public override string Name
    {
        get => string.Empty;
        set => throw new InvalidOperationException(
            Resources.Panel_ViewConfiguration_View_CustomConfiguration_Exception);
    }

    public override bool IsSeparator => true;

    /// <summary>
    /// This fixed index makes all separators equal to one another under Equals.
    /// </summary>
    public override int Index => int.MaxValue;

    public override bool CanEdit => false;
}

public class LoadViewConfigurationViewModel : ViewConfigurationViewModel
{
    public LoadViewConfigurationViewModel() : base(null)
    {
    }

    public override string Name
    {
        get => Resources.Panel_ViewConfiguration_View_LoadConfiguration;
        set => throw new InvalidOperationException(
            Resources.Panel_ViewConfiguration_View_CustomConfiguration_Exception);
    }

    /// <summary>
    /// int.MinValue differs from −1 and int.MaxValue, so this entry never equals the other special
    /// entries.
    /// </summary>
    public override int Index => int.MinValue;

    public override bool CanEdit => false;
}
