/*
 * Wraps a constraint and its rule as an editable row model, keeping a cached name, a cached
 * priority and a pair of scope expression models in step with the document. Listeners on the
 * document context copy Name and InternalPriority changes from the scope group and the rule data
 * into the cached fields. The public setters send edits back through the editing service: a
 * transaction for Name, ExecuteWeakAction with an undo lambda for the scopes, and the rule itself
 * for Priority. Scope property changes are re-raised as FromScopePropertyChanged or
 * ToScopePropertyChanged and start rules-only validation. GetRuleValues builds a pipe-separated
 * summary that is cached in modelDescription until a rule-data or scope change clears it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public class AdvancedConstraintModel : ConstraintModel<AdvancedConstraintModel>
    {
        private RuleDataModel ruleDataModel;
        private GridRulePresenter presenter;
        private string modelDescription;

        public AdvancedConstraintModel(IConstraintData source, IEditingService editingService, Validation.Interfaces.IValidationService validationService,
            Violation.IViolationService violationService)
            : base(source, editingService, validationService, violationService)
        {
        }

        /// <summary>
        /// Rule is assigned first because its setter subscribes to the rule's first RuleDataModel
        /// and registers the rule-data listener. baseRule must be non-null, since InternalPriority
        /// and RuleData are read from it directly. The cached name comes from the scope group, not
        /// the rule data.
        /// </summary>
        public AdvancedConstraintModel(IConstraintData source, IEditingService editingService, Validation.Interfaces.IValidationService validationService,
            Violation.IViolationService violationService, BaseRule baseRule)
            : base(source, editingService, validationService, violationService)
        {
            Rule = baseRule;
            internalName = source?.ScopeGroup?.Name;
            priority = baseRule.InternalPriority;
            AddRule(baseRule);
            if (Rule != null)
                DocumentViolationResultsChangedHandler(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The listener is removed from the old scope group before base.SetSource replaces the
        /// source and added to the new one afterwards, so only renames of the current scope group
        /// reach SetName.
        /// </summary>
        public override void SetSource(IConstraintData data)
        {
            if (Source?.ScopeGroup != null)
                EditingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, Source.ScopeGroup,
                    SourceScopeGroupPropertiesChangedHandler);

            base.SetSource(data);

            if (Source?.ScopeGroup != null)
                EditingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, Source.ScopeGroup,
                    SourceScopeGroupPropertiesChangedHandler);
        }

        public event System.EventHandler<PropertyChangedEventArgs> FromScopePropertyChanged;

        public event System.EventHandler<PropertyChangedEventArgs> ToScopePropertyChanged;

        private void RaiseFromScopePropertyChanged(object sender, PropertyChangedEventArgs args)
            => FromScopePropertyChanged?.Invoke(sender, args);

        private void RaiseToScopePropertyChanged(object sender, PropertyChangedEventArgs args)
            => ToScopePropertyChanged?.Invoke(sender, args);

        /// <summary>
        /// Only a Name change is handled here. It updates the cache through SetName, which raises
        /// PropertyChanged without writing anything back to the document.
        /// </summary>
        private void SourceScopeGroupPropertiesChangedHandler(IObjectPropertiesChangeMessage message)
        {
            // The cast is deferred in a local function, so it runs only after a Name change has
            // been confirmed.
            IScopeGroupData ChangedObject() => (IScopeGroupData)message.Object;
            if (message.IsPropertyChanged(nameof(Abstractions.DataModel.IConstraintSetData.Name)))
                SetName(ChangedObject().Name);
        }

        /// <summary>
        /// Any rule-data change clears the cached description. A Name change updates the cached
        /// name, and an InternalPriority change updates the priority field directly and raises
        /// Priority, bypassing the Priority setter so the rule is not written again.
        /// </summary>
        private void RuleDataPropertiesChangedHandler(IObjectPropertiesChangeMessage message)
        {
            IRuleData changedRuleData() => (IRuleData)message.Object;

            modelDescription = null;
            if (message.IsPropertyChanged(nameof(Abstractions.DataModel.IConstraintSetData.Name)))
                SetName(changedRuleData().Name);

            if (message.IsPropertyChanged(nameof(IRuleData.InternalPriority)))
            {
                priority = changedRuleData().InternalPriority;
                OnPropertyChanged(nameof(Priority));
            }
        }

        /// <summary>
        /// Clears the description cache and forwards the event. When a source exists and the
        /// Expression changed, it also re-runs rules-only validation on the constraint.
        /// </summary>
        private void FromScopePropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            modelDescription = null;

            RaiseFromScopePropertyChanged(sender, args);
            if (Source != null && args.PropertyName == nameof(AdvancedScopeExpressionModel.Expression))
            {
                ValidationService?.ValidateConstraint(Source, Validation.Interfaces.ValidationKind.RulesOnly);
            }
        }

        /// <summary>
        /// Mirror of the from-scope handler for the target scope.
        /// </summary>
        private void ToScopePropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            modelDescription = null;

            RaiseToScopePropertyChanged(sender, args);
            if (Source != null && args.PropertyName == nameof(AdvancedScopeExpressionModel.Expression))
            {
                ValidationService?.ValidateConstraint(Source, Validation.Interfaces.ValidationKind.RulesOnly);
            }
        }

        private BaseRule rule;

        public BaseRule Rule
        {
            get => rule;
            // The handler is detached from the previous first RuleDataModel before switching, so
            // validation events from a replaced rule no longer reach this model. The value must be
            // non-null, because rule.RuleData is read to register the listener.
            set
            {
                if (ruleDataModel != null)
                    ruleDataModel.RuleValidationStateChanged -= OnRuleValidationStateChanged;

                rule = value;

                // Only the first RuleDataModel is tracked, and its validation results feed
                // ConstraintValidationResults.
                ruleDataModel = value?.RuleDataModels?.FirstOrDefault();

                if (ruleDataModel != null)
                    ruleDataModel.RuleValidationStateChanged += OnRuleValidationStateChanged;

                EditingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, rule.RuleData,
                    RuleDataPropertiesChangedHandler);
            }
        }

        private void OnRuleValidationStateChanged(object sender, System.EventArgs e)
        {
            OnPropertyChanged(nameof(ConstraintValidationResults));
        }

        /// <summary>
        /// Bindings on ConstraintValidationResults are refreshed together with the base results,
        /// because the combined object is rebuilt on each read.
        /// </summary>
        protected override void ValidationResultsChangedNotification()
        {
            base.ValidationResultsChangedNotification();
            OnPropertyChanged(nameof(ConstraintValidationResults));
        }

        /// <summary>
        /// Without a rule there is nothing to look up, so null is returned. Otherwise violations
        /// are looked up by the rule's data, not by the constraint.
        /// </summary>
        protected override IReadOnlyList<Violation.IViolationResult> GetViolations()
        {
            if (Rule == null)
                return null;

            return ViolationService.GetViolations(Rule.RuleData);
        }

        /// <summary>
        /// A new object is built on every read, combining the constraint's own validation results
        /// with those of the tracked rule data model, which are null when there is none.
        /// </summary>
        public ConstraintValidationResult ConstraintValidationResults => GetRuleDataValidationResults();

        private ConstraintValidationResult GetRuleDataValidationResults()
            => new ConstraintValidationResult(ValidationResults, ruleDataModel?.ValidationResults);

        private string internalName;
        /// <summary>
        /// The setter never assigns internalName. It writes the new value to both the scope group
        /// and the rule data in one transaction. The cached value changes only when the listeners
        /// receive the resulting change messages and call SetName, which also raises the
        /// PropertyChanged that pairs with the PropertyChanging raised here.
        /// </summary>
        public override string Name
        {
            get => internalName;

            set
            {
                if (internalName == value)
                    return;

                OnPropertyChanging(nameof(Name));

                EditingService.DoInTransaction(() =>
                {
                    EditingService.SetProperty(Source.ScopeGroup, value, obj => obj.Name);
                    EditingService.SetProperty(Rule.RuleData, value, obj => obj.Name);
                });
            }
        }

        /// <summary>
        /// Cache-only update used by the document listeners; it never writes to the document.
        /// </summary>
        private void SetName(string value)
        {
            if (internalName == value)
                return;

            internalName = value;
            OnPropertyChanged(nameof(Name));
        }

        private uint priority;

        /// <summary>
        /// Like Name, the setter writes only Rule.InternalPriority. The cached field is updated by
        /// RuleDataPropertiesChangedHandler when an InternalPriority change message for the rule
        /// data arrives.
        /// </summary>
        public virtual uint Priority
        {
            get => priority;
            set
            {
                if (priority == value)
                    return;

                Rule.InternalPriority = value;
            }
        }

        /// <summary>
        /// The reverse path of the Priority setter: the cached field is set first and then pushed
        /// to the rule through SetInternalPriority rather than the InternalPriority setter.
        /// </summary>
        public void SetPriority(uint value)
        {
            this.SetAndRun(ref priority, value, () => Rule.SetInternalPriority(value));
        }

        private AdvancedScopeExpressionModel fromScope;

        public virtual AdvancedScopeExpressionModel FromScope
        {
            get => fromScope;
            // The old value is captured before the call so ExecuteWeakAction receives a do action
            // and an undo action that restores it. Both actions run SetFromScope on the instance
            // passed in.
            set
            {
                if (fromScope == value)
                    return;

                OnPropertyChanging(nameof(FromScope));

                var oldFromScope = fromScope;
                EditingService.ExecuteWeakAction(this, obj => obj.SetFromScope(value), obj => obj.SetFromScope(oldFromScope));
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old scope model to the new one and
        /// clears the description cache. It writes the new scope data into the scope group only
        /// when it differs from the stored value, and a null value clears ScopeDataFrom.
        /// </summary>
        public virtual void SetFromScope(AdvancedScopeExpressionModel value)
        {
            if (fromScope == value)
                return;

            if (fromScope != null)
                fromScope.PropertyChanged -= FromScopePropertyChangedHandler;

            fromScope = value;
            modelDescription = null;
            if (fromScope != null)
                fromScope.PropertyChanged += FromScopePropertyChangedHandler;

            if (Source?.ScopeGroup != null)
            {
                if (Source.ScopeGroup.ScopeDataFrom != value?.Data)
                    Source.ScopeGroup.ScopeDataFrom = value?.Data;
            }

            OnPropertyChanged(nameof(FromScope));
        }

        private AdvancedScopeExpressionModel toScope;

        public virtual AdvancedScopeExpressionModel ToScope
        {
            get => toScope;
            set
            {
                if (toScope == value)
                    return;

                OnPropertyChanging(nameof(ToScope));

                var oldToScope = toScope;
                EditingService.ExecuteWeakAction(this, obj => obj.SetToScope(value), obj => obj.SetToScope(oldToScope));
            }
        }

        /// <summary>
        /// Same sequence as SetFromScope for the target side, writing ScopeDataTo.
        /// </summary>
        public virtual void SetToScope(AdvancedScopeExpressionModel value)
        {
            if (toScope == value)
                return;

            if (toScope != null)
                toScope.PropertyChanged -= ToScopePropertyChangedHandler;

            toScope = value;
            modelDescription = null;

            if (toScope != null)
                toScope.PropertyChanged += ToScopePropertyChangedHandler;

            if (Source?.ScopeGroup != null)
            {
                if (Source.ScopeGroup.ScopeDataTo != value?.Data)
                    Source.ScopeGroup.ScopeDataTo = value?.Data;
            }

            OnPropertyChanged(nameof(ToScope));
        }

        public virtual RuleType? Type => Rule?.RuleData.RuleType;

        public virtual bool IsManaged => false;

        /// <summary>
        /// Created from Rules on first access and reused after that.
        /// </summary>
        public GridRulePresenter Presenter => presenter ??= new GridRulePresenter(Rules);

        public virtual string GroupName => "Advanced Rules";

        /// <summary>
        /// For example, name "Clearance", priority 5, from-scope expression "A", no to-scope and
        /// rule values "x" give "clearance|5|A||x|". A null name makes the string start with "|".
        /// The cache is cleared only by the rule-data listener, the scope handlers and
        /// SetFromScope/SetToScope.
        /// </summary>
        public string GetRuleValues()
        {
            if (modelDescription == null)
            {
                var sb = new System.Text.StringBuilder(Name?.ToLower() + "|");
                sb.Append($"{Priority}|");
                sb.Append($"{FromScope?.Expression ?? string.Empty}|");
                sb.Append($"{ToScope?.Expression ?? string.Empty}|");
                sb.Append($"{Rule?.GetRuleValues() ?? string.Empty}|");
                
                modelDescription = sb.ToString();
            }

            return modelDescription;
        }

        /// <summary>
        /// The model-level columns Priority, Name, FromScope and ToScope are answered here. Any
        /// other property name goes to the rule, and an empty string is returned when there is no
        /// rule or no value.
        /// </summary>
        public string GetRuleValue(string ruleProperty)
        {
            if (ruleProperty == nameof(Priority))
                return Priority.ToString();

            if (ruleProperty == nameof(Name))
                return Name;

            if (ruleProperty == nameof(FromScope))
                return FromScope?.Expression ?? string.Empty;
            
            if (ruleProperty == nameof(ToScope))
                return ToScope?.Expression ?? string.Empty;

            return Rule?.GetRuleValue(ruleProperty) ?? string.Empty;
        }
    }
}
