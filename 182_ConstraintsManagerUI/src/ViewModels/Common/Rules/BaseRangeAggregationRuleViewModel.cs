using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Models;

namespace ConstraintsManager.UI.ViewModels.Common.Rules
{
    /// <summary>
    /// A grid row cell that shows the values of several rules of one scope at once (impedance,
    /// lengths, via count ...). The rules are registered by their kind; the one of CurrentRuleType
    /// gives the row's name, comment, priority and scope. Editing a value of a rule the scope
    /// only inherits first gives the scope its own copy of that rule (GetOrCreateRuleViewModel).
    /// </summary>
    public abstract class BaseRangeAggregationRuleViewModel : BaseRuleViewModel, ITrackableViewModel
    {
        private readonly Dictionary<RuleType, BaseRuleViewModel> rules = new Dictionary<RuleType, BaseRuleViewModel>();
        private readonly HashSet<string> trackableProperties = new HashSet<string>();

        protected BaseRangeAggregationRuleViewModel(IRuleInfoProvider ruleInfoProvider, IViewModelBaseServices baseServices, RuleType activeRuleType)
            : base(baseServices.Messenger, baseServices.UndoManager, ruleInfoProvider)
        {
            BaseServices = baseServices;
            CurrentRuleType = activeRuleType;
        }

        protected IViewModelBaseServices BaseServices { get; }

        protected IRepository Repository => BaseServices.Repository;

        /// <summary>
        /// The kind of the rule being edited (the field that has the focus).
        /// </summary>
        public RuleType CurrentRuleType { get; set; }

        /// <summary>
        /// The rule kinds this cell shows, with their captions.
        /// </summary>
        public abstract Dictionary<RuleType, string> RuleTypes { get; }

        private BaseRuleViewModel CurrentRule =>
            rules.TryGetValue(CurrentRuleType, out var rule) ? rule : rules.Values.FirstOrDefault(r => r != null);

        #region BaseRuleViewModel

        public override RuleType RuleType => RuleType.Aggregator;

        public override uint ObjectUniqueId => CurrentRule?.ObjectUniqueId ?? 0;

        public override string Name
        {
            get => CurrentRule?.Name;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).Name = value;
        }

        public override string Comment
        {
            get => CurrentRule?.Comment;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).Comment = value;
        }

        public override string ScopeExpressionValue
        {
            get => CurrentRule?.ScopeExpressionValue;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).ScopeExpressionValue = value;
        }

        public override string ScopeExpression2Value
        {
            get => CurrentRule?.ScopeExpression2Value;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).ScopeExpression2Value = value;
        }

        public override ushort Priority
        {
            get => CurrentRule?.Priority ?? 0;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).Priority = value;
        }

        public override bool IsBinaryRule => false;

        public override bool IsAdvancedRule => false;

        public override bool? IsEnabled
        {
            get => CurrentRule?.IsEnabled;
            set => GetOrCreateRuleViewModel<BaseRuleViewModel>(CurrentRuleType).IsEnabled = value;
        }

        public override IRuleData GetSourceObject() => CurrentRule?.GetSourceObject();

        #endregion

        /// <summary>
        /// The rule holding the value of a bound property.
        /// </summary>
        public abstract IRuleData GetSourceObject(string propertyName);

        public bool IsSupportTracking(string propertyName) => trackableProperties.Contains(propertyName);

        /// <summary>
        /// Adds a rule (own or inherited) under its kind; a null rule is not shown.
        /// </summary>
        public void RegisterRule(BaseRuleViewModel rule)
        {
            if (rule != null)
            {
                rules[rule.RuleType] = rule;
            }
        }

        /// <summary>
        /// Drops the rule of a kind (the scope's own was removed; the inherited one is registered again).
        /// </summary>
        public void UnregisterRule(RuleType ruleType)
        {
            rules.Remove(ruleType);
        }

        public IRuleData GetRuleByType(RuleType ruleType) =>
            rules.TryGetValue(ruleType, out var rule) ? rule?.GetSourceObject() : null;

        public override void UpdateView()
        {
            foreach (var rule in rules.Values)
            {
                rule.UpdateView();
            }

            base.UpdateView();
        }

        protected void AddTrackableProperties(params string[] propertyNames)
        {
            trackableProperties.UnionWith(propertyNames);
        }

        protected T TryGetRegisteredRule<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            return rules.TryGetValue(ruleType, out var rule) ? rule as T : null;
        }

        /// <summary>
        /// The scope's own rule of a kind: a rule it only inherits (or lacks) is copied (or made
        /// with its defaults), added to the scope's constraint and registered in its place.
        /// </summary>
        protected T GetOrCreateRuleViewModel<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            var registered = TryGetRegisteredRule<T>(ruleType);
            if (registered != null && !IsNonDefaultRuleInheritedByType(ruleType))
            {
                return registered;
            }

            var ruleData = registered?.GetSourceObject() is { } inherited
                ? Repository.Rules.CloneRule(inherited)
                : Repository.Rules.CreateRule(ruleType);
            var ruleViewModel = (T)BaseServices.RuleFactory.Construct(ruleData, RuleInfoProvider);
            AddRuleToConstraintData(ruleViewModel);
            rules[ruleType] = ruleViewModel;
            return ruleViewModel;
        }

        /// <summary>
        /// Adds a rule made for this scope to the scope's constraint.
        /// </summary>
        protected abstract void AddRuleToConstraintData(BaseRuleViewModel ruleVm);

        /// <summary>
        /// Whether the scope (other than the default one) shows a rule of the kind it does not hold itself.
        /// </summary>
        protected abstract bool IsNonDefaultRuleInheritedByType(RuleType ruleType);
    }
}
