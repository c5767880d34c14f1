/*
 * Prepares an importer for one board. The constructor keeps the board, the Autofac container and
 * the data provider, and creates each lookup table empty so that the import steps can fill it.
 * Some tables are concurrent dictionaries; the rest are plain dictionaries, sets and lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbRulesImporter
    {
        /// <summary>
        /// An importer of one board's rules into documents of the given container; its data provider
        /// answers the board's layer stacks, templates and impedance profiles.
        /// </summary>
        public PcbRulesImporter(IPCB_Board4 board, Autofac.IContainer container, PcbDataProvider dataProvider)
        {
            this.board = board;
            this.container = container;
            this.dataProvider = dataProvider;
            // The string keys use the default comparer, so names that differ only in case are
            // separate entries.
            predefinedExpressions = new Dictionary<string, ExpressionScopeData>();
            scopeToRulesMap = new Dictionary<IScopeGroupData, List<IRuleData>>();
            storedGroupToScopesMap = new Dictionary<ScopeGroupType, IList<IConstraintData>>();
            availableScopeGroups = new HashSet<IScopeGroupData>();
            defaultRules = new HashSet<RuleType>();
            // A length rule over several classes of nets, differential pairs or xSignals is the
            // matched-lengths form of the rule.
            matchedLengthsScopeTypes = new[] { ScopeType.NetClass, ScopeType.DiffPairClass, ScopeType.XsignalClass };
            // Both combination maps have the same shape: each key is a tuple of a string, a scope
            // type and a flag, and each value is a set of such tuples.
            fromToCombinations = new Dictionary<Tuple<string, ScopeType, bool>, HashSet<Tuple<string, ScopeType, bool>>>();
            toFromCombinations = new Dictionary<Tuple<string, ScopeType, bool>, HashSet<Tuple<string, ScopeType, bool>>>();
            // Tuple keys compare by their components, so two keys built from equal parts find the
            // same cached scope group.
            scopeCache = new Dictionary<Tuple<string, bool, bool, bool, bool, ScopeGroupType>, IScopeGroupData>();
            pcbClassToScopesMap = new Dictionary<TClassMemberKind, List<PcbClassToScopeRef>>();
            scopePartList = new List<IScopeData>();
            scopeGroupPartList = new List<IScopeGroupData>();
            // The lookup is nested: the outer dictionary is keyed by scope type and the inner one
            // by string.
            scopeTypeToCollection = new ConcurrentDictionary<ScopeType, ConcurrentDictionary<string, IScopeData>>();
            scopeGroupTypeToCollection = new ConcurrentDictionary<ScopeGroupType, ConcurrentDictionary<string, IScopeGroupData>>();
            missingItems = new ConcurrentDictionary<ScopeType, List<IScopeData>>();
            syncScopeToDocumentScopeMap = new ConcurrentDictionary<IScopeGroupData, IScopeGroupData>();
            scopeToPrimitiveMap = new Dictionary<IScopeGroupData, IPCB_Primitive>();
            // Each scope group type gets its own map from one scope group to another.
            scopeHierarchyMap = new Dictionary<ScopeGroupType, Dictionary<IScopeGroupData, IScopeGroupData>>();
        }
    }
}
