/*
 * Adapts a clearance-matrix rule: besides the rule data kept by RuleAdapter it holds the from and
 * to scopes, a layer type, a layer id and the override clearance pairs text. FromConstraint builds
 * one from a constraint, and Compare gives the sort order published through Comparisons.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using RT_PCB;
using TRuleKind = RT_PCB.TRuleKind;

namespace Melnotro.Sch.Compilation.Adapters;

public class ClearancesMatrixRuleAdapter : RuleAdapter, IClearancesMatrixRule
{
    private readonly ClearancesMatrixScopeAdapter fromScopeAdapter;
    private readonly ClearancesMatrixScopeAdapter toScopeAdapter;
    private readonly int layerType;
    private readonly uint layerId;
    private readonly string overrideClearancePairs;

    public ClearancesMatrixRuleAdapter(
        Layer3Id id,
        TRuleKind ruleKind,
        string scope1Expression,
        string scope2Expression,
        string attributes,
        string description,
        string ruleName,
        string comment,
        string uniqueId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        ClearancesMatrixScopeAdapter fromScopeAdapter,
        ClearancesMatrixScopeAdapter toScopeAdapter,
        int layerType,
        uint layerId,
        string overrideClearancePairs) :
        base(
            id,
            ruleKind,
            scope1Expression,
            scope2Expression,
            attributes,
            description,
            ruleName,
            comment,
            uniqueId,
            ownerDocumentAdapter,
            ListUtils.EmptyStringList)
    {
        this.fromScopeAdapter = fromScopeAdapter;
        this.toScopeAdapter = toScopeAdapter;
        this.layerType = layerType;
        this.layerId = layerId;
        this.overrideClearancePairs = overrideClearancePairs;
    }

    public static ClearancesMatrixRuleAdapter FromConstraint(
        IConstraintClearancesMatrixConstraint constraint,
        string uniqueId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        ClearancesMatrixScopeAdapter fromScopeAdapter,
        ClearancesMatrixScopeAdapter toScopeAdapter)
    {
        // A new Layer3Id is created on each call rather than taken from the constraint. The kind
        // is carried over by numeric value through a byte cast, so the two rule-kind enums must
        // agree number for number. Attributes are joined with "|", so ["A","B"] becomes "A|B" and
        // an empty list becomes an empty string.
        return new ClearancesMatrixRuleAdapter(
            Layer3Id.Create(),
            (TRuleKind)(byte)constraint.Kind,
            constraint.Scope1Expression,
            constraint.Scope2Expression,
            string.Join("|", constraint.Attributes),
            constraint.Description,
            constraint.Name,
            constraint.Comment,
            uniqueId,
            ownerDocumentAdapter,
            fromScopeAdapter,
            toScopeAdapter,
            constraint.LayerType,
            constraint.LayerId,
            constraint.OverrideClearancePairs);
    }

    /// <summary>
    /// Orders rules by BaseAdapter.Compare, then by rule name ignoring case, then by layer type,
    /// then by layer id, returning at the first non-zero step. For example, two rules equal at the
    /// base step and named "Gap" and "gap" tie on name, so layer types 1 and 2 decide and the
    /// result is negative. Scopes and override pairs take no part, so rules that differ only in
    /// those compare as 0.
    /// </summary>
    public static int Compare(
        ClearancesMatrixRuleAdapter clearancesMatrixRule1,
        ClearancesMatrixRuleAdapter clearancesMatrixRule2)
    {
        int result = BaseAdapter.Compare(clearancesMatrixRule1, clearancesMatrixRule2);
        if (result != 0)
        {
            return result;
        }

        result = string.Compare(
            clearancesMatrixRule1.DM_RuleName(),
            clearancesMatrixRule2.DM_RuleName(),
            StringComparison.OrdinalIgnoreCase);
        if (result != 0)
        {
            return result;
        }

        result = clearancesMatrixRule1.layerType.CompareTo(clearancesMatrixRule2.layerType);
        if (result != 0)
        {
            return result;
        }

        return clearancesMatrixRule1.layerId.CompareTo(clearancesMatrixRule2.layerId);
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eClearancesMatrixRule;

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdClearancesMatrixRule;
    }

    public IClearancesMatrixScope DM_FromScope() => fromScopeAdapter;

    public IClearancesMatrixScope DM_ToScope() => toScopeAdapter;

    public int DM_LayerType() => layerType;

    public uint DM_LayerId() => layerId;

    public string DM_OverrideClearancePairs() => overrideClearancePairs;
}
