/*
 * Exposes a collection of parameter changes through the runtime IParameterChanges interface,
 * forwarding additions, lookups, counts and clearing to the wrapped ParameterChanges. Single
 * changes come back as IParameterChange through BasicUtils.ObjectSupports, looked up either by
 * original name or by index.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ParameterChangesAdapter(AbstractObject aAdaptedObject) :
    BaseAdapter(aAdaptedObject),
    rt_workspace.IParameterChanges
{
    private ParameterChanges AdaptedObject
    {
        get { return GetAdaptedObject<ParameterChanges>(); }
    }

    /// <summary>
    /// Unlike the single-change setters, the name and value strings are passed on without
    /// DXP.StringUtils.Unnull.
    /// </summary>
    public void AddChange(string argOrigName, string argNewName, string argNewValue, bool argNewExists, bool argEnabled, bool argVisibleOnAdd)
    {
        AdaptedObject.AddChange(argOrigName, argNewName, argNewValue, argNewExists, argEnabled, argVisibleOnAdd);
    }

    public rt_workspace.IParameterChange ChangeForOrigName(string argOrigName)
    {
        BasicUtils.ObjectSupports(AdaptedObject.ChangeForOrigName(argOrigName), out rt_workspace.IParameterChange result);
        return result;
    }

    public int ChangesCount()
    {
        return AdaptedObject.ChangesCount();
    }

    public void Clear()
    {
        AdaptedObject.Clear();
    }

    /// <summary>
    /// The index is forwarded to the model's Changes method.
    /// </summary>
    public rt_workspace.IParameterChange GetChange(int argIndex)
    {
        BasicUtils.ObjectSupports(AdaptedObject.Changes(argIndex), out rt_workspace.IParameterChange result);
        return result;
    }

    public int NonNullChangesCount()
    {
        return AdaptedObject.NonNullChangesCount();
    }
}
