/*
 * Declares the read-only view of a constraints document that helpers and views query. Most members
 * are maps keyed by scope: default constraints sit apart from the per-scope dictionaries, the
 * Directive dictionaries are held separately from the plain ones, and scope relations are indexed
 * several ways. ConstraintDocumentHelper, for example, reads the defaults, the physical,
 * electrical nets, diff pair and clearance dictionaries to find where given rules sit. Only a few
 * methods change the document: adding constraint nodes, removing or replacing rules against a
 * repository, removing an XNet and resetting the highlight rule.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Directives;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// A constraints document: its default and scoped constraints per domain, its constraint sets, the
/// scopes of the design and how they nest, the rules by type, the expression scopes, the schematic directives it was imported from and the rule to highlight.
/// </summary>
public interface IConstraintDocument
{
    /// <summary>
    /// Identity of the document: a Guid plus a display name and a file name.
    /// </summary>
    Guid DocumentId { get; }
    string DocumentName { get; }
    string DocumentFileName { get; }

    /// <summary>
    /// The defaults are scope-independent; ConstraintDocumentHelper reads them with
    /// null-conditional access and files their rules under the default Net scope.
    /// </summary>
    IClearanceConstraintData DefaultClearanceConstraint { get; }
    IPhysicalConstraintData DefaultPhysicalConstraint { get; }
    IElectricalNetsConstraintData DefaultElectricalNetsConstraint { get; }
    IElectricalDiffPairsConstraintData DefaultElectricalDiffPairsConstraint { get; }

    /// <summary>
    /// For clearances, each value holds maps from a target scope to its rules, which is how the
    /// helper builds its (from, to) pairs.
    /// </summary>
    IReadOnlyDictionary<IScopeData, IClearanceConstraintData> ClearanceConstraints { get; }
    IReadOnlyDictionary<IScopeData, IPhysicalConstraintData> PhysicalConstraints { get; }
    /// <summary>
    /// The Directive dictionaries are separate from PhysicalConstraints and the other plain ones;
    /// ConstraintDocumentHelper does not read them.
    /// </summary>
    IReadOnlyDictionary<IScopeData, IPhysicalConstraintData> DirectivePhysicalConstraints { get; }
    IReadOnlyDictionary<IScopeData, IElectricalNetsConstraintData> ElectricalNetsConstraints { get; }
    IReadOnlyDictionary<IScopeData, IElectricalNetsConstraintData> DirectiveElectricalNetsConstraints { get; }
    IReadOnlyDictionary<IScopeData, IElectricalDiffPairsConstraintData> ElectricalDiffPairsConstraints { get; }
    IReadOnlyDictionary<IScopeData, IElectricalDiffPairsConstraintData> DirectiveElectricalDiffPairsConstraints { get; }
    IReadOnlyDictionary<IScopeData, IElectricalPinPairsConstraintData> ElectricalPinPairsConstraints { get; }

    /// <summary>
    /// Constraint sets are ordered lists, unlike the scope-keyed dictionaries above.
    /// </summary>
    IReadOnlyList<IClearanceConstraintSetData> ClearanceConstraintSets { get; }
    IReadOnlyList<IPhysicalConstraintSetData> PhysicalConstraintSets { get; }
    IReadOnlyList<IElectricalNetsConstraintSetData> ElectricalNetsConstraintSets { get; }
    IReadOnlyList<IElectricalDiffPairsConstraintSetData> ElectricalDiffPairsConstraintSets { get; }

    /// <summary>
    /// Scopes nests by ScopeType first, then maps a scope to a list of scopes; ScopesByType gives
    /// the flat list per type.
    /// </summary>
    IReadOnlyDictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> Scopes { get; }
    IReadOnlyDictionary<ScopeType, IReadOnlyList<IScopeData>> ScopesByType { get; }
    IReadOnlyCollection<IGroupScopeData> Groups { get; }
    IReadOnlyCollection<IXNetDiffPairData> XNetDiffPairs { get; }
    /// <summary>
    /// These maps index one scope to related scopes, grouped per ScopeType for nets and per
    /// DiffPairNetType for diff pairs.
    /// </summary>
    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> NetsToScopes { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairToScopes { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>> XNetToScopes { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyCollection<IScopeData>> PinPairToScopes { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyCollection<IScopeData>> PinPairToPrimitives { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyList<string>> ScopesToDirectiveContent { get; }
    IReadOnlyDictionary<IScopeData, IList<IConstraintNodeData>> ScopeToConstraintNodes { get; }
    /// <summary>
    /// Looks up scopes by a numeric room instance id.
    /// </summary>
    IReadOnlyDictionary<uint, IScopeData> RoomInstanceIdToScopeData { get; }

    /// <summary>
    /// Rules grouped by RuleType; ExpressionScopes is keyed by string, while UsedExpressionScopes
    /// is a plain list.
    /// </summary>
    IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> RulesByTypesMap { get; }
    IReadOnlyDictionary<string, IExpressionScopeData> ExpressionScopes { get; }
    IReadOnlyList<IExpressionScopeData> UsedExpressionScopes { get; }
    IReadOnlyList<IClearanceFilterData> ClearanceFilters { get; }
    ISchConstraintDirectivesData SchConstraintDirectivesData { get; }

    /// <summary>
    /// The rule a cross probe from the board asks the views to show; reset once they have shown it.
    /// </summary>
    IHighLightRule HighLightRule { get; }

    bool HasIntersection(IScopeData scopeData, HashSet<IScopeData> existingScopes);
    void AddConstraintNode(IScopeData scopeData, IConstraintNodeData nodeData);
    /// <summary>
    /// RemoveCustomRule and ReplaceAdvancedRule are the only members that take the repository.
    /// </summary>
    void RemoveCustomRule(IRuleData ruleData, IRepository repositories);
    void ReplaceAdvancedRule(IRuleData oldRule, IRuleData newRule, IRepository repositories);
    void RemoveXNet(IScopeData xNet);
    void ResetHighLightRule();
}
