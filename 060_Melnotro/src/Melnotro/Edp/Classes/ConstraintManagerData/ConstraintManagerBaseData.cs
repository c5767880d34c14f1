/*
 * Common base for constraint-manager data records, giving each one a type tag, a round-trip string
 * form and an identity for the workspace object model. SerializeToString writes the type name, a
 * semicolon and the subclass's Serialize output. DeserializeFromString splits that tag off, checks
 * that it matches this record's type and passes the rest to Deserialize. GetTypeFromSerializedData
 * reads only the tag, so a caller can pick the right subclass before building one. The descriptor
 * strings come from GetState_Name, and the owner name and path come from the owner document.
 */
using System;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using RT_Workspace;
using rt_basic;

namespace Melnotro.Edp.Classes.ConstraintManagerData;

public abstract class ConstraintManagerBaseData : IConstraintManagerData, IDMObject
{
    /// <summary>
    /// New per instance and not part of the serialized form, so a record rebuilt from a string gets
    /// a different value; it only feeds DM_ObjectAdress.
    /// </summary>
    private Guid guid;

    /// <summary>
    /// Only SetState_Id assigns it, so it is zero until a caller sets it, and it is not serialized.
    /// </summary>
    private int id;

    /// <summary>
    /// Fixed by the subclass at construction; it is the tag that SerializeToString writes and that
    /// DeserializeFromString requires the incoming tag to equal.
    /// </summary>
    private readonly ConstraintManagerDataType dataType;

    private readonly IDocument ownerDocument;

    protected const char Separator = ';';

    protected ConstraintManagerBaseData(ConstraintManagerDataType dataType, IDocument ownerDocument)
    {
        this.dataType = dataType;
        this.ownerDocument = ownerDocument;
        guid = Guid.NewGuid();
    }

    public abstract string GetState_Name();

    public string SerializeToString()
    {
        // Example: an XNetDiffPair record whose Serialize returns "a;b" gives "XNetDiffPair;a;b".
        // The tag is the enum name, which Enum.TryParse in the readers below accepts back.
        return dataType.ToString() + ";" + Serialize();
    }

    public int GetState_Id()
    {
        return id;
    }

