/*
 * Exposes a parameter model object through the runtime IParameter and IWSM_Parameter interfaces by
 * forwarding each DM_-prefixed call to the wrapped Parameter, which is fetched again on every
 * access. String setters pass values through DXP.StringUtils.Unnull, and booleans are assigned
 * directly. Objects handed back, such as the original owner, a replica or a varied value item, are
 * turned into interfaces with BasicUtils.ObjectSupports.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ParameterAdapter(AbstractObject aAdaptedObject) :
    ConnectiveAdapter(aAdaptedObject),
    rt_workspace.IParameter,
    ws_interfaces.IWSM_Parameter
{
    private Parameter AdaptedObject
    {
        get { return GetAdaptedObject<Parameter>(); }
    }

    /// <summary>
    /// The other parameter is passed on as an interface, not converted with ToClass the way other
    /// adapters convert their arguments. DM_CopyFrom does the same with its source.
    /// </summary>
    public bool DM_AreVariedValuesEqual(rt_workspace.IParameter argOther)
    {
        return AdaptedObject.AreVariedValuesEqual(argOther);
    }

    public bool DM_CalculatingFormula()
    {
        return AdaptedObject.CalculatingFormula;
    }

    public string DM_ConfigurationName()
    {
        return AdaptedObject.ConfigurationName;
    }

    public void DM_CopyFrom(rt_workspace.IParameter argSource)
    {
        AdaptedObject.CopyFrom(argSource);
    }

    public string DM_Description()
    {
        return AdaptedObject.Description;
    }

    /// <summary>
    /// The full name is built by BasicUtils.BuildParameterFullName from the model object rather
    /// than read from a stored property.
    /// </summary>
    public string DM_FullName()
    {
        return BasicUtils.BuildParameterFullName(AdaptedObject);
    }

    public bool DM_GetAllowDatabaseSynchronize()
    {
        return AdaptedObject.AllowDatabaseSynchronize;
    }

    public bool DM_GetAllowLibrarySynchronize()
    {
        return AdaptedObject.AllowLibrarySynchronize;
    }

    public bool DM_IsSystemParameter()
    {
        return AdaptedObject.IsSystemParameter();
    }

    /// <summary>
    /// Reads the model's VirtualParameter property; the interface name and the model property name
    /// differ.
    /// </summary>
    public bool DM_IsVirtual()
    {
        return AdaptedObject.VirtualParameter;
    }

    public rt_workspace.TParameterKind DM_Kind()
    {
        return AdaptedObject.Kind;
    }

    public string DM_Name()
    {
        return AdaptedObject.Name;
    }

    public string DM_NewName()
    {
        return AdaptedObject.NewName;
    }

    public string DM_NewValue()
    {
        return AdaptedObject.NewValue;
    }

    public rt_workspace.IDMObject DM_OriginalOwner()
    {
        BasicUtils.ObjectSupports(AdaptedObject.OriginalOwner, out rt_workspace.IDMObject result);
        return result;
    }

    public string DM_RawText()
    {
        return AdaptedObject.RawText;
    }

    public rt_workspace.IParameter DM_Replicate()
    {
        BasicUtils.ObjectSupports(AdaptedObject.Replicate(), out rt_workspace.IParameter result);
        return result;
    }

    public void DM_SetCalculatingFormula(bool argValue)
    {
        AdaptedObject.CalculatingFormula = argValue;
    }

    public void DM_SetName(string argName)
    {
        AdaptedObject.Name = DXP.StringUtils.Unnull(argName);
    }

    public void DM_SetNewName(string argValue)
    {
        AdaptedObject.NewName = DXP.StringUtils.Unnull(argValue);
    }

    public void DM_SetNewValue(string argValue)
    {
        AdaptedObject.NewValue = DXP.StringUtils.Unnull(argValue);
    }

    public void DM_SetValue(string argValue)
    {
        AdaptedObject.Value = DXP.StringUtils.Unnull(argValue);
    }

    public string DM_UniqueId()
    {
        return AdaptedObject.UniqueId;
    }

    public string DM_Value()
    {
        return AdaptedObject.Value;
    }

    /// <summary>
    /// Counts the VariedValues collection. Valid indexes for DM_VariedValueItems run from zero to
    /// this count minus one.
    /// </summary>
    public int DM_VariedValueItemCount()
    {
        return AdaptedObject.VariedValues.Count;
    }

    public WS_Interfaces.IVariedValueItem DM_VariedValueItems(int argIndex)
    {
        // The items handed out are the keys of VariedValues at the given position, not its values.
        BasicUtils.ObjectSupports(AdaptedObject.VariedValues.Keys[argIndex], out WS_Interfaces.IVariedValueItem result);
        return result;
    }

    /// <summary>
    /// DM_Visible and SetIsVisible both act on the same IsVisible property.
    /// </summary>
    public bool DM_Visible()
    {
        return AdaptedObject.IsVisible;
    }

    /// <summary>
    /// The validator and both length limits are passed on unchanged.
    /// </summary>
    public bool DoEditPropertiesEx2(ws_interfaces.IWSM_ParameterValidator argValidator, int argMaxLengthName, int argMaxLengthValue)
    {
        return AdaptedObject.DoEditPropertiesEx2(argValidator, argMaxLengthName, argMaxLengthValue);
    }

    public void SetIsVisible(bool argValue)
    {
        AdaptedObject.IsVisible = argValue;
    }
}
