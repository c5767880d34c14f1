/*
 * Holds one board constraints document in memory: its constraints, constraint sets, rules,
 * available scopes, scope groups and custom scopes, with undo/redo and load/save handled through
 * the data provider. Rules reach the indexes from AddConstraint and from the default set in
 * AddConstraintSet. Each rule is filed by RuleType as custom or managed, depending on its owner's
 * ScopeGroup.IsCustom, and recorded in a rule-to-constraint map. Subscribing to each owner's
 * RuleDataAdded/RuleDataRemoved events keeps those indexes in step with later edits. Available
 * scopes are kept three ways (per-type lists, a flat list, and a lookup by lowercased name and
 * type), and their Add/Remove methods update all three together. Initialize must run before
 * LoadData, SaveData or DocumentName, because those read DataProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Helpers;
using Infrastructure.Messaging.Implementation;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Implementation;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.ConstraintsManager.Implementation.Document
{
    /// <summary>
    ///  Represents board constraints document. 
    /// </summary>
    public class ConstraintDocument : IConstraintDocument, IDisposable
    {
        /// <summary>
        /// Every indexed rule, grouped by RuleType, whether custom or managed; kept alongside
        /// allRulesFlatList, which holds the same entries ungrouped.
        /// </summary>
        private readonly NullSafeDict<RuleType, List<IRuleData>> allRules = new NullSafeDict<RuleType, List<IRuleData>>();
        /// <summary>
        /// Rules whose owning constraint has a custom scope group (ScopeGroup.IsCustom is true).
        /// </summary>
        private readonly NullSafeDict<RuleType, List<IRuleData>> customRules = new NullSafeDict<RuleType, List<IRuleData>>();
        /// <summary>
        /// Rules whose owning constraint has a non-custom scope group; an entry is created together
        /// with the matching entry in ruleTypeToManagedScopeDataMap.
        /// </summary>
        private readonly NullSafeDict<RuleType, List<IRuleData>> managedRules = new NullSafeDict<RuleType, List<IRuleData>>();
        /// <summary>
        /// For managed rules only, maps each rule to the constraint that first registered it;
        /// GetManagedConstraintByRule reads it.
        /// </summary>
        private readonly NullSafeDict<RuleType, Dictionary<IRuleData, IConstraintData>> ruleTypeToManagedScopeDataMap = new NullSafeDict<RuleType, Dictionary<IRuleData, IConstraintData>>();
        /// <summary>
        /// For every indexed rule, custom or managed, maps the rule to the constraint that first
        /// registered it; GetRuleToConstraintMap hands out copies of it.
        /// </summary>
        private readonly NullSafeDict<RuleType, Dictionary<IRuleData, IConstraintData>> ruleTypeToRuleInfoMap = new NullSafeDict<RuleType, Dictionary<IRuleData, IConstraintData>>();
        private readonly List<IConstraintData> constraints =new List<IConstraintData>();
        private readonly List<IConstraintSetData> constraintSets = new List<IConstraintSetData>();
        private readonly List<IScopeGroupData> availableScopeGroups = new List<IScopeGroupData>();
        private readonly List<IExpressionScopeData> customScopes = new List<IExpressionScopeData>();
        /// <summary>
        /// Scope lists per ScopeType; kept in step with allAvailableScopes and availableScopesMap
        /// by the scope Add/Remove methods.
        /// </summary>
        private readonly NullSafeDict<ScopeType, List<IScopeData>> availableScopes = new NullSafeDict<ScopeType, List<IScopeData>>();
        /// <summary>
        /// Lookup keyed by (lowercased name, type); Tuple compares by value, so a freshly built key
        /// finds an existing entry.
        /// </summary>
        private readonly NullSafeDict<Tuple<string, ScopeType>, IScopeData> availableScopesMap = new NullSafeDict<Tuple<string, ScopeType>, IScopeData>();
        private readonly List<IScopeData> allAvailableScopes = new List<IScopeData>();
        /// <summary>
        /// Index of availableScopeGroups by GroupType, filled and emptied together with that list.
        /// </summary>
        private readonly NullSafeDict<ScopeGroupType, List<IScopeGroupData>> groupTypeToScopeGroups = new NullSafeDict<ScopeGroupType, List<IScopeGroupData>>();

        private readonly List<IRuleData> allRulesFlatList = new List<IRuleData>();

        public ConstraintDocument()
        {
            DocumentId = Guid.NewGuid();
            // The command context used for undo/redo comes from this context, so the CanUndo/Undo
            // family depends on it.
            DocumentContext = new DocumentContext(null, new Messenger());
            GroupToColumnsVisibility = new Dictionary<string, IList<string>>();
        }

        /// <summary>
        /// Constraints in the document.
        /// </summary>
        public IReadOnlyList<IConstraintData> Constraints => constraints;

        public IConstraintData GetManagedConstraintByRule(IRuleData ruleData)
        {
            // Checks both levels before indexing, so an unknown rule type, or a rule that was
            // never indexed as managed, gives null instead of a lookup failure.
            if (ruleData == null || !ruleTypeToManagedScopeDataMap.ContainsKey(ruleData.RuleType)
                || !ruleTypeToManagedScopeDataMap[ruleData.RuleType].ContainsKey(ruleData))
            {
                return null;
            }

            return ruleTypeToManagedScopeDataMap[ruleData.RuleType][ruleData];
        }

        public Dictionary<IRuleData, IConstraintData> GetRuleToConstraintMap(RuleType ruleType)
        {
            // Undefined is refused outright; any other type with no indexed rules also gives null
            // rather than an empty map.
            if (ruleType == RuleType.Undefined || !ruleTypeToRuleInfoMap.ContainsKey(ruleType))
            {
                return null;
            }

            // Returns a new dictionary, so callers can change it freely without touching the
            // document's index.
            return ruleTypeToRuleInfoMap[ruleType].ToDictionary(x => x.Key, x => x.Value);
        }

        public bool TryFindAvailableScope(string scopeName, ScopeType scopeType, out IScopeData scopeData)
        {
            // The out value is set first so that it is null on every false return.
            scopeData = null;
            // Lowercasing here matches how keys are built when scopes are added, so lookups ignore
            // case; for example, "GND" and "gnd" of the same ScopeType find the same entry.
            var key = new Tuple<string, ScopeType>(scopeName?.ToLower(), scopeType);
            if (availableScopesMap.ContainsKey(key))
            {
                scopeData = availableScopesMap[key];
                return true;
            }

            return false;
        }

        public void AddConstraint(IConstraintData data)
        {
            // The constraint is stored and subscribed before its current rules are indexed; rules
            // added to it afterwards reach the indexes through OnRuleAdded.
            constraints.Add(data);
            SubscribeRuleChangedEvents(data);
            foreach (var ruleData in data.Rules)
            {
                AddRuleToRuleMap(data, ruleData);
            }
        }

        /// <summary>
        /// Files one rule under the indexes; called for a constraint's initial rules, for the
        /// default set's rules, and from OnRuleAdded.
        /// </summary>
        private void AddRuleToRuleMap(IConstraintData data, IRuleData rule)
        {
            // The owner's scope group decides the category, so IsCustom must not change while the
            // rule is indexed; RemoveRuleFromRuleMap uses the same test to find the list to remove
            // from.
            if (data.ScopeGroup.IsCustom)
            {
                if (!customRules.ContainsKey(rule.RuleType))
                {
                    customRules.Add(rule.RuleType, new List<IRuleData>());
                }
                
                // Lists accept the same rule more than once, while the maps below keep only the
                // first owner; for example, adding rule R from constraints A and then B gives two
                // list entries but maps R to A.
                customRules[rule.RuleType].Add(rule);
            }
            else
            {
                if (!managedRules.ContainsKey(rule.RuleType))
                {
                    managedRules.Add(rule.RuleType, new List<IRuleData>());
                    // Both managed structures get their entry for a rule type at the same time, so
                    // the later indexing of ruleTypeToManagedScopeDataMap is safe whenever
                    // managedRules has the key.
                    ruleTypeToManagedScopeDataMap.Add(rule.RuleType, new NullSafeDict<IRuleData, IConstraintData>());
                }

                managedRules[rule.RuleType].Add(rule);
                if (!ruleTypeToManagedScopeDataMap[rule.RuleType].ContainsKey(rule))
                {
                    ruleTypeToManagedScopeDataMap[rule.RuleType].Add(rule, data);
                }
            }
            
            if (!allRules.ContainsKey(rule.RuleType))
            {
                allRules.Add(rule.RuleType, new List<IRuleData>());
            }

            if (!ruleTypeToRuleInfoMap.ContainsKey(rule.RuleType))
            {
                ruleTypeToRuleInfoMap.Add(rule.RuleType, new NullSafeDict<IRuleData, IConstraintData>());
            }

            if (!ruleTypeToRuleInfoMap[rule.RuleType].ContainsKey(rule))
            {
                ruleTypeToRuleInfoMap[rule.RuleType].Add(rule, data);
            }
            allRules[rule.RuleType].Add(rule);
            allRulesFlatList.Add(rule);
        }

        /// <summary>
        /// Remove Constraint 
        /// </summary>
        /// <param name="data"></param>
        public void RemoveConstraint(IConstraintData data)
        {
            foreach (var ruleData in data.Rules)
            {
                RemoveRuleFromRuleMap(data, ruleData);
            }

            UnSubscribeRuleChangedEvents(data);
            constraints.Remove(data);
        }

        /// <summary>
        /// Undoes AddRuleToRuleMap for one rule. It expects the rule to have been indexed for this
        /// rule type with the same custom/managed category. List.Remove drops only the first
        /// matching entry, so a rule indexed twice keeps one list entry while its map entries are
        /// gone.
        /// </summary>
        private void RemoveRuleFromRuleMap(IConstraintData data, IRuleData rule)
        {
            if (data.ScopeGroup.IsCustom)
            {
                customRules[rule.RuleType].Remove(rule);
            }
            else
            {
                managedRules[rule.RuleType].Remove(rule);
                ruleTypeToManagedScopeDataMap[rule.RuleType].Remove(rule);
            }

            ruleTypeToRuleInfoMap[rule.RuleType].Remove(rule);
            allRules[rule.RuleType].Remove(rule);
            allRulesFlatList.Remove(rule);
        }
        
        /// <summary>
        /// Default Constraint Set in document.
        /// </summary>
        public IConstraintSetData DefaultSet { get; private set; }
        
        /// <summary>
        /// Each of these three properties builds a new outer dictionary on every read, but the
        /// inner lists are the live internal lists viewed as read-only.
        /// </summary>
        public IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> CustomRules =>
            customRules.ToDictionary(kv => kv.Key, kv => (IReadOnlyList<IRuleData>)kv.Value);
        public IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> ManagedRules =>
            managedRules.ToDictionary(kv => kv.Key, kv => (IReadOnlyList<IRuleData>)kv.Value);
        public IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> AllRules =>
            allRules.ToDictionary(kv => kv.Key, kv => (IReadOnlyList<IRuleData>)kv.Value);
        /// <summary>
        /// Flat list of all rule data. Use <see cref="AllRules"/> to get rules separated by groups.
        /// </summary>
        public IReadOnlyList<IRuleData> AllRulesFlatList => allRulesFlatList;
        /// <summary>
        /// ONLY for read-only code, do not use to modify constraint sets.
        /// Use <see cref="AddConstraintSet"/> and  <see cref="RemoveConstraintSet"/> to add/remove.
        /// </summary>
        public IReadOnlyList<IConstraintSetData> ConstraintSets => constraintSets;

        /// <summary>
        /// Adds a constraint set to the document.
        /// </summary>
        /// <param name="setData"></param>
        public void AddConstraintSet(IConstraintSetData setData)
        {
            // Every set is listed, but only the default set has its rules indexed and its rule
            // events subscribed; the last default set added becomes DefaultSet.
            constraintSets.Add(setData);
            if (setData.IsDefault)
            {
                DefaultSet = setData;
                foreach (var ruleData in setData.Rules)
                {
                    AddRuleToRuleMap(setData, ruleData);
                }
                SubscribeRuleChangedEvents(setData);
            }
        }

        /// <summary>
        /// Removes a constraint set from the document.
        /// </summary>
        /// <param name="setData"></param>
        public void RemoveConstraintSet(IConstraintSetData setData)
        {
            constraintSets.Remove(setData);
            // Only the instance held in DefaultSet has indexes and subscriptions to undo; removing
            // any other set only drops it from the list.
            if (setData != null && ReferenceEquals(setData, DefaultSet))
            {
                // Reuses RemoveConstraint, which unindexes the set's current rules and
                // unsubscribes its events.
                RemoveConstraint(setData);
                DefaultSet = null;
            }
        }

        /// <summary>
        /// Maps the <see cref="ScopeType"/> to <see cref="IScopeData"/> list of available scopes in the document 
        /// loaded from Design <see cref="IDataProvider"/> ex: <see cref="BoardScopeData"/> etc...
        /// </summary>
        public IReadOnlyDictionary<ScopeType, IReadOnlyList<IScopeData>> AvailableScopes =>
            availableScopes.ToDictionary(kv => kv.Key, kv => (IReadOnlyList<IScopeData>)kv.Value);
        public IReadOnlyList<IScopeData> AllAvailableScopes => allAvailableScopes;
        /// <summary>
        /// The list passed in is stored as the entry for scopeType. When two scopes share a
        /// lowercased name, only the first goes into the lookup map, but both go into
        /// allAvailableScopes. Unlike AddAvailableScope, this does not raise
        /// AvailableScopePartsChanged.
        /// </summary>
        public void AddAvailableScopes(ScopeType scopeType, List<IScopeData> scopeData)
        {
            availableScopes.Add(scopeType, scopeData);
            foreach (var t in scopeData)
            {
                var keyKv = new Tuple<string, ScopeType>(t.Name?.ToLower(), scopeType);
                if (!availableScopesMap.ContainsKey(keyKv))
                {
                    availableScopesMap.Add(keyKv, t);
                }
                allAvailableScopes.Add(t);
            }
        }

        /// <summary>
        /// Removes a whole scope type from all three scope structures and returns false if the type
        /// has no entry. Map keys are rebuilt from each scope's name, so a scope that lost its map
        /// slot to an earlier same-named scope removes that earlier scope's map entry.
        /// </summary>
        public bool RemoveAvailableScopes(ScopeType scopeType)
        {
            if (availableScopes.ContainsKey(scopeType))
            {
                foreach (var scope in availableScopes[scopeType])
                {
                    var keyKv = new Tuple<string, ScopeType>(scope.Name?.ToLower(), scopeType);
                    if (availableScopesMap.ContainsKey(keyKv))
                    {
                        availableScopesMap.Remove(keyKv);
                    }

                    allAvailableScopes.Remove(scope);
                }
                return availableScopes.Remove(scopeType);
            }
            return false;
        }
        /// <summary>
        /// Null is ignored. A scope whose lowercased name and type already have a map entry is
        /// skipped entirely, and the change event fires only when something was actually added.
        /// </summary>
        public void AddAvailableScope(IScopeData scopeData)
        {
            if(scopeData == null)
            {
                return;
            }
            if (!availableScopes.ContainsKey(scopeData.Type))
            {
                availableScopes.Add(scopeData.Type, new List<IScopeData>());
            }

            var keyKv = new Tuple<string, ScopeType>(scopeData.Name?.ToLower(), scopeData.Type);
            if (!availableScopesMap.ContainsKey(keyKv))
            {
                availableScopes[scopeData.Type].Add(scopeData);
                allAvailableScopes.Add(scopeData);
                availableScopesMap.Add(keyKv, scopeData);
                OnAvailableScopePartsChanged();
            }
        }

        /// <summary>
        /// Returns false for null, an unknown type, or a name/type key not in the map. Matching is
        /// by key, so a different instance with the same name and type still clears the map entry,
        /// while List.Remove affects only the given instance.
        /// </summary>
        public bool RemoveAvailableScope(IScopeData scopeData)
        {
            if (scopeData == null)
            {
                return false;
            }

            if (!availableScopes.ContainsKey(scopeData.Type))
            {
                return false;
            }

            var keyKv = new Tuple<string, ScopeType>(scopeData.Name?.ToLower(), scopeData.Type);
            if (!availableScopesMap.ContainsKey(keyKv))
            {
                return false;
            }
            
            availableScopes[scopeData.Type].Remove(scopeData);
            allAvailableScopes.Remove(scopeData);
            availableScopesMap.Remove(keyKv);
            OnAvailableScopePartsChanged();
            return true;
        }
        
        /// <summary>
        /// List of custom scopes created in the document.
        /// </summary>
        public IReadOnlyList<IExpressionScopeData> CustomScopes => customScopes;

        /// <summary>
        /// Custom scopes are kept in a single list with no duplicate check and no change event.
        /// </summary>
        public void AddCustomScopes(IEnumerable<IExpressionScopeData> scopes)
        {
            customScopes.AddRange(scopes);
        }

        public void AddCustomScope(IExpressionScopeData scope)
        {
            customScopes.Add(scope);
        }

        public bool RemoveCustomScope(IExpressionScopeData scope)
        {
            return customScopes.Remove(scope);
        }
        /// <summary>
        /// AvailableScopeGroups in the document from <see cref="IDataProvider"/> like, Nets, DiffPairs, PadStacks, Classes, 
        /// </summary>
        public IReadOnlyList<IScopeGroupData> AvailableScopeGroups => availableScopeGroups;

        /// <summary>
        /// Returns the live per-type list when present; otherwise it returns a new empty array,
        /// never null.
        /// </summary>
        public IReadOnlyList<IScopeGroupData> GetAvailableScopeGroupsByGroup(ScopeGroupType groupType)
        {
            if (groupTypeToScopeGroups.ContainsKey(groupType))
            {
                return groupTypeToScopeGroups[groupType];
            }
            return new IScopeGroupData[0];
        }
        /// <summary>
        /// Add an existing available ScopeGroup.
        /// </summary>
        /// <param name="scopeGroup"></param>
        public void AddAvailableScopeGroup(IScopeGroupData scopeGroup)
        {
            // The flat list and the per-type index are updated together, and the event is raised
            // for every call.
            availableScopeGroups.Add(scopeGroup);
            if (!groupTypeToScopeGroups.ContainsKey(scopeGroup.GroupType))
            {
                groupTypeToScopeGroups.Add(scopeGroup.GroupType, new List<IScopeGroupData>());
            }
            groupTypeToScopeGroups[scopeGroup.GroupType].Add(scopeGroup);
            AvailableScopeGroupsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Batch version of AddAvailableScopeGroup; the event is raised once after all groups are
        /// added, not once per group.
        /// </summary>
        public void AddAvailableScopeGroups(IEnumerable<IScopeGroupData> scopeGroups)
        {
            availableScopeGroups.AddRange(scopeGroups);
            foreach (var scopeGroup in scopeGroups)
            {
                if (!groupTypeToScopeGroups.ContainsKey(scopeGroup.GroupType))
                {
                    groupTypeToScopeGroups.Add(scopeGroup.GroupType, new List<IScopeGroupData>());
                }

                groupTypeToScopeGroups[scopeGroup.GroupType].Add(scopeGroup);
            }

            AvailableScopeGroupsChanged?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Remove an existing available ScopeGroup.
        /// </summary>
        /// <param name="scopeGroup"></param>
        public bool RemoveAvailableScopeGroup(IScopeGroupData scopeGroup)
        {
            // The event fires even when the group was not present; the return value reflects only
            // removal from the flat list.
            var removed = availableScopeGroups.Remove(scopeGroup);
            if (groupTypeToScopeGroups.ContainsKey(scopeGroup.GroupType))
            {
                groupTypeToScopeGroups[scopeGroup.GroupType].Remove(scopeGroup);
            }
            AvailableScopeGroupsChanged?.Invoke(this, EventArgs.Empty);
            return removed;
        }

        public event EventHandler AvailableScopeGroupsChanged;
        public event EventHandler AvailableScopePartsChanged;
        
        public void Initialize(IDataProvider dataProvider, IDialogsProvider dialogsProvider)
        {
            // The argument name is not passed to the exception; the provider must be set before
            // LoadData, SaveData, DocumentName and DocumentFileName are used.
            DataProvider = dataProvider ?? throw new ArgumentNullException();
            DialogsProvider = dialogsProvider;
            // Creation time and user info are copied once here and do not follow later changes in
            // the provider.
            CreationDateTime = DataProvider.CreationTime;
            UserName = DataProvider.UserInfo;
        }

        public IDocumentContext DocumentContext { get; }
        public Melnotro.Infrastructure.Commands.Interfaces.ICommandContext CommandContext => DocumentContext.CommandContext;
        public IDataProvider DataProvider { get; private set; }
        public IDialogsProvider DialogsProvider { get; private set; }
        public Guid DocumentId { get; }
        public Dictionary<string, IList<string>> GroupToColumnsVisibility { get; }
        public string DocumentName => DataProvider.DocumentName;
        public string DocumentFileName => DataProvider.DocumentFileName;
        public string UserName { get; private set; }
        public DateTime CreationDateTime { get; private set; }
        /// <summary>
        /// Comparing with true turns a null command context into false instead of null.
        /// </summary>
        public bool CanUndo => CommandContext?.CanUndo == true;

        public void Undo()
        {
            if (CanUndo)
            {
                CommandContext?.Undo();
            }
        }

        public bool CanRedo => CommandContext?.CanRedo == true;

        public void Redo()
        {
            if (CanRedo)
            {
                CommandContext?.Redo();
            }
        }

        public void ResetUndoRedoState()
        {
            CommandContext?.Clear();
        }

        /// <summary>
        /// The provider fills this document, presumably through the Add methods above, so those
        /// indexes and events are set up as data loads.
        /// </summary>
        public void LoadData()
        {
            DataProvider.LoadDataToDocument(this);
        }

        public void SaveData()
        {
            DataProvider.SaveDataFromDocument(this);
        }

        /// <summary>
        /// Clear the data of the document. 
        /// </summary>
        public void ClearData()
        {
            // Unsubscribing has to happen before constraints.Clear, since the loop reads the
            // constraints list and finds nothing once it is emptied.
            foreach (var constraint in this.Constraints)
            {
                UnSubscribeRuleChangedEvents(constraint);
            }

            allRules.Clear();
            customRules.Clear();
            constraints.Clear();
            constraintSets.Clear();
            availableScopeGroups.Clear();
            groupTypeToScopeGroups.Clear();
            availableScopes.Clear();
            customScopes.Clear();
            managedRules.Clear();
            ruleTypeToRuleInfoMap.Clear();
            ruleTypeToManagedScopeDataMap.Clear();
            allAvailableScopes.Clear();
            availableScopesMap.Clear();
            allRulesFlatList.Clear();
        }

        #region Events

        /// <summary>
        /// Ties the document's rule indexes to the constraint's later rule edits; each subscribe
        /// must be paired with UnSubscribeRuleChangedEvents to avoid double indexing.
        /// </summary>
        private void SubscribeRuleChangedEvents(IConstraintData data)
        {
            data.RuleDataAdded += OnRuleAdded;
            data.RuleDataRemoved += OnRuleRemoved;
        }
        
        private void UnSubscribeRuleChangedEvents(IConstraintData constraint)
        {
            constraint.RuleDataAdded -= OnRuleAdded;
            constraint.RuleDataRemoved -= OnRuleRemoved;
        }

        /// <summary>
        /// Senders that are not IConstraintData are ignored; the sender is the owner passed to
        /// RemoveRuleFromRuleMap.
        /// </summary>
        private void OnRuleRemoved(object sender, IRuleData rule)
        {
            if (sender is IConstraintData data)
            {
                RemoveRuleFromRuleMap(data, rule);
            }
        }

        private void OnRuleAdded(object sender, IRuleData rule)
        {
            if (sender is IConstraintData data)
            {
                AddRuleToRuleMap(data, rule);
            }
        }
        #endregion
        public void Dispose()
        {
          
        }

        /// <summary>
        /// Raised only by the single-scope add/remove methods when they change something.
        /// </summary>
        protected virtual void OnAvailableScopePartsChanged()
        {
            AvailableScopePartsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets are kept only if they are not DefaultSet and their scope group's GroupType is in
        /// the list, and they are then sorted by Name. DefaultSet is then put first, even when it
        /// is null. For example, with groups [Net], sets "b" (Net), "a" (Net) and "c" (Class), the
        /// result is [DefaultSet, "a", "b"].
        /// </summary>
        public IConstraintSetData[] GetConstraintSetsByGroupTypes(List<ScopeGroupType> groupTypes)
        {
            if (groupTypes == null)
            {
                throw new ArgumentNullException(nameof(groupTypes));
            }

            var setsResult = ConstraintSets
                .Where(cs => cs != DefaultSet && groupTypes.Any(gt => gt == cs.ScopeGroup.GroupType))
                .OrderBy(c => c.Name).ToList();

            setsResult.Insert(0, DefaultSet);
            return setsResult.ToArray();
        }

        /// <summary>
        /// The getter is called on every use. The first type whose IsClass matches the scope group
        /// and whose ConstraintsGroup.ClassType equals its GroupType is returned, or the default
        /// value when none match.
        /// </summary>
        public ConstraintsType GetConstraintType(IScopeGroupData scopeGroupData, Func<IReadOnlyList<ConstraintsType>> constraintTypeGetter)
        {
           return constraintTypeGetter().FirstOrDefault(t => t.IsClass == scopeGroupData.IsClass
                && t.ConstraintsGroup.ClassType == scopeGroupData.GroupType);
        }
    }
}
