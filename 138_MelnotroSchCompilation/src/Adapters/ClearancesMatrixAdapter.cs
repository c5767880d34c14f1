/*
 * Exposes a clearance matrix, its scopes, its rules and a same-net clearance flag through
 * IClearancesMatrix, returning the lists and values handed to the primary constructor.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ClearancesMatrixAdapter(
    Layer3Id id,
    DocumentFlattenedAdapter ownerDocumentAdapter,
    IReadOnlyList<ClearancesMatrixScopeAdapter> scopeAdapters,
    IReadOnlyList<ClearancesMatrixRuleAdapter> ruleAdapters,
    bool sameNetClearances) : BaseAdapter(id), IClearancesMatrix
{
    internal override IDMObjectType ObjectType() => IDMObjectType.eClearancesMatrix;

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
        return TWorkspaceObjectId.eIdClearancesMatrix;
    }

    /// <summary>
    /// Valid indexes run from 0 to DM_ScopesCount() - 1, and for DM_Rule from 0 to DM_RulesCount()
    /// - 1.
    /// </summary>
    public IClearancesMatrixScope DM_Scope(int index)
    {
        return scopeAdapters[index];
    }

    public int DM_ScopesCount()
    {
        return scopeAdapters.Count;
    }

    public IClearancesMatrixRule DM_Rule(int index)
    {
        return ruleAdapters[index];
    }

    public int DM_RulesCount()
    {
        return ruleAdapters.Count;
    }

    public bool DM_SameNetClearances()
    {
        return sameNetClearances;
    }
}
