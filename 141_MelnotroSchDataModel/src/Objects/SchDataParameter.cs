/*
 * Text-based parameter data that carries a name, description, type, read-only state and
 * synchronize flags, and attaches itself to its owner object. UpdateOwner finds that owner in a
 * data object list. Depending on the parameter's name, it either hands the parameter or its text
 * to a specific slot on the owner and stops, or takes a generic path. The generic path hides
 * parameters of component and implementation objects, borrows a designator's save index, then runs
 * the base owner linking. CopyFieldsTo copies the base fields and then every parameter field.
 */
namespace Melnotro.Sch.DataModel.Objects;

using DataModel.EngineObjects;
using DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;
using System;

/// <summary>
///     Specifies Parameter data.
///     Derived from Complex Text.
/// </summary>
public class SchDataParameter : SchDataComplexText, ISchDataParameter
{
    private bool allowDatabaseSynchronize;

    private bool allowLibrarySynchronize;

    private string description;

    private string name;

    private TParameterType paramType;

    private TParameter_ReadOnlyState readOnlyState;

    private bool showName;

    private bool isImageParameter;

    /// <summary>
    /// New parameters start with empty name and description, both synchronize flags on, a
    /// non-visible type and auto positioning. showName and readOnlyState keep their language
    /// defaults.
    /// </summary>
    public SchDataParameter(ISch_BasicContainer owner, TObjectId objectId) :
        base(owner, objectId)
    {
        name = string.Empty;
        description = string.Empty;
        allowLibrarySynchronize = true;
        allowDatabaseSynchronize = true;
        paramType = TParameterType.eParameter_NonVisible;
        isImageParameter = false;

        SetAutoPosition(true);
    }

    #region ISchDataParameter methods

    public string GetName()
    {
        return name;
    }

    public void SetName(string argValue)
    {
        name = argValue;
    }

    public TParameter_ReadOnlyState GetReadOnlyState()
    {
        return readOnlyState;
    }

    public void SetReadOnlyState(TParameter_ReadOnlyState argValue)
    {
        readOnlyState = argValue;
    }

    public bool GetAllowDatabaseSynchronize()
    {
        return allowDatabaseSynchronize;
    }

    public void SetAllowDatabaseSynchronize(bool argValue)
    {
        allowDatabaseSynchronize = argValue;
    }

    public bool GetAllowLibrarySynchronize()
    {
        return allowLibrarySynchronize;
    }

