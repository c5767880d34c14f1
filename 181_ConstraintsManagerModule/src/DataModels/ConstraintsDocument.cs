/*
 * Holds the in-memory model of one constraints document: rules grouped by rule type, the scope
 * hierarchy with its reverse lookups, per-scope constraints, constraint sets, filters, directive
 * data and use-counted expression scopes. Every collection field is readonly and is cleared or
 * refilled rather than replaced, so callers holding either the mutable public view or the
 * read-only interface view keep seeing current contents. InitializeScopes loads the scope tables
 * from a hierarchy source, after which the diff pair, xNet and pin pair add and remove methods
 * edit the type lists, scope tables and reverse maps. Rule edits go through
 * RefreshPrioritiesInternal, which renumbers one rule type through the repository, advanced rules
 * first from 1 and the rest after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Directives;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Module.DataModels.Directives;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.UI.Helpers;

namespace ConstraintsManager.Module.DataModels;

/// <summary>
/// Implements the read-only IConstraintDocument contract and ICopyable; most collections appear
/// twice, as a mutable public property for module code and as an explicit read-only interface
/// property, both returning the same field instance.
/// </summary>
internal class ConstraintsDocument : IConstraintDocument, ICopyable<IConstraintDocument>
{
    /// <summary>
    /// Rule types the constructor skips when seeding rulesByTypeMap; GetOrCreateRulesByTypeMap
    /// still adds a list for one of them on first use, so they are absent only until a rule of that
    /// type is added.
    /// </summary>
    private readonly HashSet<RuleType> internalRuleTypes =
    [
        RuleType.RoutingTopology, RuleType.Via, RuleType.NetUnroutedLength
    ];

    /// <summary>
    /// Priority numbers start at 1: a new custom rule takes this value, and an advanced rule added
    /// to an empty rule type gets it too.
    /// </summary>
    private const ushort TopRulePriority = 1;
    /// <summary>
    /// Every value stored here must be a List&lt;IRuleData&gt;, because GetOrCreateRulesByTypeMap,
    /// TryGetRulesByTypeMap and CopyFrom cast the read-only view back to a list to edit it in
    /// place.
    /// </summary>
    private readonly Dictionary<RuleType, IReadOnlyList<IRuleData>> rulesByTypeMap;
    /// <summary>
    /// Per scope type, maps each scope to its member scopes; HasIntersection compares these member
    /// lists and RemoveFromScopes casts them to List&lt;IScopeData&gt;, so lists stored here must
    /// be of that type.
    /// </summary>
    private readonly Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> scopes;
    /// <summary>
    /// Reverse lookup from a net to the scopes containing it, grouped by scope type; AddNetsToScope
    /// fills it and casts the inner map to IDictionary to add entries.
    /// </summary>
    private readonly Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> netsToScopes;
    private readonly Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> diffPairToScopes;
    private readonly List<IGroupScopeData> groups;
    private readonly List<IXNetDiffPairData> xNetDiffPairs;
    private readonly Dictionary<IScopeData, IReadOnlyList<IScopeData>> xNetToScopes;
    private readonly Dictionary<IScopeData, IReadOnlyCollection<IScopeData>> pinPairToScopes;
    /// <summary>
    /// Flat list of scopes per scope type; it is not seeded by the constructor, and AddNetsToScope
    /// and AddPinPair index it directly, so InitializeScopes or CopyFrom must have added the type
    /// first.
    /// </summary>
    private readonly Dictionary<ScopeType, IReadOnlyList<IScopeData>> scopesByType;
    private readonly Dictionary<IScopeData, IPhysicalConstraintData> physicsConstraints;
    private readonly Dictionary<IScopeData, IClearanceConstraintData> clearanceConstraints;
    private readonly Dictionary<IScopeData, IElectricalNetsConstraintData> electricalNetsConstraints;
    private readonly Dictionary<IScopeData, IElectricalDiffPairsConstraintData> electricalDiffPairsConstraints;
    private readonly Dictionary<IScopeData, IElectricalPinPairsConstraintData> electricalPinPairsConstraints;
    /// <summary>
    /// Keyed by scope name, so storing a scope under an existing name replaces the earlier one.
    /// </summary>
    private readonly Dictionary<string, IExpressionScopeData> expressionScopes;
    /// <summary>
    /// Use count per expression scope, kept by ScopeUsed and ScopeUnused; a scope is a key only
    /// while its count is at least 1.
    /// </summary>
    private readonly Dictionary<IExpressionScopeData, int> usedExpressionScopes;
    private readonly List<IClearanceConstraintSetData> clearanceConstraintSets;
    private readonly List<IPhysicalConstraintSetData> physicalConstraintSets;
    private readonly List<IElectricalNetsConstraintSetData> electricalNetsConstraintSets;
    private readonly List<IElectricalDiffPairsConstraintSetData> electricalDiffPairsConstraintSets;
    private readonly Dictionary<IScopeData, IList<IConstraintNodeData>> scopeToConstraintNodes;
    private readonly Dictionary<uint, IScopeData> roomInstanceIdToScopeData;
    private readonly List<IClearanceFilterData> clearanceFilters;
    private readonly SchConstraintDirectivesData schConstraintDirectivesData;
    /// <summary>
    /// Directive-derived counterparts of the constraint maps; the constructor creates them and
    /// Clear empties them, but CopyFrom leaves them as they are.
    /// </summary>
    private readonly Dictionary<IScopeData, IReadOnlyList<string>> scopesToDirectiveContent;
    private readonly Dictionary<IScopeData, IPhysicalConstraintData> directivePhysicsConstraints;
    private readonly Dictionary<IScopeData, IElectricalNetsConstraintData> directiveElectricalNetsConstraints;
    private readonly Dictionary<IScopeData, IElectricalDiffPairsConstraintData> directiveElectricalDiffPairsConstraints;

    /// <summary>
    /// Builds an empty document with a fresh DocumentId: each rule type outside internalRuleTypes
    /// gets an empty rule list and each scope type an empty scope table, so later lookups by those
    /// keys find an entry.
    /// </summary>
    public ConstraintsDocument()
    {
        DocumentId = Guid.NewGuid();
        rulesByTypeMap = new Dictionary<RuleType, IReadOnlyList<IRuleData>>();
        physicsConstraints = new Dictionary<IScopeData, IPhysicalConstraintData>();
        clearanceConstraints = new Dictionary<IScopeData, IClearanceConstraintData>();
        electricalNetsConstraints = new Dictionary<IScopeData, IElectricalNetsConstraintData>();
        electricalDiffPairsConstraints = new Dictionary<IScopeData, IElectricalDiffPairsConstraintData>();
        electricalPinPairsConstraints = new Dictionary<IScopeData, IElectricalPinPairsConstraintData>();
        scopes = new Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>>();
        scopesByType = new Dictionary<ScopeType, IReadOnlyList<IScopeData>>();
        netsToScopes = new Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>>();
        diffPairToScopes = new Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>>();
        xNetToScopes = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>();
        pinPairToScopes = new Dictionary<IScopeData, IReadOnlyCollection<IScopeData>>();
        usedExpressionScopes = new Dictionary<IExpressionScopeData, int>();
        // The built-in All scope is present in every new document; Clear removes it along with the
        // rest.
        expressionScopes = new Dictionary<string, IExpressionScopeData>
            { { "All", new ExpressionScopeData("All", "All", false, true) } };
        clearanceConstraintSets = new List<IClearanceConstraintSetData>();
        physicalConstraintSets = new List<IPhysicalConstraintSetData>();
        electricalNetsConstraintSets = new List<IElectricalNetsConstraintSetData>();
        electricalDiffPairsConstraintSets = new List<IElectricalDiffPairsConstraintSetData>();
        scopeToConstraintNodes = new Dictionary<IScopeData, IList<IConstraintNodeData>>();
        roomInstanceIdToScopeData = new Dictionary<uint, IScopeData>();
        groups = new List<IGroupScopeData>();
        xNetDiffPairs = new List<IXNetDiffPairData>();
        clearanceFilters = new List<IClearanceFilterData>();

        var ruleTypes = EnumHelper<RuleType>.GetValues();
        foreach (var ruleType in ruleTypes)
        {
            if (!internalRuleTypes.Contains(ruleType))
            {
                rulesByTypeMap.Add(ruleType, new List<IRuleData>());
            }
        }

        // Seeding every scope type lets RemoveFromScopes index scopes by type without a
        // missing-key check, until InitializeScopes or CopyFrom rebuilds the table with the
        // source's types.
        foreach (ScopeType scopeType in EnumHelper<ScopeType>.GetValues())
        {
            scopes.Add(scopeType, new Dictionary<IScopeData, IReadOnlyList<IScopeData>>());
        }

        schConstraintDirectivesData = new SchConstraintDirectivesData();
        scopesToDirectiveContent = new Dictionary<IScopeData, IReadOnlyList<string>>();
        directivePhysicsConstraints = new Dictionary<IScopeData, IPhysicalConstraintData>();
        directiveElectricalNetsConstraints = new Dictionary<IScopeData, IElectricalNetsConstraintData>();
        directiveElectricalDiffPairsConstraints = new Dictionary<IScopeData, IElectricalDiffPairsConstraintData>();
    }

    /// <summary>
    /// Makes this document mirror the source's constraints, rules, scopes and constraint sets while
    /// keeping its own collection instances, so references held elsewhere stay valid. Constraint
    /// objects and sets are shared with the source, while scope tables get new dictionaries and
    /// lists holding the same scope objects. NetsToScopes, groups, xNet diff pairs, expression
    /// scopes, directive data, default constraints and DocumentId are left as they were. It returns
    /// true in every case.
    /// </summary>
    public bool CopyFrom(IConstraintDocument sourceDocument)
    {
        clearanceConstraints.Clear();
        // Entries are added by key and value, so the constraint objects are shared with the
        // source, not cloned.
        sourceDocument.ClearanceConstraints.ForEach(c => clearanceConstraints.Add(c.Key, c.Value));

        physicsConstraints.Clear();
        sourceDocument.PhysicalConstraints.ForEach(c => physicsConstraints.Add(c.Key, c.Value));

        electricalNetsConstraints.Clear();
        sourceDocument.ElectricalNetsConstraints.ForEach(c => electricalNetsConstraints.Add(c.Key, c.Value));

        electricalDiffPairsConstraints.Clear();
        sourceDocument.ElectricalDiffPairsConstraints.ForEach(c => electricalDiffPairsConstraints.Add(c.Key, c.Value));

        electricalPinPairsConstraints.Clear();
        sourceDocument.ElectricalPinPairsConstraints.ForEach(c => electricalPinPairsConstraints.Add(c.Key, c.Value));
        
        // The loop walks this document's rule-type keys, so a rule type present only in the source
        // is not copied; each list is cleared and refilled in place.
        foreach (KeyValuePair<RuleType, IReadOnlyList<IRuleData>> type in rulesByTypeMap)
        {
            if (type.Value is IList<IRuleData> list)
            {
                list.Clear();
                if (sourceDocument.RulesByTypesMap.TryGetValue(type.Key, out var sourceList) 
                    && sourceList.Any())
                {
                    list.AddRange(sourceList);
                }
            }
        }

        // Rebuilt with new dictionaries and new member lists, so RemoveFromScopes, which edits
        // member lists in place, cannot change the source's lists.
        scopes.Clear();
        foreach (KeyValuePair<ScopeType,IReadOnlyDictionary<IScopeData,IReadOnlyList<IScopeData>>> scopeType in sourceDocument.Scopes)
        {
            var copiedScopes = scopeType.Value.ToDictionary(item => item.Key, item => (IReadOnlyList<IScopeData>)new List<IScopeData>(item.Value));
            scopes.Add(scopeType.Key, new Dictionary<IScopeData, IReadOnlyList<IScopeData>>(copiedScopes));
        }

        // New lists keep AddNetsToScope and AddPinPair, which cast these lists and append to them,
        // from changing the source's lists.
        scopesByType.Clear();
        foreach (KeyValuePair<ScopeType,IReadOnlyList<IScopeData>> keyPair in sourceDocument.ScopesByType)
        {
            scopesByType.Add(keyPair.Key, new List<IScopeData>(keyPair.Value));
        }

        diffPairToScopes.Clear();
        sourceDocument.DiffPairToScopes
            .ForEach(item => diffPairToScopes.Add(item.Key, item.Value.ToDictionary(pair => pair.Key, pair => pair.Value)));

        pinPairToScopes.Clear();
        sourceDocument.PinPairToScopes.ForEach(item => 
            pinPairToScopes.Add(item.Key, new List<IScopeData>(item.Value)));

        xNetToScopes.Clear();
        sourceDocument.XNetToScopes.ForEach(item =>
            xNetToScopes.Add(item.Key, new List<IScopeData>(item.Value)));

        // Only the containing lists belong to this document; the sets and filters themselves are
        // the source's instances.
        clearanceConstraintSets.Clear();
        sourceDocument.ClearanceConstraintSets.ForEach(item => clearanceConstraintSets.Add(item));

        physicalConstraintSets.Clear();
        sourceDocument.PhysicalConstraintSets.ForEach(item => physicalConstraintSets.Add(item));

        electricalNetsConstraintSets.Clear();
        sourceDocument.ElectricalNetsConstraintSets.ForEach(item => electricalNetsConstraintSets.Add(item));
        
        electricalDiffPairsConstraintSets.Clear();
        sourceDocument.ElectricalDiffPairsConstraintSets.ForEach(item => electricalDiffPairsConstraintSets.Add(item));
        
        clearanceFilters.Clear();
        sourceDocument.ClearanceFilters.ForEach(item => clearanceFilters.Add(item));

        return true;
    }
    
    /// <summary>
    /// Assigned once per instance; CopyFrom and Clear keep it.
    /// </summary>
    public Guid DocumentId { get; }
    public string DocumentName { get; internal set; } = null!;
    public string? DocumentFileName { get; internal set; } = null!;
    public IClearanceConstraintData DefaultClearanceConstraint { get; internal set; } = null!;

    public Dictionary<IScopeData, IClearanceConstraintData> ClearanceConstraints => clearanceConstraints;
    IReadOnlyList<IClearanceConstraintSetData> IConstraintDocument.ClearanceConstraintSets => clearanceConstraintSets;
    public List<IClearanceConstraintSetData> ClearanceConstraintSets  => clearanceConstraintSets;
    IReadOnlyDictionary<IScopeData, IClearanceConstraintData> IConstraintDocument.ClearanceConstraints => clearanceConstraints;
    /// <summary>
    /// Default constraints start null; DefaultPhysicalConstraint must be set before any priority
    /// refresh, since RefreshPrioritiesInternal reads its RulesByTypeMap.
    /// </summary>
    public IPhysicalConstraintData DefaultPhysicalConstraint { get; internal set; } = null!;
    public IElectricalNetsConstraintData DefaultElectricalNetsConstraint { get; internal set; } = null!;
    IReadOnlyDictionary<IScopeData, IElectricalNetsConstraintData> IConstraintDocument.ElectricalNetsConstraints => electricalNetsConstraints;
    IReadOnlyDictionary<IScopeData, IElectricalNetsConstraintData> IConstraintDocument.DirectiveElectricalNetsConstraints => directiveElectricalNetsConstraints;
    IReadOnlyList<IElectricalNetsConstraintSetData> IConstraintDocument.ElectricalNetsConstraintSets => 
        electricalNetsConstraintSets;
    public IElectricalDiffPairsConstraintData DefaultElectricalDiffPairsConstraint { get; internal set; } = null!;
    IReadOnlyDictionary<IScopeData, IElectricalDiffPairsConstraintData> IConstraintDocument.ElectricalDiffPairsConstraints => 
        electricalDiffPairsConstraints;
    IReadOnlyDictionary<IScopeData, IElectricalDiffPairsConstraintData> IConstraintDocument.DirectiveElectricalDiffPairsConstraints => 
        directiveElectricalDiffPairsConstraints;
    public Dictionary<IScopeData, IElectricalDiffPairsConstraintData> ElectricalDiffPairsConstraints => 
        electricalDiffPairsConstraints;
    public Dictionary<IScopeData, IElectricalDiffPairsConstraintData> DirectiveElectricalDiffPairsConstraints => 
        directiveElectricalDiffPairsConstraints;
    IReadOnlyList<IElectricalDiffPairsConstraintSetData> IConstraintDocument.ElectricalDiffPairsConstraintSets => 
        electricalDiffPairsConstraintSets;
    public List<IElectricalDiffPairsConstraintSetData> ElectricalDiffPairsConstraintSets => 
        electricalDiffPairsConstraintSets;
    IReadOnlyDictionary<IScopeData, IElectricalPinPairsConstraintData> IConstraintDocument.ElectricalPinPairsConstraints => 
        electricalPinPairsConstraints;
    public Dictionary<IScopeData, IElectricalPinPairsConstraintData> ElectricalPinPairsConstraints => 
        electricalPinPairsConstraints;

    public Dictionary<IScopeData, IPhysicalConstraintData> PhysicalConstraints => physicsConstraints;
    public Dictionary<IScopeData, IPhysicalConstraintData> DirectivePhysicalConstraints => directivePhysicsConstraints;
    public Dictionary<IScopeData, IElectricalNetsConstraintData> ElectricalNetsConstraints => 
        electricalNetsConstraints;
    public Dictionary<IScopeData, IElectricalNetsConstraintData> DirectiveElectricalNetsConstraints => 
        directiveElectricalNetsConstraints;
    IReadOnlyList<IPhysicalConstraintSetData> IConstraintDocument.PhysicalConstraintSets => physicalConstraintSets;
    public List<IPhysicalConstraintSetData> PhysicalConstraintSets => physicalConstraintSets;
    public List<IElectricalNetsConstraintSetData> ElectricalNetsConstraintSets => 
        electricalNetsConstraintSets;
    IReadOnlyDictionary<IScopeData, IPhysicalConstraintData> IConstraintDocument.PhysicalConstraints => 
        physicsConstraints;
    IReadOnlyDictionary<IScopeData, IPhysicalConstraintData> IConstraintDocument.DirectivePhysicalConstraints => 
        directivePhysicsConstraints;
    
    IReadOnlyDictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> IConstraintDocument.Scopes => scopes;
    public Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> Scopes => scopes;
    IReadOnlyCollection<IGroupScopeData> IConstraintDocument.Groups => groups;
    public List<IGroupScopeData> Groups => groups;
    IReadOnlyCollection<IXNetDiffPairData> IConstraintDocument.XNetDiffPairs => xNetDiffPairs;
    public List<IXNetDiffPairData> XNetDiffPairs => xNetDiffPairs;
    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> IConstraintDocument.NetsToScopes => netsToScopes;
    public Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> NetsToScopes => netsToScopes;

    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> IConstraintDocument.DiffPairToScopes => diffPairToScopes;
    public Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairToScopes => diffPairToScopes;
    IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>> IConstraintDocument.XNetToScopes => xNetToScopes;
    public Dictionary<IScopeData, IReadOnlyList<IScopeData>> XNetToScopes => xNetToScopes;

    IReadOnlyDictionary<IScopeData, IReadOnlyCollection<IScopeData>> IConstraintDocument.PinPairToScopes => pinPairToScopes;
    public Dictionary<IScopeData, IReadOnlyCollection<IScopeData>> PinPairToScopes => pinPairToScopes;
    IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> IConstraintDocument.RulesByTypesMap => rulesByTypeMap;
    public Dictionary<RuleType, IReadOnlyList<IRuleData>> RulesByTypeMap => rulesByTypeMap;
    public Dictionary<ScopeType, IReadOnlyList<IScopeData>> ScopesByType => scopesByType;
    IReadOnlyDictionary<ScopeType, IReadOnlyList<IScopeData>> IConstraintDocument.ScopesByType => scopesByType;
    public Dictionary<IScopeData, IReadOnlyList<string>> ScopesToDirectiveContent => scopesToDirectiveContent;
    IReadOnlyDictionary<IScopeData, IReadOnlyList<string>> IConstraintDocument.ScopesToDirectiveContent => 
        ScopesToDirectiveContent;
    IReadOnlyDictionary<string, IExpressionScopeData> IConstraintDocument.ExpressionScopes => expressionScopes;
    public Dictionary<string, IExpressionScopeData> ExpressionScopes => expressionScopes;
    /// <summary>
    /// Builds a new list on each read, so the result is a snapshot of scopes with a use count above
    /// zero and does not follow later ScopeUsed or ScopeUnused calls.
    /// </summary>
    public IReadOnlyList<IExpressionScopeData> UsedExpressionScopes => usedExpressionScopes.Keys.ToList();
    public IReadOnlyDictionary<IScopeData,IList<IConstraintNodeData>> ScopeToConstraintNodes => scopeToConstraintNodes;
    /// <summary>
    /// The same dictionary as PinPairToScopes, exposed under a second name.
    /// </summary>
    public IReadOnlyDictionary<IScopeData, IReadOnlyCollection<IScopeData>> PinPairToPrimitives => pinPairToScopes;
    IReadOnlyDictionary<uint, IScopeData> IConstraintDocument.RoomInstanceIdToScopeData => roomInstanceIdToScopeData;
    public Dictionary<uint, IScopeData> RoomInstanceIdToScopeData => roomInstanceIdToScopeData;
    public SchConstraintDirectivesData SchConstraintDirectivesData => schConstraintDirectivesData;
    ISchConstraintDirectivesData IConstraintDocument.SchConstraintDirectivesData => schConstraintDirectivesData;

    public List<IClearanceFilterData> ClearanceFilters => clearanceFilters;
    IReadOnlyList<IClearanceFilterData> IConstraintDocument.ClearanceFilters => clearanceFilters;

    /// <summary>
    /// Unlike the constructor, leaves rulesByTypeMap and scopes with no keys and drops the All
    /// expression scope, so a cleared document differs from a new one; DocumentName,
    /// DocumentFileName, DocumentId and HighLightRule are left unchanged.
    /// </summary>
    internal void Clear()
    {
        //  Clear keeping references
        DefaultClearanceConstraint = null!;
        DefaultPhysicalConstraint = null!;
        DefaultElectricalNetsConstraint = null!;
        DefaultElectricalDiffPairsConstraint = null!;

        rulesByTypeMap.Clear();
        scopes.Clear();
        netsToScopes.Clear();
        diffPairToScopes.Clear();
        xNetToScopes.Clear();
        pinPairToScopes.Clear();
        scopesByType.Clear();
        physicsConstraints.Clear();
        clearanceConstraints.Clear();
        electricalNetsConstraints.Clear();
        electricalDiffPairsConstraints.Clear();
        electricalPinPairsConstraints.Clear();
        expressionScopes.Clear();
        usedExpressionScopes.Clear();
        clearanceConstraintSets.Clear();
        physicalConstraintSets.Clear();
        electricalNetsConstraintSets.Clear();
        electricalDiffPairsConstraintSets.Clear();
        scopeToConstraintNodes.Clear();
        roomInstanceIdToScopeData.Clear();
        schConstraintDirectivesData.Clear();
        groups.Clear();
        scopesToDirectiveContent.Clear();
        directivePhysicsConstraints.Clear();
        directiveElectricalDiffPairsConstraints.Clear();
        directiveElectricalNetsConstraints.Clear();
        xNetDiffPairs.Clear();
        clearanceFilters.Clear();
    }

    /// <summary>
    /// Reports whether scopeData shares a member with another scope of the same type in
    /// existingScopes, comparing members with Equals. For example, if diff pair D1 has members N1
    /// and N2 and existingScopes holds D1 and D2, where D2 has member N2, the result is true; D1
    /// itself is skipped and scopes absent from the table are ignored.
    /// </summary>
    public bool HasIntersection(IScopeData scopeData, HashSet<IScopeData> existingScopes)
    {
        // Checked first because indexing a missing type or scope would throw KeyNotFoundException;
        // an unknown scopeData simply gives false.
        if (!scopes.ContainsKey(scopeData.ScopeType) || !scopes[scopeData.ScopeType].ContainsKey(scopeData))
        {
            return false;
        }

        var newScopes = scopes[scopeData.ScopeType];
        var items = newScopes[scopeData];
        foreach (var existingScopeData in existingScopes)
        {
            if (newScopes.ContainsKey(existingScopeData) && !Equals(existingScopeData, scopeData))
            {
                foreach (IScopeData netScope in newScopes[existingScopeData])
                {
                    foreach (IScopeData parametrScope in items)
                    {
                        if (Equals(netScope, parametrScope))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Highlight state set by callers; ResetHighLightRule clears it, while Clear and CopyFrom leave
    /// it.
    /// </summary>
    public IHighLightRule HighLightRule { get; set; } = null!;
    public void ResetHighLightRule()
    {
        HighLightRule = null!;
    }

    /// <summary>
    /// Loads the scope tables from hierarchyInfo, storing its dictionaries and lists by reference,
    /// and builds scopesByType from them. scopesByType and the diff pair, xNet and pin pair maps
    /// are filled with Add without being cleared first, so they must not already hold these keys,
    /// as after construction or Clear; a repeated key throws ArgumentException.
    /// </summary>
    internal void InitializeScopes(IScopeHierarchyInfo hierarchyInfo)
    {
        scopes.Clear();
        foreach (KeyValuePair<ScopeType,IReadOnlyDictionary<IScopeData,IReadOnlyList<IScopeData>>> pair in hierarchyInfo.Scopes)
        {
            scopes.Add(pair.Key, pair.Value);
            List<IScopeData> list = new List<IScopeData>();
            scopesByType.Add(pair.Key, list);

            // Names compare case-insensitively and are tracked separately for parent scopes and
            // for members, so each type list gets one scope per name from each side: keys NetA and
            // neta give only the first, while a key GND and a member GND both go in.
            HashSet<string> nets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> parameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<IScopeData,IReadOnlyList<IScopeData>> valuePair in pair.Value)
            {
                IScopeData item = valuePair.Key;
                if (nets.Add(item.Name))
                {
                    list.Add(item);
                }

                foreach (IScopeData scopeData in valuePair.Value)
                {
                    if (parameters.Add(scopeData.Name))
                    {
                        list.Add(scopeData);
                    }
                }
            }
        }

        // Cleared here, unlike scopesByType and the three maps filled below.
        netsToScopes.Clear();
        foreach (KeyValuePair<IScopeData,IReadOnlyDictionary<ScopeType,IReadOnlyCollection<IScopeData>>> pair in hierarchyInfo.NetsToScopes)
        {
            netsToScopes.Add(pair.Key, pair.Value);
        }

        foreach (KeyValuePair<IScopeData,IReadOnlyDictionary<DiffPairNetType,IScopeData>> keyValuePair in hierarchyInfo
                     .DiffPairToScopes)
        {
            diffPairToScopes.Add(keyValuePair.Key, keyValuePair.Value);
        }

        foreach (KeyValuePair<IScopeData,IReadOnlyList<IScopeData>> keyValuePair in hierarchyInfo.XNetToScopes)
        {
            xNetToScopes.Add(keyValuePair.Key, keyValuePair.Value);
        }

        foreach (KeyValuePair<IScopeData,IReadOnlyList<IScopeData>> keyValuePair in hierarchyInfo.PinPairToScopes)
        {
            pinPairToScopes.Add(keyValuePair.Key, keyValuePair.Value);
        }
    }

    /// <summary>
    /// Lists the diff pair under DiffnetGroup and records it against each member net in
    /// NetsToScopes; if the pair is already mapped, its existing member map is kept and
    /// diffPairScopes is not stored.
    /// </summary>
    internal void AddDiffPair(IScopeData diffPair, IReadOnlyDictionary<DiffPairNetType, IScopeData> diffPairScopes)
    {
        AddNetsToScope(ScopeType.DiffnetGroup, diffPair, diffPairScopes.Values);
        if (!DiffPairToScopes.ContainsKey(diffPair))
        {
            DiffPairToScopes.Add(diffPair, diffPairScopes);
        }
    }

    /// <summary>
    /// Removes the pair from its type list, from DiffPairToScopes and from every member list in its
    /// scope table; NetsToScopes entries that name it are not touched.
    /// </summary>
    internal void RemoveDiffPair(IScopeData diffPair)
    {
        // The as cast with ?. skips the type-list removal, instead of throwing, when the stored
        // list is not a mutable collection.
        if (ScopesByType.TryGetValue(diffPair.ScopeType, out IReadOnlyList<IScopeData>? scopesByType))
        {
            (scopesByType as ICollection<IScopeData>)?.Remove(diffPair);
        }

        DiffPairToScopes.Remove(diffPair);

        RemoveFromScopes(diffPair);
    }

    /// <summary>
    /// Removes scopeData from the member lists of every scope of its own type, not from the keys;
    /// the type must be a key in scopes, and each list must be a List&lt;IScopeData&gt; because of
    /// the cast.
    /// </summary>
    private void RemoveFromScopes(IScopeData scopeData)
    {
        var scopesLists = scopes[scopeData.ScopeType].Values;
        foreach (IReadOnlyList<IScopeData> scopesList in scopesLists)
        {
            ((List<IScopeData>)scopesList).Remove(scopeData);
        }
    }

    /// <summary>
    /// Works like AddDiffPair for XnetGroup: the first mapping for an xNet wins, and nets is stored
    /// by reference.
    /// </summary>
    internal void AddxNet(IScopeData xNet, IReadOnlyList<IScopeData> nets)
    {
        AddNetsToScope(ScopeType.XnetGroup, xNet, nets);
        if (!xNetToScopes.ContainsKey(xNet))
        {
            xNetToScopes.Add(xNet, nets);
        }
    }

    /// <summary>
    /// Lists the pin pair in its type list and maps it to the given primitives the first time it is
    /// seen; unlike AddDiffPair and AddxNet it does not touch NetsToScopes. The type must already
    /// be a key in scopesByType with a List&lt;IScopeData&gt; value.
    /// </summary>
    internal void AddPinPair(IScopeData pinPair, IReadOnlyList<IScopeData> primitivesUniqueIds)
    {
        var scopes = (List<IScopeData>)scopesByType[pinPair.ScopeType];
        if (!scopes.Contains(pinPair))
        {
            scopes.Add(pinPair);
        }

        if (!pinPairToScopes.ContainsKey(pinPair))
        {
            pinPairToScopes.Add(pinPair, primitivesUniqueIds);
        }
    }

    /// <summary>
    /// Same steps as RemoveDiffPair, applied to PinPairToScopes.
    /// </summary>
    internal void RemovePinPair(IScopeData pinPair)
    {
        if (scopesByType.TryGetValue(pinPair.ScopeType, out IReadOnlyList<IScopeData>? pinPairScopes))
        {
            (pinPairScopes as ICollection<IScopeData>)?.Remove(pinPair);
        }

        PinPairToScopes.Remove(pinPair);

        RemoveFromScopes(pinPair);
    }

    /// <summary>
    /// Adds scopeData to its type list once, then records it under scopeType for each net in
    /// netsData, creating the per-net and per-type containers on demand. The per-net add has no
    /// duplicate check, so calling this twice for the same scope and net lists it twice.
    /// </summary>
    internal void AddNetsToScope(ScopeType scopeType, IScopeData scopeData, IEnumerable<IScopeData> netsData = null)
    {
        // A scope with no nets (a single net added by the constraint set import) only joins its
        // type list.
        netsData ??= Enumerable.Empty<IScopeData>();
        var scopesList = (List<IScopeData>)scopesByType[scopeType];
        if (!scopesList.Contains(scopeData))
        {
            scopesList.Add(scopeData);
        }

        foreach (IScopeData netScopeData in netsData)
        {
            if (!NetsToScopes.TryGetValue(netScopeData, out IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>? netsDict))
            {
                netsDict = new Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>();
                NetsToScopes.Add(netScopeData, netsDict);
            }
            // The cast needs the stored map to implement IDictionary; maps created just above do,
            // so maps stored by InitializeScopes must as well.
            IDictionary<ScopeType, IReadOnlyCollection<IScopeData>> derivedDict = (IDictionary<ScopeType, IReadOnlyCollection<IScopeData>>)netsDict;
            if (!derivedDict.TryGetValue(scopeType, out IReadOnlyCollection<IScopeData>? scopes))
            {
                scopes = new List<IScopeData>();
                derivedDict.Add(scopeType, scopes);
            }
            ((ICollection<IScopeData>)scopes).Add(scopeData);
        }
    }

    /// <summary>
    /// Adds without renumbering priorities; a list is created if the type has none yet.
    /// </summary>
    internal void AddRule(IRuleData ruleData)
    {
        GetOrCreateRulesByTypeMap(ruleData.RuleType).AddIgnoreDuplicate(ruleData);
    }

    /// <summary>
    /// Renumbers the existing rules of the type, moves each returned rule down by one and gives the
    /// new rule priority 1. For example, if the refresh leaves priorities 1, 2 and 3, they are set
    /// to 2, 3 and 4. The returned set includes the default physical constraint's rule, so it moves
    /// too, while KeepOut non-advanced rules are left out of the set and keep their numbers. The
    /// new rule is appended to the list end, so list order does not follow priority.
    /// </summary>
    internal void AddCustomRuleWithTopPriority(RuleData ruleData, IRepository repositories)
    {
        RefreshPrioritiesInternal(ruleData.RuleType, repositories)
            .ForEach(r =>
                {
                    ushort newPriority = (ushort)(r.Priority + 1);
                    repositories.Rules.SetRulePriority(r, newPriority);
                });

        var rulesList = GetOrCreateRulesByTypeMap(ruleData.RuleType);
        repositories.Rules.SetRulePriority(ruleData, TopRulePriority);
        rulesList.Add(ruleData);
    }

    /// <summary>
    /// Places the new rule after every rule the refresh returns, advanced or not: returned
    /// priorities 1, 2 and 3 give the new rule 4, and an empty result gives 1. The refresh runs
    /// before the rule is added, so the new rule is not renumbered here.
    /// </summary>
    internal void AddAdvancedRuleWithLowestPriority(RuleData ruleData, IRepository repositories)
    {
        var rules = RefreshPrioritiesInternal(ruleData.RuleType, repositories);
        var rulesList = GetOrCreateRulesByTypeMap(ruleData.RuleType);
        ushort lowestPriority = rules.Count == 0 ? TopRulePriority : (ushort)(rules.Max(rule => rule.Priority) + 1);

        repositories.Rules.SetRulePriority(ruleData, lowestPriority);
        rulesList.Add(ruleData);
    }

    /// <summary>
    /// Removes the rule and renumbers the rest to close the gap, so 1, 2 and 3 with the second
    /// removed are set to 1 and 2; does nothing when the type has no list.
    /// </summary>
    public void RemoveCustomRule(IRuleData ruleData, IRepository repositories)
    {
        if (!TryGetRulesByTypeMap(ruleData.RuleType, out var rules))
        {
            return;
        }

        rules.Remove(ruleData);

        RefreshPrioritiesInternal(ruleData.RuleType, repositories);
    }

    /// <summary>
    /// Puts newRule into oldRule's list slot and gives it oldRule's priority and instance id before
    /// renumbering, so the replacement keeps its place in the ordering. Both casts require newRule
    /// to be a RuleData.
    /// </summary>
    public void ReplaceAdvancedRule(IRuleData oldRule, IRuleData newRule, IRepository repositories)
    {
        RuleType ruleType = oldRule.RuleType;
        // Rules of different types live in different lists, so a mismatch throws
        // NotSupportedException before anything changes.
        if (ruleType != newRule.RuleType)
        {
            throw new NotSupportedException("Rule can be replaced only by other rule with same type.");
        }

        var rulesList = GetOrCreateRulesByTypeMap(ruleType);

        int index = rulesList.IndexOf(oldRule);
        // InvalidOperationException when oldRule is not in the list; the list is left unchanged.
        if (index < 0)
        {
            throw new InvalidOperationException("Rule to replace was not found");
        }

        // Assigned by index so the list position stays the same.
        rulesList[index] = newRule;
        ((RuleData)newRule).Priority = oldRule.Priority;
        ((RuleData)newRule).InstanceUniqueId = oldRule.InstanceUniqueId;

        RefreshPrioritiesInternal(ruleType, repositories);
    }

    /// <summary>
    /// Removes the first default keep-out rule found, if any; a missing KeepOut list means nothing
    /// to do.
    /// </summary>
    internal void RemoveDefaultKeepOutRule()
    {
        if (!TryGetRulesByTypeMap(RuleType.KeepOut, out var rules))
        {
            return;
        }

        foreach (IRuleData rule in rules)
        {
            if (rule.IsDefaultKeepOutRule())
            {
                rules.Remove(rule);
                // Stopping right after Remove is required: continuing the foreach over the
                // modified List would throw InvalidOperationException.
                break;
            }
        }
    }

    /// <summary>
    /// True only when the KeepOut list holds a default keep-out rule that is enabled; a missing
    /// list gives false.
    /// </summary>
    internal bool IsKeepOutRuleApplied()
    {
        if (TryGetRulesByTypeMap(RuleType.KeepOut, out var rules))
        {
            return rules.Any(rule => rule.IsDefaultKeepOutRule() && rule.IsEnabled);
        }

        return false;
    }

    /// <summary>
    /// Appends the node to the scope's list, creating the list on first use; the same node can be
    /// added more than once.
    /// </summary>
    public void AddConstraintNode(IScopeData scopeData, IConstraintNodeData nodeData)
    {
        if (!scopeToConstraintNodes.TryGetValue(scopeData, out var nodes))
        {
            scopeToConstraintNodes.Add(scopeData, nodes = new List<IConstraintNodeData>());
        }
        
        nodes.Add(nodeData);
    }

    /// <summary>
    /// Lets callers pass the rules whose priority they just changed, so those win ties in the
    /// advanced ordering.
    /// </summary>
    internal void RefreshPriorities(RuleType ruleType, IRepository repositories, HashSet<IRuleData> rulesWithChangedPriority)
    {
        RefreshPrioritiesInternal(ruleType, repositories, rulesWithChangedPriority);
    }

    /// <summary>
    /// Renumbers one rule type through repositories.Rules: advanced rules get 1 to k in priority
    /// order, then non-advanced rules get k+1 onward, except for KeepOut, whose non-advanced rules
    /// keep their numbers and are dropped from the result. Clearance matrix rules are excluded and
    /// the default physical constraint's rule of the type is included. The result lists the rules
    /// handled in no defined order, since it comes from a HashSet.
    /// </summary>
    private List<IRuleData> RefreshPrioritiesInternal(RuleType ruleType, IRepository repositories,
        HashSet<IRuleData>? rulesWithChangedPriority = null)
    {
        //  We need device addtional rule in case defaults edit
        var rules = new HashSet<IRuleData>(GetOrCreateRulesByTypeMap(ruleType).Where(r => r is not IClearanceMatrixData));

        if (this.DefaultPhysicalConstraint.RulesByTypeMap.TryGetValue(ruleType, out var r))
        {
            rules.Add(r);
        }

        // Grouping by IsAdvanced gives at most two groups, and either may be missing, as when
        // every rule is advanced.
        var rulesGroups = rules.GroupBy(r => r.IsAdvanced).ToList();
        var advancedRulesGroup = rulesGroups.FirstOrDefault(g => g.Key);
        int notAdvancedPriority = 0;
        if (advancedRulesGroup != null)
        {
            var advancedRules = advancedRulesGroup.ToList();
            // Priority ties go to rules in rulesWithChangedPriority: with Z at 1, X and Y both at
            // 2 and only Y changed, the order is Z, Y, X and they are set to 1, 2 and 3. Ties
            // between rules both in or both out of that set keep no defined order, since List.Sort
            // is unstable.
            advancedRules.Sort((x, y) =>
            {
                int comparisonResult = x.Priority.CompareTo(y.Priority);
                if (comparisonResult == 0 && rulesWithChangedPriority != null && rulesWithChangedPriority.Any())
                {
                    if (rulesWithChangedPriority.Contains(x) && !rulesWithChangedPriority.Contains(y))
                    {
                        return -1; // x is before y
                    }
                    else if (rulesWithChangedPriority.Contains(y) && !rulesWithChangedPriority.Contains(x))
                    {
                        return 1;  // y is before x
                    }
                }
                return comparisonResult;
            });

            for (int i = 0; i < advancedRules.Count; i++)
            {
                repositories.Rules.SetRulePriority(advancedRules[i], (ushort)(i + 1)); //  We start ordering with 1
            }
            // Non-advanced rules are numbered after the last advanced one, starting at 4 when
            // three advanced rules exist.
            notAdvancedPriority = advancedRules.Count;
        }

        var notAdvancedRuleGroup = rulesGroups.FirstOrDefault(g => !g.Key);
        if (notAdvancedRuleGroup != null)
        {
            var notAdvancedRules = notAdvancedRuleGroup.ToList();
            // KeepOut non-advanced rules leave the result set and are not renumbered, so callers
            // that shift the returned rules, such as AddCustomRuleWithTopPriority, leave them
            // alone.
            if (ruleType is RuleType.KeepOut)
            {
                rules.ExceptWith(notAdvancedRules);
            }
            else
            {
                notAdvancedRules.Sort((x, y) => x.Priority.CompareTo(y.Priority));
                for (int i = 0; i < notAdvancedRules.Count; i++)
                {
                    repositories.Rules.SetRulePriority(notAdvancedRules[i],
                        (ushort)(notAdvancedPriority + i + 1)); //  We start ordering with 1
                }
            }
        }

        return rules.ToList();
    }

    /// <summary>
    /// Removes without renumbering, unlike RemoveCustomRule; does nothing when the type has no
    /// list.
    /// </summary>
    internal void RemoveRule(IRuleData ruleData)
    {
        if (!TryGetRulesByTypeMap(ruleData.RuleType, out var rules))
        {
            return;
        }

        rules.Remove(ruleData);
    }

    /// <summary>
    /// Stores each scope under its Name, replacing any scope of the same name; a null array is
    /// ignored.
    /// </summary>
    internal void AddExpressionScopes(params IExpressionScopeData[]? addExpressionScopes)
    {
        if (addExpressionScopes == null)
        {
            return;
        }

        foreach (var addExpressionScope in addExpressionScopes)
        {
            expressionScopes[addExpressionScope.Name] = addExpressionScope;
        }
    }

    /// <summary>
    /// Removes by name, so whatever scope is stored under that name goes, even a different
    /// instance; counts in usedExpressionScopes are not changed.
    /// </summary>
    internal void RemoveExpressionScopes(params IExpressionScopeData[]? removeExpressionScopes)
    {
        if (removeExpressionScopes == null)
        {
            return;
        }

        foreach (var expressionScope in removeExpressionScopes)
        {
            expressionScopes.Remove(expressionScope.Name);
        }
    }

    /// <summary>
    /// Decrements the use count and drops the entry at zero; a scope with no entry is ignored, so
    /// stored counts stay at 1 or more. After two ScopeUsed calls and one ScopeUnused call the
    /// count is 1 and the scope is still listed in UsedExpressionScopes.
    /// </summary>
    internal void ScopeUnused(IExpressionScopeData? expressionScopeData)
    {
        if (expressionScopeData == null)
        {
            return;
        }


        if (usedExpressionScopes.TryGetValue(expressionScopeData, out int count))
        {
            count--;
            if (count == 0)
            {
                usedExpressionScopes.Remove(expressionScopeData);
            }
            else
            {
                usedExpressionScopes[expressionScopeData] = count;
            }
        }
    }

    /// <summary>
    /// Starts a scope at 1 on first use and adds 1 on each later call; null is ignored.
    /// </summary>
    internal void ScopeUsed(IExpressionScopeData? expressionScopeData)
    {
        if (expressionScopeData == null)
        {
            return;
        }

        if (usedExpressionScopes.TryGetValue(expressionScopeData, out var count))
        {
            usedExpressionScopes[expressionScopeData] = count + 1;
        }
        else
        {
            usedExpressionScopes.Add(expressionScopeData, 1);
        }
    }

    /// <summary>
    /// Same steps as RemoveDiffPair applied to XNetToScopes, and also drops the constraint nodes
    /// recorded for the xNet.
    /// </summary>
    public void RemoveXNet(IScopeData xNet)
    {
        if (ScopesByType.TryGetValue(xNet.ScopeType, out IReadOnlyList<IScopeData>? scopesByType))
        {
            (scopesByType as ICollection<IScopeData>)?.Remove(xNet);
        }

        XNetToScopes.Remove(xNet);
        scopeToConstraintNodes.Remove(xNet);

        RemoveFromScopes(xNet);
    }

    /// <summary>
    /// Creates and stores an empty list for a missing type, including the internal types the
    /// constructor skipped; the cast requires every stored value to be a List&lt;IRuleData&gt;.
    /// </summary>
    private List<IRuleData> GetOrCreateRulesByTypeMap(RuleType type)
    {
        if (!rulesByTypeMap.TryGetValue(type, out IReadOnlyList<IRuleData>? rules))
        {
            rules = new List<IRuleData>();
            rulesByTypeMap.Add(type, rules);
        }

        return (List<IRuleData>)rules;
    }

    /// <summary>
    /// Unlike GetOrCreateRulesByTypeMap, never adds an entry, so a lookup for a missing type leaves
    /// the map unchanged; rules is null exactly when it returns false.
    /// </summary>
    private bool TryGetRulesByTypeMap(RuleType type, out List<IRuleData>? rules)
    {
        if (!rulesByTypeMap.TryGetValue(type, out IReadOnlyList<IRuleData>? rulesReadonly))
        {
            rules = null;
            return false;
        }

        rules = (List<IRuleData>)rulesReadonly;
        return true;
    }
}