    public void SetState_Id(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Returns Unknown for null, empty or unrecognised tags instead of throwing. Only the text
    /// before the first semicolon is examined, and the split is capped at two parts so semicolons
    /// inside the payload are left alone. Enum.TryParse also accepts a numeric string, so "3;..."
    /// gives the enum value 3.
    /// </summary>
    public static ConstraintManagerDataType GetTypeFromSerializedData(string serializedData)
    {
        if (string.IsNullOrEmpty(serializedData))
        {
            return ConstraintManagerDataType.Unknown;
        }
        string[] parts = serializedData.Split(new[] { ';' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length != 0 && Enum.TryParse<ConstraintManagerDataType>(parts[0], out ConstraintManagerDataType result))
        {
            return result;
        }
        return ConstraintManagerDataType.Unknown;
    }

    public abstract string Serialize();

    public bool DeserializeFromString(string serializedData)
    {
        // The first part is the tag and the second is the whole payload with any further
        // semicolons intact. "XNetDiffPair;" yields one part because the empty entry is removed,
        // so it fails the length check.
        string[] parts = serializedData.Split(new[] { ';' }, 2, StringSplitOptions.RemoveEmptyEntries);
        // A tag for another record type is rejected here, so Deserialize only sees payloads
        // written for this type.
        if (parts.Length != 2 || !Enum.TryParse<ConstraintManagerDataType>(parts[0], out ConstraintManagerDataType result) || dataType != result)
        {
            return false;
        }
        return Deserialize(parts[1]);
    }

    public abstract bool Deserialize(string serializedData);

    public virtual bool IsValidForComparison()
    {
        return true;
    }

    public virtual bool SameAs(IConstraintManagerData other)
    {
        // Compares the full tagged strings ignoring case, so records of the same type whose
        // payloads differ only in letter case count as the same; subclasses can override this.
        return SerializeToString().Equals(other.SerializeToString(), StringComparison.OrdinalIgnoreCase);
    }

    public IntPtr DM_ObjectAdress()
    {
        // Not a memory address: it is the hash of this record's GUID, stable for the instance but
        // different for each new or deserialized copy, and two GUIDs can hash alike.
        return new IntPtr(guid.GetHashCode());
    }

    public bool DM_IsDDMObject()
    {
        return true;
    }

    public bool DM_IsDDMHarnessObject()
    {
        return false;
    }

    public IParameter DM_Parameters(int argIndex)
    {
        throw new NotImplementedException();
    }

    public int DM_ParameterCount()
    {
        throw new NotImplementedException();
    }

    public bool DM_IsInferredObject()
    {
        throw new NotImplementedException();
    }

    public int DM_LocationX()
    {
        return 0;
    }

    public int DM_LocationY()
    {
        return 0;
    }

    public int DM_GeneralField()
    {
        throw new NotImplementedException();
    }

    public string DM_LocationString()
    {
        throw new NotImplementedException();
    }

    public string DM_LongDescriptorString()
    {
        return GetState_Name();
    }

    public string DM_ShortDescriptorString()
    {
        return GetState_Name();
    }

    public string DM_ObjectKindString()
    {
        return "Constraint Manager Data";
    }

    public string DM_ObjectKindStringForCrossProbe()
    {
        throw new NotImplementedException();
    }

    public string DM_PrimaryCrossProbeString()
    {
        throw new NotImplementedException();
    }

    public string DM_SecondaryCrossProbeString()
    {
        throw new NotImplementedException();
    }

    public string DM_FullCrossProbeString()
    {
        throw new NotImplementedException();
    }

    public virtual int DM_ImageIndex()
    {
        return -1;
    }

    public IDocument DM_OwnerDocument()
    {
        return ownerDocument;
    }

    public string DM_OwnerDocumentName()
    {
        return ownerDocument.DM_OwnerDocumentName();
    }

    public string DM_OwnerDocumentFullPath()
    {
        return ownerDocument.DM_OwnerDocumentFullPath();
    }

    public int DM_CurrentSheetInstanceNumber()
    {
        throw new NotImplementedException();
    }

    public bool DM_ValidForNavigation()
    {
        throw new NotImplementedException();
    }

    public int DM_NetIndex_Flat()
    {
        throw new NotImplementedException();
    }

    public int DM_NetIndex_Sheet()
    {
        throw new NotImplementedException();
    }

    public int DM_NetIndex_SubNet()
    {
        throw new NotImplementedException();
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

    public string DM_SchHandle()
    {
        return string.Empty;
    }

    public IVHDLEntity DM_VHDLEntity()
    {
        throw new NotImplementedException();
    }

    public object DM_GetVCSProject()
    {
        throw new NotImplementedException();
    }

    public void DM_SetVCSProject(object argValue)
    {
        throw new NotImplementedException();
    }

    public bool DM_IsFormulaString(string argFormula)
    {
        throw new NotImplementedException();
    }

    public string DM_CalculateParameterValue(IParameter argParameter)
    {
        throw new NotImplementedException();
    }

    public TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdConstraintManagerData;
    }

    public void DM_ParameterChangesClear()
    {
        throw new NotImplementedException();
    }

    public string DM_GetStringParameterValue(string argParameterName)
    {
        throw new NotImplementedException();
    }

    public IParameter DM_GetParameterByName(string argParameterName)
    {
        throw new NotImplementedException();
    }

    public void DM_AddParameterBase(string argName, string argValue)
    {
        throw new NotImplementedException();
    }

    public void DM_DoCrossProbeBase()
    {
        throw new NotImplementedException();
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
        throw new NotImplementedException();
    }

    public bool DM_IsPartOfReuseBlock()
    {
        throw new NotImplementedException();
    }
}
