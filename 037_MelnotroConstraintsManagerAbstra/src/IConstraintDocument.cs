/*
 * Declares what a constraints document offers. It holds lists of constraints and constraint sets
 * with Add and Remove methods, and rule views keyed by rule kind. It also holds the scopes, custom
 * expression scopes and scope groups that rules can target, plus setup, identity and undo/redo
 * members. The XML serializer writes a document from the read-only lists. It rebuilds one through
 * AddAvailableScope, AddCustomScope, AddAvailableScopeGroup, AddConstraint and AddConstraintSet,
 * so each list must take back what its Add method receives.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.ConstraintsManager.Abstractions
{
    /// <summary>
    /// A constraints document: its constraints and constraint sets, the rules they hold, the
    /// available scopes and scope groups, the data provider it loads from and saves to, and its
    /// undo/redo history (through the document context's command context).
    /// </summary>
    public interface IConstraintDocument
    {
        IReadOnlyList<IConstraintData> Constraints { get; }
        IConstraintData GetManagedConstraintByRule(IRuleData ruleData);
        Dictionary<IRuleData, IConstraintData> GetRuleToConstraintMap(RuleType ruleType);
        bool TryFindAvailableScope(string scopeName, ScopeType scopeType, out IScopeData scopeData);
        void AddConstraint(IConstraintData data);
        void RemoveConstraint(IConstraintData data);

        IConstraintSetData DefaultSet { get; }
        /// <summary>
        /// Three views of rules keyed by RuleType, plus AllRulesFlatList, which holds rules in one
        /// list without the key.
        /// </summary>
        IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> CustomRules { get; }
        IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> ManagedRules { get; }
        IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> AllRules { get; }
        IReadOnlyList<IRuleData> AllRulesFlatList { get; }

        IReadOnlyList<IConstraintSetData> ConstraintSets { get; }
        void AddConstraintSet(IConstraintSetData setData);
        void RemoveConstraintSet(IConstraintSetData setData);
        IConstraintSetData[] GetConstraintSetsByGroupTypes(List<ScopeGroupType> groupTypes);
        ConstraintsType GetConstraintType(IScopeGroupData scopeGroupData, Func<IReadOnlyList<ConstraintsType>> constraintTypeGetter);

        /// <summary>
        /// The same scopes exposed two ways: grouped by ScopeType, and as one flat list. The
        /// serializer writes the flat list.
        /// </summary>
        IReadOnlyDictionary<ScopeType, IReadOnlyList<IScopeData>> AvailableScopes { get; }
        IReadOnlyList<IScopeData> AllAvailableScopes { get; }
        /// <summary>
        /// The plural Add and Remove forms take a whole ScopeType at once; the singular forms
        /// handle a single scope.
        /// </summary>
        void AddAvailableScopes(ScopeType scopeType, List<IScopeData> scopeData);
        bool RemoveAvailableScopes(ScopeType scopeType);
        void AddAvailableScope(IScopeData scopeData);
        bool RemoveAvailableScope(IScopeData scopeData);

        IReadOnlyList<IExpressionScopeData> CustomScopes { get; }
        void AddCustomScopes(IEnumerable<IExpressionScopeData> scopes);
        void AddCustomScope(IExpressionScopeData scope);
        bool RemoveCustomScope(IExpressionScopeData scope);

        IReadOnlyList<IScopeGroupData> AvailableScopeGroups { get; }
        IReadOnlyList<IScopeGroupData> GetAvailableScopeGroupsByGroup(ScopeGroupType groupType);
        void AddAvailableScopeGroup(IScopeGroupData scopeGroup);
        void AddAvailableScopeGroups(IEnumerable<IScopeGroupData> scopeGroups);
        bool RemoveAvailableScopeGroup(IScopeGroupData scopeGroup);

        event EventHandler AvailableScopeGroupsChanged;
        event EventHandler AvailableScopePartsChanged;

        /// <summary>
        /// The data provider passed here is the object that moves document content to and from its
        /// source, such as PcbDataProvider for a board.
        /// </summary>
        void Initialize(IDataProvider dataProvider, IDialogsProvider dialogsProvider);
        IDocumentContext DocumentContext { get; }
        ICommandContext CommandContext { get; }
        IDataProvider DataProvider { get; }
        IDialogsProvider DialogsProvider { get; }
        Guid DocumentId { get; }
        Dictionary<string, IList<string>> GroupToColumnsVisibility { get; }
        string DocumentName { get; }
        string DocumentFileName { get; }
        string UserName { get; }
        DateTime CreationDateTime { get; }

        bool CanUndo { get; }
        void Undo();
        bool CanRedo { get; }
        void Redo();
        void ResetUndoRedoState();

        void LoadData();
        void SaveData();
        void ClearData();
    }
}
