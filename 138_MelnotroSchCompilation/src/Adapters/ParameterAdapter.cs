/*
 * Wraps a ParameterInfo as a data-model parameter and exposes its name, value, raw text and flags
 * through DM_ accessors, most of which pass strings through UDMUtils.GetValueToReturn. Besides the
 * wrapped data, it holds scratch state: a new name, a new value and a formula flag, which only
 * their setters change. It tracks one owner, an optional original owner and further original
 * owners joined from other models. Static comparers order parameters by base comparison, name, an
 * optional net-directive step, value, unique id, owner document and location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Data.Project.Components;
using Melnotro.Sch.DataModel.Design;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using RT_Workspace;
using WS_Interfaces;
using StringComparison = System.StringComparison;

namespace Melnotro.Sch.Compilation.Adapters;

public class ParameterAdapter : BaseAdapter, IParameter
{
    public ParameterInfo Parameter { get; }
    protected BaseAdapter OwnerObject { get; }

    private readonly BaseAdapter originalOwnerObject;
    /// <summary>
    /// Falls back to OwnerObject when the constructor received no original owner.
    /// </summary>
    public BaseAdapter OriginalOwnerObject => originalOwnerObject ?? OwnerObject;

    /// <summary>
    /// These scratch values are never written into Parameter; only the DM_Set methods below change
    /// them.
    /// </summary>
    private string newName;
    private string newValue;
    private bool calculatingFormula;
    /// <summary>
    /// Created lazily by AddIgnoredOriginalOwnerObjects; null means no extra owners.
    /// </summary>
    private List<BaseAdapter> ignoredOriginalOwnerObjects;

    public ParameterAdapter(
        Layer3Id id,
        ParameterInfo parameter,
        BaseAdapter ownerObject,
        BaseAdapter originalOwnerObject = null) : base(id)
    {
        Parameter = parameter;
        OwnerObject = ownerObject;
        this.originalOwnerObject = originalOwnerObject;
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eParameter;
    }

    /// <summary>
    /// Each stage returns its first non-zero result, so a later property only decides between
    /// parameters that tie on every earlier one.
    /// </summary>
    private static int Compare(ParameterAdapter parameter1, ParameterAdapter parameter2, bool withBlankets)
    {
        int result;
        if ((result = BaseAdapter.Compare(parameter1, parameter2)) != 0)
        {
            return result;
        }

        // Order of comparing properties is important.
        result = AlphaNumericComparatorFast.CompareStr(parameter1.DM_Name(), parameter2.DM_Name());
        if (result != 0)
        {
            return result;
        }

        // Net labels with same parameter names but different blankets
        if (withBlankets)
        {
            // The blanket and connection step runs only when both original owners are net
            // directives; otherwise withBlankets has no effect and the value decides next.
            if (parameter1.OriginalOwnerObject is NetItemDirectiveAdapter net1 &&
                parameter2.OriginalOwnerObject is NetItemDirectiveAdapter net2)
            {
                var directiveObject1 = net1.DirectiveObject;
                var directiveObject2 = net2.DirectiveObject;

                // Blankets
                var blankets1 = directiveObject1.GetBlanketsIds().Count;
                var blankets2 = directiveObject2.GetBlanketsIds().Count;
                // Fewer blankets sort first: 2 against 1 gives 1, so parameter1 sorts after
                // parameter2 whatever their values.
                result = blankets1 - blankets2;
                if (result != 0)
                    return result;

                // Connections
                var connections1 = directiveObject1.GetConnectionsIds().Count;
                var connections2 = directiveObject2.GetConnectionsIds().Count;
                result = connections1 - connections2;
                if (result != 0)
                    return result;
            }
        }

        // Value
        result = AlphaNumericComparatorFast.CompareStr(parameter1.DM_Value(), parameter2.DM_Value());
        if (result != 0)
        {
            return result;
        }

        // Unique ID
        result = AlphaNumericComparatorFast.CompareStr(parameter1.DM_UniqueId(), parameter2.DM_UniqueId());
        if (result != 0)
        {
            return result;
        }

        // Owner document and then location break ties between parameters whose compared strings
        // all match.
        result = CompareOwnerDocuments(parameter1, parameter2);
        if (result != 0)
        {
            return result;
        }

        return CompareLocations(parameter1, parameter2);
    }

    /// <summary>
    /// Orders parameters without the net-directive blanket and connection step.
    /// </summary>
    public static int Compare(ParameterAdapter parameter1, ParameterAdapter parameter2)
    {
        return Compare(parameter1, parameter2, false);
    }

    /// <summary>
    /// Same ordering with the blanket and connection counts inserted between name and value.
    /// </summary>
    public static int CompareWithBlankets(ParameterAdapter parameter1, ParameterAdapter parameter2)
    {
        return Compare(parameter1, parameter2, true);
    }

    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetParameterDescriptor(DM_Name(), DM_Value(), DM_UniqueId());
    }

    public override string DM_ShortDescriptorString()
    {
        // For name "Tol" and value "5%" this gives "Tol=5%".
        return DM_Name() + "=" + DM_Value();
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerObject.DM_OwnerDocument();
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdParameter;
    }

    public override RT_SchDataModel.ISchDataObject GetSourceObject()
    {
        return Parameter.ParameterData;
    }

    public override Rt_Schematic.TObjectId GetObjectId()
    {
        return Rt_Schematic.TObjectId.eParameter;
    }

    public string DM_Name()
    {
        return UDMUtils.GetValueToReturn(Parameter.Name);
    }

    public string DM_ConfigurationName()
    {
        return UDMUtils.GetValueToReturn(Parameter.ConfigurationName);
    }

    public TParameterKind DM_Kind()
    {
        // Every parameter reports the string kind, whatever its value holds.
        return TParameterKind.eParameterKind_String;
    }

    public string DM_Value()
    {
        return UDMUtils.GetValueToReturn(Parameter.Value);
    }

    public string DM_RawText()
    {
        // A non-empty override takes precedence; a null or empty override falls back to RawValue.
        if (!string.IsNullOrEmpty(Parameter.OverrideRawValue))
        {
            return UDMUtils.GetValueToReturn(Parameter.OverrideRawValue);
        }

        return UDMUtils.GetValueToReturn(Parameter.RawValue);
    }

    public string DM_UniqueId()
    {
        return UDMUtils.GetValueToReturn(Parameter.UniqueId);
    }

    public string DM_Description()
    {
        return UDMUtils.GetValueToReturn(Parameter.Description);
    }

    public string DM_NewName()
    {
        return UDMUtils.GetValueToReturn(newName);
    }

    public string DM_NewValue()
    {
        return UDMUtils.GetValueToReturn(newValue);
    }

    public bool DM_CalculatingFormula()
    {
        return calculatingFormula;
    }

    /// <summary>
    /// Returns OwnerObject, not OriginalOwnerObject, even when an original owner was supplied.
    /// </summary>
    public IDMObject DM_OriginalOwner()
    {
        return OwnerObject;
    }

    public bool DM_Visible()
    {
        return Parameter.IsVisible;
    }

    /// <summary>
    /// Also updates the text of the underlying label when the source data is one, using an empty
    /// string for a null value.
    /// </summary>
    public void DM_SetValue(string value)
    {
        Parameter.SetValue(value);
        (Parameter.ParameterData as ISchDataLabel)?.SetText(value ?? String.Empty);
    }

    public bool DM_IsVirtual()
    {
        return Parameter.IsVirtual;
    }

    public bool DM_GetAllowLibrarySynchronize()
    {
        return Parameter.AllowLibSync;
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
        calculatingFormula = value;
    }

    public bool DM_GetAllowDatabaseSynchronize()
    {
        return Parameter.AllowDbSync;
    }

    public string DM_FullName()
    {
        return Parameter.GetFullName();
    }

    public bool DM_IsSystemParameter()
    {
        return Parameter.IsSystemParameter();
    }

    /// <summary>
    /// Plain parameters have no varied values; derived adapters that work with varied values override these.
    /// </summary>
    public virtual IVariedValueItem DM_VariedValueItems(int index)
    {
        return null;
    }

    public virtual int DM_VariedValueItemCount()
    {
        return 0;
    }

    /// <summary>
    /// True only when the other parameter has no varied values, because this adapter has none.
    /// </summary>
    public virtual bool DM_AreVariedValuesEqual(IParameter other)
    {
        return other.DM_VariedValueItemCount() == 0;
    }

    public void DM_SetName(string value)
    {
        // Changing a parameter name is not supported; the call is intentionally ignored.
    }

    public IParameter DM_Replicate()
    {
        // The replica gets a fresh id and a ParameterInfo built from this one, keeps the same
        // owner, and drops the original owner, the extra owners and the scratch values.
        return new ParameterAdapter(Layer3Id.Create(), new ParameterInfo(Parameter), OwnerObject, null);
    }

    public bool AreSameByNameValue(ParameterAdapter other)
    {
        return AreSameByNameValue(other.DM_Name(), other.DM_Value());
    }
    /// <summary>
    /// Both name and value must match, ignoring case: "Value"/"10K" matches "VALUE"/"10k".
    /// </summary>
    public bool AreSameByNameValue(string name, string value)
    {
        return (string.Equals(DM_Name(), name, StringComparison.OrdinalIgnoreCase)) &&
               (string.Equals(DM_Value(), value, StringComparison.OrdinalIgnoreCase));
    }

    public void AddIgnoredOriginalOwnerObjects(BaseAdapter otherOriginalOwner)
    {
        // Different models from different sheets can be joined in one design item,
        // and DDM-related methods should work for all of the original models.
        // Design item owners stay single in order to keep compilation logic stable.
        if (ignoredOriginalOwnerObjects == null)
            ignoredOriginalOwnerObjects = new List<BaseAdapter>();

        // The Contains check keeps each extra owner once, using the list's default equality.
        if (!ignoredOriginalOwnerObjects.Contains(otherOriginalOwner))
            ignoredOriginalOwnerObjects.Add(otherOriginalOwner);
    }

    /// <summary>
    /// The primary original owner is yielded first, then the extra owners in the order they were
    /// added.
    /// </summary>
    public IEnumerable<BaseAdapter> GetOriginalOwnerObjects()
    {
        yield return OriginalOwnerObject;
        if (ignoredOriginalOwnerObjects != null)
        {
            foreach (var ignoredOriginalOwnerObject in ignoredOriginalOwnerObjects)
            {
                yield return ignoredOriginalOwnerObject;
            }
        }
    }

    public void DM_CopyFrom(IParameter argSource)
    {
    }
}
