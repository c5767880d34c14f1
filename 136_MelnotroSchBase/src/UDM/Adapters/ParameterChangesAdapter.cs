/*
 * Keeps one ParameterChangeAdapter per original parameter name for the wrapped object. Each
 * change's original side is filled from the object's current parameter of that name.
 */
namespace Melnotro.Sch.Base.UDM.Adapters;

using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;

public sealed class ParameterChangesAdapter : IParameterChanges
{
    private readonly IDMObject adapter;
    private readonly List<ParameterChangeAdapter> parameterChanges;

    public ParameterChangesAdapter(IDMObject adapter)
    {
        this.adapter = adapter;
        parameterChanges = new List<ParameterChangeAdapter>();
    }

    public void Clear()
    {
        parameterChanges.Clear();
    }

    /// <summary>
    /// A second change with the same original name, compared ignoring case and with null treated as
    /// empty, is ignored. When no parameter of that name exists, the original value is left unset
    /// and the change counts as not originally existing.
    /// </summary>
    public void AddChange(string origName, string newName, string newValue, bool newExists, bool enabled, bool visibleOnAdd)
    {
        if (parameterChanges.Any(c =>
                c.GetOrigName().Equals(origName ?? string.Empty, StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        IParameter param = adapter.DM_GetParameterByName(origName);

        var parameterChange = new ParameterChangeAdapter(param);

        parameterChange.SetOrigName(origName ?? string.Empty);
        parameterChange.SetOrigExists(param != null);
        if (param != null)
        {
            parameterChange.SetOrigValue(param.DM_Value() ?? string.Empty);
            parameterChange.SetIsSystem(param.DM_IsSystemParameter());
        }
        else
        {
            parameterChange.SetIsSystem(false);
        }

        parameterChange.SetNewName(newName ?? string.Empty);
        parameterChange.SetNewValue(newValue ?? string.Empty);
        parameterChange.SetNewExists(newExists);
        parameterChange.SetEnabled(enabled);
        parameterChange.SetVisibleOnAdd(visibleOnAdd);

        parameterChanges.Add(parameterChange);
    }

    public IParameterChange ChangeForOrigName(string origName)
    {
        // Stored original names are never null, so a null argument matches nothing and yields
        // null.
        return parameterChanges.FirstOrDefault(c => c.GetOrigName().Equals(origName, System.StringComparison.OrdinalIgnoreCase));
    }

    public int ChangesCount()
    {
        return parameterChanges.Count;
    }

    public IParameterChange GetChange(int index)
    {
        return parameterChanges[index];
    }

    public int NonNullChangesCount()
    {
        // Counts the changes where IsNull is false, that is, where some name, value or existence
        // differs.
        return parameterChanges.Count(p => !p.IsNull());
    }
}
