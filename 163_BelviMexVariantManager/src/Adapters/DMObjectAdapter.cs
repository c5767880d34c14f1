/*
 * Supplies a base implementation of IDMObject whose answers come from a few members that
 * subclasses override and from a private, in-memory list of child parameters. Subclasses must
 * provide the object kind, the long descriptor and the owner document. They may also override
 * location, cross-probe strings, image index and the source object. The location, cross-probe,
 * short descriptor, owner name and path, and handle strings are built from those members. The add,
 * lookup, count, clear and remove methods all work on the one parameter list.
 */
using Melnotro.Edp.Classes.Utils;
using RT_Workspace;
using RT_SchDataModel;
using rt_basic;

namespace BelviMex.VariantManager.Adapters;

public abstract class DMObjectAdapter : IDMObject
{
    private const string CommandsParametersNamesObjectKind = "ObjectKind";
    private const string CommandsParametersNamesPrimaryId = "PrimaryId";
    private const string CommandsParametersNamesSecondaryId = "SecondaryId";

    /// <summary>
    /// Parameters are kept in insertion order, which is the order DM_Parameters indexes; nothing
    /// prevents two entries with the same name.
    /// </summary>
    private readonly List<IParameter> parameters = [];

    protected DMObjectAdapter()
    {
        // Each instance gets a fresh Guid here, so an object copied with
        // ParameterAdapter.DM_Replicate ends up with a different Id from its source.
        Id = Guid.NewGuid();
    }

    protected Guid Id { get; }

    public IntPtr DM_ObjectAdress()
    {
        // The address is the hash of Id, so it stays the same for the object's lifetime, though
        // two different Guids can hash to the same value.
        return new IntPtr(Id.GetHashCode());
    }

    public IParameter DM_Parameters(int index)
    {
        // The index is zero-based in insertion order; an index outside 0..DM_ParameterCount()-1
        // makes the list throw ArgumentOutOfRangeException.
        return parameters[index];
    }

    public int DM_ParameterCount()
    {
        return parameters.Count;
    }

    public bool DM_IsInferredObject()
    {
        return false;
    }

    public virtual int DM_LocationX()
    {
        // -9999 is the no-location value that DM_LocationString checks for, so an override that
        // returns it keeps the location reported as unknown.
        return -9999;
    }

    public virtual int DM_LocationY()
    {
        return -9999;
    }

    public int DM_GeneralField()
    {
        throw new NotImplementedException();
    }

    public abstract string DM_LongDescriptorString();

    public string DM_LocationString()
    {
        var x = DM_LocationX();
        var y = DM_LocationY();
        // Both coordinates must be known: X=120, Y=40 gives "120,40", while -9999 in either one
        // gives "Unknown".
        return x != -9999 && y != -9999 ? $"{x},{y}" : "Unknown";
    }

    public virtual string DM_ShortDescriptorString()
    {
        return DM_LongDescriptorString();
    }

    public virtual string DM_ObjectKindString()
    {
        return string.Empty;
    }

    public string DM_ObjectKindStringForCrossProbe()
    {
        return DM_ObjectKindString();
    }

    public virtual string DM_PrimaryCrossProbeString()
    {
        return null;
    }

    public virtual string DM_SecondaryCrossProbeString()
    {
        return null;
    }

    public string DM_FullCrossProbeString()
    {
        var secondaryCrossProbeString = DM_SecondaryCrossProbeString();
        // With kind "Parameter", primary "P1" and a null or empty secondary this yields
        // "ObjectKind=Parameter|PrimaryId=P1"; a secondary "S2" appends "|SecondaryId=S2". With
        // the base null primary, nothing follows "PrimaryId=".
        return $"{CommandsParametersNamesObjectKind}={DM_ObjectKindStringForCrossProbe()}|" +
               $"{CommandsParametersNamesPrimaryId}={DM_PrimaryCrossProbeString()}" +
               $"{(!string.IsNullOrEmpty(secondaryCrossProbeString) ? "|SecondaryId=" + secondaryCrossProbeString : string.Empty)}";
    }

    public virtual int DM_ImageIndex()
    {
        return -1;
    }
    public abstract IDocument DM_OwnerDocument();

