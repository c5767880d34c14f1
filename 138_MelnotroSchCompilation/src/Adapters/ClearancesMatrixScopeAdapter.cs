/*
 * Adapts one named clearance-matrix scope with an item type; Compare gives its sort order and
 * DM_SameAs its equality.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ClearancesMatrixScopeAdapter(
    Layer3Id id,
    DocumentFlattenedAdapter ownerDocumentAdapter,
    string name,
    uint itemType) : BaseAdapter(id), IClearancesMatrixScope
{
    /// <summary>
    /// Orders by BaseAdapter.Compare, then by name through AlphaNumericComparatorFast, then by item
    /// type, stopping at the first non-zero step.
    /// </summary>
    public static int Compare(ClearancesMatrixScopeAdapter scope1, ClearancesMatrixScopeAdapter scope2)
    {
        int result = BaseAdapter.Compare(scope1, scope2);
        if (result != 0)
        {
            return result;
        }

        result = AlphaNumericComparatorFast.CompareStr(scope1.DM_Name(), scope2.DM_Name());
        return result != 0 ? result : scope1.DM_ItemType().CompareTo(scope2.DM_ItemType());
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eClearancesMatrixScope;

    public override string DM_LongDescriptorString()
    {
        return DM_ObjectKindString();
    }

    public override IDocument DM_OwnerDocument()
    {
        return ownerDocumentAdapter;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdClearancesMatrixScope;
    }

    public string DM_Name()
    {
        return name;
    }

    public uint DM_ItemType()
    {
        return itemType;
    }

    /// <summary>
    /// Ignores id and owner document and compares the name without regard to case, so "Top" with
    /// item type 3 matches "TOP" with item type 3.
    /// </summary>
    public bool DM_SameAs(IClearancesMatrixScope other)
    {
        return string.Equals(name, other.DM_Name(), StringComparison.OrdinalIgnoreCase) && itemType == other.DM_ItemType();
    }
}
