/*
 * Represents a named string parameter attached to a DMObjectAdapter owner, keeping a current name
 * and value plus a separate pending new name and value. The owner supplies the owner document and
 * the original owner, and the base Id supplies the unique ID and the descriptor. DM_Replicate and
 * DM_CopyFrom duplicate these four strings between instances.
 */
using Melnotro.Edp.Classes.Utils;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace BelviMex.VariantManager.Adapters;

public class ParameterAdapter : DMObjectAdapter, IParameter
{
    /// <summary>
    /// The current pair and the new pair are independent: DM_SetNewValue never changes DM_Value,
    /// and DM_SetValue never touches the new value.
    /// </summary>
    private string paramName;
    private string paramValue;
    private string newName;
    private string newValue;

    public ParameterAdapter(DMObjectAdapter ownerObject)
    {
        // The owner is stored without a check; DM_OwnerDocument calls into it, so it must not be
        // null there.
        OwnerObject = ownerObject;
    }

    private DMObjectAdapter OwnerObject { get; }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdParameter;
    }

    public override string DM_LongDescriptorString()
    {
        // For name "Value" and value "10k" this gives "Value=10k UniqueID:" followed by this
        // instance's Guid.
        return $"{paramName}={paramValue} UniqueID:{Id}";
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerObject.DM_OwnerDocument();
    }

    public string DM_Name()
    {
        return paramName;
    }

    public string DM_ConfigurationName()
    {
        throw new NotImplementedException();
    }

    public TParameterKind DM_Kind()
    {
        return TParameterKind.eParameterKind_String;
    }

    public string DM_Value()
    {
        return paramValue;
    }

    public string DM_RawText()
    {
        throw new NotImplementedException();
    }

    public string DM_UniqueId()
    {
        return Id.ToString();
    }

    public string DM_Description()
    {
        return string.Empty;
    }

    public string DM_NewName()
    {
        return newName;
    }

    public string DM_NewValue()
    {
        return newValue;
    }

    public bool DM_CalculatingFormula()
    {
        throw new NotImplementedException();
    }

    public IDMObject DM_OriginalOwner()
    {
        return OwnerObject;
    }

    public bool DM_Visible()
    {
        throw new NotImplementedException();
    }

    public void DM_SetValue(string value)
    {
        paramValue = value;
    }

    public bool DM_IsVirtual()
    {
        // Designator and Comment count as virtual in any letter case, and DM_IsSystemParameter
        // treats them as system parameters too.
        return
            string.Equals(DM_Name(), "Designator", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(DM_Name(), "Comment", StringComparison.OrdinalIgnoreCase);
    }

    public bool DM_GetAllowLibrarySynchronize()
    {
        return false;
    }

    public void DM_SetNewName(string value)
    {
        newName = value;
    }

    public void DM_SetNewValue(string value)
    {
        newValue = value;
    }

    public void DM_SetCalculatingFormula(bool value)
    {
        throw new NotImplementedException();
    }

    public bool DM_GetAllowDatabaseSynchronize()
    {
        return false;
    }

    public string DM_FullName()
    {
        throw new NotImplementedException();
    }

    public bool DM_IsSystemParameter()
    {
        // This is also true for any name listed in cSystemParameterNames, compared without regard
        // to case.
        return DM_IsVirtual() || cSystemParameterNames.Values.Contains(paramName, StringComparer.OrdinalIgnoreCase);
    }

    public IVariedValueItem DM_VariedValueItems(int index)
    {
        throw new NotImplementedException();
    }

    public override string DM_ObjectKindString()
    {
        return "Parameter";
    }

    public int DM_VariedValueItemCount()
    {
        throw new NotImplementedException();
    }

    public bool DM_AreVariedValuesEqual(IParameter other)
    {
        throw new NotImplementedException();
    }

    public void DM_SetName(string name)
    {
        paramName = name;
    }

    public IParameter DM_Replicate()
    {
        // The replica shares the owner but gets a new Id and an empty child parameter list of its
        // own.
        return new ParameterAdapter(OwnerObject)
        {
            paramName = paramName,
            paramValue = paramValue,
            newName = newName,
            newValue = newValue
        };
    }

    public void DM_CopyFrom(IParameter argSource)
    {
        // Copying from null or from itself does nothing, so the clear below never wipes the
        // source.
        if (argSource == null || argSource == this)
        {
            return;
        }

        paramName = argSource.DM_Name();
        paramValue = argSource.DM_Value();
        newName = argSource.DM_NewName();
        newValue = argSource.DM_NewValue();
        // Children are rebuilt rather than shared: each becomes a new ParameterAdapter owned by
        // this instance that keeps only the name and value. Id is not copied.
        ClearParameters();
        for (var i = 0; i < argSource.DM_ParameterCount(); i++)
        {
            DM_AddParameter(argSource.DM_Parameters(i).DM_Name(), argSource.DM_Parameters(i).DM_Value());
        }
    }
}