    public virtual string DM_OwnerDocumentName()
    {
        // A null owner document gives a null name rather than an exception; the full path below
        // behaves the same way.
        return DM_OwnerDocument()?.DM_FileName();
    }

    public virtual string DM_OwnerDocumentFullPath()
    {
        return DM_OwnerDocument()?.DM_FullPath();
    }

    public int DM_CurrentSheetInstanceNumber()
    {
        throw new NotImplementedException();
    }

    public bool DM_ValidForNavigation()
    {
        return true;
    }

    public int DM_NetIndex_Flat()
    {
        throw new NotImplementedException();
    }

    public int DM_NetIndex_Sheet()
    {
        throw new NotImplementedException();
    }

    public virtual int DM_NetIndex_SubNet()
    {
        return -1;
    }

    public int DM_SheetIndex_Logical()
    {
        throw new NotImplementedException();
    }

    public int DM_SheetIndex_Physical()
    {
        throw new NotImplementedException();
    }

    public IntPtr DM_PCBObjectHandle()
    {
        throw new NotImplementedException();
    }

    public IntPtr DM_SCHObjectHandle()
    {
        throw new NotImplementedException();
    }

    public string DM_PcbHandle()
    {
        throw new NotImplementedException();
    }

    public virtual string DM_SchHandle()
    {
        // This is null unless a subclass overrides GetSourceObject, since the base version returns
        // null.
        return GetSourceObject()?.GetHandle();
    }

    public IVHDLEntity DM_VHDLEntity()
    {
        throw new NotImplementedException();
    }

    public object DM_GetVCSProject()
    {
        throw new NotImplementedException();
    }

    public void DM_SetVCSProject(object value)
    {
        throw new NotImplementedException();
    }

    public bool DM_IsFormulaString(string formula)
    {
        return FormulasHelper.IsFormulaString(formula);
    }

    public string DM_CalculateParameterValue(IParameter parameter)
    {
        throw new NotImplementedException();
    }

    public void DM_ParameterChangesClear()
    {
        throw new NotImplementedException();
    }

    public string DM_GetStringParameterValue(string parameterName)
    {
        var parameterAdapter = DM_GetParameterByName(parameterName);
        return parameterAdapter?.DM_Value();
    }

    public IParameter DM_GetParameterByName(string parameterName)
    {
        // The comparison is ordinal and case-insensitive. When names repeat, the earliest-added
        // match is returned; when none matches, the result is null, which
        // DM_GetStringParameterValue passes on as a null value.
        return parameters.FirstOrDefault(parameterAdapter =>
            string.Equals(parameterAdapter.DM_Name(), parameterName, StringComparison.OrdinalIgnoreCase));
    }

    public void DM_AddParameterBase(string name, string value)
    {
        // Each new child is a ParameterAdapter owned by this object, so its owner document is this
        // object's DM_OwnerDocument(); it is appended without checking for an existing name.
        var parameterAdapter = new ParameterAdapter(this);
        parameterAdapter.DM_SetName(name);
        parameterAdapter.DM_SetValue(value);
        parameters.Add(parameterAdapter);
    }

    public void DM_AddParameter(string paramName, string paramValue)
    {
        DM_AddParameterBase(paramName, paramValue);
    }

    public void DM_DoCrossProbeBase()
    {
        throw new NotImplementedException();
    }

    public bool DM_IsDDMObject()
    {
        return true;
    }

    public bool DM_IsDDMHarnessObject()
    {
        return true;
    }

    public TRect DM_BoundingRectangle()
    {
        throw new NotImplementedException();
    }

    public TRect DM_BoundingRectangle_Full()
    {
        throw new NotImplementedException();
    }

    public TRect DM_BoundingRectangle_Designator()
    {
        throw new NotImplementedException();
    }

    public bool DM_IsObjectDestroyed()
    {
        return false;
    }

    public abstract TWorkspaceObjectId DM_ObjectKind();

    public bool DM_IsPartOfReuseBlock()
    {
        return false;
    }

    public virtual ISchDataObject GetSourceObject()
    {
        return null;
    }

    public void ClearParameters()
    {
        parameters.Clear();
    }

    public void RemoveParameter(IParameter parameter)
    {
        // Only the first matching entry is removed; a parameter not in the list leaves it
        // unchanged.
        parameters.Remove(parameter);
    }
}