    public void SetAllowLibrarySynchronize(bool argValue)
    {
        allowLibrarySynchronize = argValue;
    }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string argValue)
    {
        description = argValue;
    }

    public TParameterType GetParamType()
    {
        return paramType;
    }

    public void SetParamType(TParameterType argValue)
    {
        paramType = argValue;
    }

    public bool GetShowName()
    {
        return showName;
    }

    public void SetShowName(bool argValue)
    {
        showName = argValue;
    }

    public bool GetIsImageParameter()
    {
        return isImageParameter;
    }

    /// <summary>
    /// Returns the value just assigned, not the previous one.
    /// </summary>
    public bool SetIsImageParameter(bool value)
    {
        return isImageParameter = value;
    }

    /// <summary>
    /// Returns null unless the owner container implements the overrides provider, in which case the
    /// provider decides the string.
    /// </summary>
    public string GetParameterDisplayStringOverride()
    {
        if (GetOwnerContainer() is ISchDataParametersOverridesProvider provider)
        {
            return provider.GetParameterDisplayStringOverride(this);
        }
        return null;
    }

    public override void UpdateOwner(ISchDataObjectList argList)
    {
        // Nothing happens when the list holds no owner for this parameter or an owner container is
        // already set, so a parameter that is already linked is left alone.
        ISchDataObject objectFromList = GetOwnerFromList(argList);
        if (objectFromList == null || GetOwnerContainer() != null)
        {
            return;
        }

        // Names match case-insensitively. Each named case below returns before base.UpdateOwner,
        // so those parameters are bound only to their named slot. An owner of the wrong type turns
        // the case into a no-op.
        if (string.Equals(name, "DefaultNet", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(name, "HiddenNetName", StringComparison.OrdinalIgnoreCase))
        {
            (objectFromList as ISchDataPin)?.SetHiddenNetName(GetText());
            return;
        }

        if (string.Equals(name, "PinSelectionMemory", StringComparison.OrdinalIgnoreCase))
        {
            // The text must parse as a byte: "5" sets flags to 5, while "300" or "abc" fails
            // TryParse and leaves the pin unchanged.
            if (objectFromList is ISchDataPin pin && byte.TryParse(GetText(), out byte selectionFlag))
            {
                pin.SetSelectionMemoryFlags(selectionFlag);
            }
            return;
        }
        else if (string.Equals(name, "Comment", StringComparison.OrdinalIgnoreCase))
        {
            if (objectFromList is ISchDataCommentOwner commentOwner)
            {
                commentOwner.SetComment(this);
                commentOwner.SetOwnerContainerForFieldObjects();
            }
            return;
        }
        else if (string.Equals(name, "Net", StringComparison.OrdinalIgnoreCase))
        {
            if (objectFromList is ISchDataNetNameOwner netNameOwner)
            {
                netNameOwner.SetNetName(this);
                netNameOwner.SetOwnerContainerForFieldObjects();
            }
            return;
        }
        else if (string.Equals(name, "Description", StringComparison.OrdinalIgnoreCase))
        {
            if (objectFromList is ISchDataDescriptionOwner descriptionOnwer)
            {
                descriptionOnwer.SetDescription(this);
                descriptionOnwer.SetOwnerContainerForFieldObjects();
            }

            // Not an else: an owner that is both a description owner and an RTF link receives this
            // parameter in both roles, as the RTF link's comment.
            if (objectFromList is ISchDataRTFLink objRTF)
            {
                objRTF.SetComment(this);
                objRTF.SetOwnerContainerForFieldObjects();
            }
            return;
        }
        else if (string.Equals(name, "PinUniqueId", StringComparison.OrdinalIgnoreCase))
        {
            (objectFromList as ISchDataPin)?.SetHandle(GetText());
            return;
        }
        else if (string.Equals(name, "LengthParameter", StringComparison.OrdinalIgnoreCase) &&
            objectFromList is ISchDataHarnessBundle bundle)
        {
            SetName("Length");
            bundle.SetLengthParameter(this);
            bundle.SetOwnerContainerForFieldObjects();
            return;
        }

        // Parameters owned by component or implementation-related objects are hidden, and a
        // designator's parameter takes the designator's save owner index. Other owner types change
        // nothing here before the base linking runs.
        switch (objectFromList.GetObjectID())
        {
            case TObjectId.eSchComponent:
            case TObjectId.eImplementation:
            case TObjectId.eImplementationsList:
            case TObjectId.eComponentImplementationLink:
            case TObjectId.eHarnessConnectorImplementationLink:
                SetIsHidden(true);
                break;

            case TObjectId.eDesignator:
                SetOwnerIndexForSave(objectFromList.GetOwnerIndexForSave());
                break;
        }

        base.UpdateOwner(argList);
    }

    #endregion ISchDataParameter methods

    #region Constructors

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        // After the base copy, a target that is not an ISchDataParameter keeps only base fields;
        // otherwise all eight parameter fields are copied.
        base.CopyFieldsTo(argDataObject);
        if (argDataObject is not ISchDataParameter objParam)
        {
            return;
        }

        objParam.SetParamType(paramType);
        objParam.SetName(name);
        objParam.SetShowName(showName);
        objParam.SetReadOnlyState(readOnlyState);
        objParam.SetDescription(description);
        objParam.SetAllowLibrarySynchronize(allowLibrarySynchronize);
        objParam.SetAllowDatabaseSynchronize(allowDatabaseSynchronize);
        objParam.SetIsImageParameter(isImageParameter);
    }

    #endregion Constructors
}
