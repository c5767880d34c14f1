/*
 * Records one parameter's original and proposed name, value and existence. An enabled flag picks
 * which side Value and Exists report. The Is* predicates classify the change from those fields,
 * comparing names and values ignoring case. ParameterChangesAdapter fills the original side from
 * the live parameter.
 */
namespace Melnotro.Sch.Base.UDM.Adapters;

using System;
using RT_Workspace;

public sealed class ParameterChangeAdapter : IParameterChange
{
    private readonly IParameter parameter;

    public ParameterChangeAdapter(IParameter parameter)
    {
        this.parameter = parameter;
    }

    private string originalName;
    private bool originalExists;
    private string originalValue;
    private bool isSystem;

    private string newName;
    private bool newExists;
    private string newValue;

    private bool visibleOnAdd;
    private bool enabled;

    public IParameter GetParameter()
    {
        return parameter;
    }

    public string GetOrigName()
    {
        return originalName;
    }

    public void SetOrigName(string value)
    {
        originalName = value;
    }

    public bool GetOrigExists()
    {
        return originalExists;
    }

    public void SetOrigExists(bool value)
    {
        originalExists = value;
    }

    public string GetOrigValue()
    {
        return originalValue;
    }

    public void SetOrigValue(string value)
    {
        originalValue = value;
    }

    public bool GetIsSystem()
    {
        return isSystem;
    }

    public void SetIsSystem(bool value)
    {
        isSystem = value;
    }

    public string GetNewName()
    {
        return newName;
    }

    public void SetNewName(string value)
    {
        newName = value;
    }

    public bool GetNewExists()
    {
        return newExists;
    }

    public void SetNewExists(bool value)
    {
        newExists = value;
    }

    public string GetNewValue()
    {
        return newValue;
    }

    public void SetNewValue(string value)
    {
        newValue = value;
    }

    public bool GetVisibleOnAdd()
    {
        return visibleOnAdd;
    }

    public void SetVisibleOnAdd(bool value)
    {
        visibleOnAdd = value;
    }

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    /// <summary>
    /// Resets the proposed value and existence to the originals; the proposed name is kept.
    /// </summary>
    public void Revert()
    {
        newExists = originalExists;
        newValue = originalValue;
    }

    /// <summary>
    /// A disabled change reports the original value, so callers see the parameter as untouched.
    /// </summary>
    public string Value()
    {
        if (!enabled)
        {
            return originalValue;
        }

        return newValue;
    }

    public bool Exists()
    {
        if (!enabled)
        {
            return originalExists;
        }

        return newExists;
    }

    /// <summary>
    /// When disabled, Exists falls back to the original state, so a disabled change is never an add
    /// or a remove. IsDisabledAdd and IsDisabledRemove cover those cases.
    /// </summary>
    public bool IsAdd()
    {
        return Exists() && !originalExists;
    }

    public bool IsRemove()
    {
        return !Exists() && originalExists;
    }

    /// <summary>
    /// Requires the parameter to exist originally. With original "10k" and new "10K" the values
    /// count as equal, so this returns false.
    /// </summary>
    public bool IsValueChange()
    {
        return enabled && !string.Equals(originalValue, newValue, StringComparison.OrdinalIgnoreCase) && originalExists;
    }

    public bool IsRename()
    {
        return enabled && !string.Equals(originalName, newName, StringComparison.OrdinalIgnoreCase) && originalExists;
    }

    public bool IsDisabledAdd()
    {
        return !enabled && !originalExists && newExists;
    }

    public bool IsDisabledRemove()
    {
        return !enabled && originalExists && !newExists;
    }

    /// <summary>
    /// Unlike IsValueChange, this ignores whether the parameter originally existed.
    /// </summary>
    public bool IsDisabledValueChange()
    {
        return !enabled && !string.Equals(originalValue, newValue, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// True when nothing differs between the two sides, ignoring case and regardless of the enabled
    /// flag.
    /// </summary>
    public bool IsNull()
    {
        return string.Equals(originalName, newName, StringComparison.OrdinalIgnoreCase) &&
               string.Equals(originalValue, newValue, StringComparison.OrdinalIgnoreCase) &&
               originalExists == newExists;
    }
}
