/*
 * Exposes one parameter change record through the runtime IParameterChange interface by forwarding
 * to the wrapped ParameterChange, which is fetched again on each access. The record keeps an
 * original side (OrigName, OrigValue, OrigExists) and a new side (NewName, NewValue, NewExists),
 * plus flags, each with a getter and setter here. String setters pass through
 * DXP.StringUtils.Unnull. The kind of change is answered by the model's IsAdd, IsRemove, IsRename,
 * IsValueChange and IsNull queries, and Revert is delegated in the same way.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ParameterChangeAdapter(AbstractObject aAdaptedObject) :
    BaseAdapter(aAdaptedObject),
    rt_workspace.IParameterChange
{
    private ParameterChange AdaptedObject
    {
        get { return GetAdaptedObject<ParameterChange>(); }
    }

    public bool Exists()
    {
        return AdaptedObject.Exists();
    }

    public bool GetEnabled()
    {
        return AdaptedObject.Enabled;
    }

    public bool GetIsSystem()
    {
        return AdaptedObject.IsSystem;
    }

    public bool GetNewExists()
    {
        return AdaptedObject.NewExists;
    }

    public string GetNewName()
    {
        return AdaptedObject.NewName;
    }

    public string GetNewValue()
    {
        return AdaptedObject.NewValue;
    }

    public bool GetOrigExists()
    {
        return AdaptedObject.OrigExists;
    }

    public string GetOrigName()
    {
        return AdaptedObject.OrigName;
    }

    public string GetOrigValue()
    {
        return AdaptedObject.OrigValue;
    }

    /// <summary>
    /// The parameter is handed back as the runtime IParameter interface through
    /// BasicUtils.ObjectSupports.
    /// </summary>
    public rt_workspace.IParameter GetParameter()
    {
        BasicUtils.ObjectSupports(AdaptedObject.Parameter, out rt_workspace.IParameter result);
        return result;
    }

    public bool GetVisibleOnAdd()
    {
        return AdaptedObject.VisibleOnAdd;
    }

    public bool IsAdd()
    {
        return AdaptedObject.IsAdd();
    }

    /// <summary>
    /// Each IsDisabled query is answered by the model. The Enabled flag set through SetEnabled is a
    /// separate property that this adapter does not combine with them.
    /// </summary>
    public bool IsDisabledAdd()
    {
        return AdaptedObject.IsDisabledAdd();
    }

    public bool IsDisabledRemove()
    {
        return AdaptedObject.IsDisabledRemove();
    }

    public bool IsDisabledValueChange()
    {
        return AdaptedObject.IsDisabledValueChange();
    }

    public bool IsNull()
    {
        return AdaptedObject.IsNull();
    }

    public bool IsRemove()
    {
        return AdaptedObject.IsRemove();
    }

    public bool IsRename()
    {
        return AdaptedObject.IsRename();
    }

    public bool IsValueChange()
    {
        return AdaptedObject.IsValueChange();
    }

    public void Revert()
    {
        AdaptedObject.Revert();
    }

    public void SetEnabled(bool argValue)
    {
        AdaptedObject.Enabled = argValue;
    }

    public void SetIsSystem(bool argValue)
    {
        AdaptedObject.IsSystem = argValue;
    }

    public void SetNewExists(bool argValue)
    {
        AdaptedObject.NewExists = argValue;
    }

    public void SetNewName(string argValue)
    {
        AdaptedObject.NewName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetNewValue(string argValue)
    {
        AdaptedObject.NewValue = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOrigExists(bool argValue)
    {
        AdaptedObject.OrigExists = argValue;
    }

    public void SetOrigName(string argValue)
    {
        AdaptedObject.OrigName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOrigValue(string argValue)
    {
        AdaptedObject.OrigValue = DXP.StringUtils.Unnull(argValue);
    }

    public void SetVisibleOnAdd(bool argValue)
    {
        AdaptedObject.VisibleOnAdd = argValue;
    }

    /// <summary>
    /// Value is a method on the model, not a property like OrigValue and NewValue.
    /// </summary>
    public string Value()
    {
        return AdaptedObject.Value();
    }
}
