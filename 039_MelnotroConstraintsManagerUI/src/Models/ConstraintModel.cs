/*
 * A view-model base that wraps one IConstraintData source for the constraints UI and keeps at most
 * one BaseRule per RuleType. The constructor binds the source, then loads the current validation
 * and violation results and subscribes to their change events so later updates refresh the derived
 * properties. Each rule added gets the constraint's independent editor, and its RuleChanged is
 * forwarded as this model's RuleChanged. Property-change messages reporting IRuleData removed from
 * or added to the source are routed to the rule of the matching type and re-raised as
 * RuleDataRemoved or RuleDataAdded. The generic subclass adds a parent/child tree on top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Properties;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Commands.Types;
using DevExpress.Xpf.Core.Native;

namespace Melnotro.ConstraintsManager.UI.Models
{
    public abstract class ConstraintModel : EntityModel , IComparable
    {
        /// <summary>
        /// Keyed by each rule's GetRuleType(), so a type can hold only one rule; Dictionary.Add in
        /// AddRule throws ArgumentException for a second rule of the same type.
        /// </summary>
        private readonly Dictionary<RuleType, BaseRule> ruleCollection;

        private string name;

        protected ConstraintModel(IConstraintData source, IEditingService editingService, IValidationService validationService, IViolationService violationService)
        {
            // Assigned before SetSource, which uses it to create the independent editor and to
            // register the source listener.
            EditingService = editingService;

            SetSource(source);

            ValidationService = validationService;
            if (ValidationService != null)
            {
                ValidationService.OnDocumentValidationResultsChanged += DocumentValidationResultsChangedHandler;
                // Filled once here so the brief exists before any change event fires; it is null
                // when there is no source or no document results yet.
                ValidationResults = Source != null && ValidationService.DocumentValidationResults != null
                                        ? new ValidationBrief(ValidationService.DocumentValidationResults.GetObjectConclusions(Source))
                                        : null;
            }

            ViolationService = violationService;

            if (ViolationService != null)
            {
                // Called directly to fill ConstraintViolations and ViolationDescriptions before
                // the first event; with a null Source it returns at once and both stay null.
                // GetViolations is virtual, so an override runs here before the derived
                // constructor body.
                DocumentViolationResultsChangedHandler(this, EventArgs.Empty);
                ViolationService.OnDocumentViolationResultsChanged += DocumentViolationResultsChangedHandler;
            }

            // Created last; nothing above touches the rule dictionary.
            ruleCollection = new Dictionary<RuleType, BaseRule>();
        }

        protected IEditingService EditingService { get; }

        #region Constraint Properties

        public virtual string Name
        {
            get => name;
            set => Set(ref name, value);
        }
        #endregion

        #region Rule properties

        public event EventHandler<RuleDataChangedEventArgs> RuleDataAdded;

        public event EventHandler<RuleDataChangedEventArgs> RuleDataRemoved;

        public event EventHandler<RuleChangedEventArgs> RuleChanged;

        protected void RaiseRuleDataAdded(object sender, RuleDataChangedEventArgs e)
        {
            RuleDataAdded?.Invoke(sender, e);
        }

        protected void RaiseRuleDataRemoved(object sender, RuleDataChangedEventArgs e)
        {
            RuleDataRemoved?.Invoke(sender, e);
        }

        private void RaiseRuleChanged(object sender, RuleChangedEventArgs args)
        {
            RuleChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// The rule's editor gets ConstraintDataEditor, which is still null if no source has been
        /// set. RuleChanging goes to the virtual hook and RuleChanged is forwarded to subscribers
        /// of this model.
        /// </summary>
        private void AddRuleChangeHandlers(BaseRule rule)
        {
            rule.Editor.ConstraintEditor = ConstraintDataEditor;
            rule.RuleChanging += RuleChangingHandler;
            rule.RuleChanged += RuleChangedHandler;
        }

        /// <summary>
        /// Mirror of AddRuleChangeHandlers: clears the editor link and detaches both handlers.
        /// </summary>
        private void RemoveRuleChangeHandlers(BaseRule rule)
        {
            rule.Editor.ConstraintEditor = null;
            rule.RuleChanging -= RuleChangingHandler;
            rule.RuleChanged -= RuleChangedHandler;
        }

        /// <summary>
        /// Empty hook that derived models override to react before a rule changes.
        /// </summary>
        protected virtual void RuleChangingHandler(object sender, RuleChangingEventArgs args)
        {
        }

        private void RuleChangedHandler(object sender, RuleChangedEventArgs args)
        {
            RaiseRuleChanged(sender, args);
        }


        /// <summary>
        /// Enumerates the dictionary values; Dictionary gives no ordering contract, so callers that
        /// need a fixed order must sort.
        /// </summary>
        public IEnumerable<BaseRule> Rules => ruleCollection.Values;


        /// <summary>
        /// A null rule throws NullReferenceException at GetRuleType(); a duplicate type throws
        /// before any handler is attached.
        /// </summary>
        public void AddRule(BaseRule rule)
        {
            ruleCollection.Add(rule.GetRuleType(), rule);
            AddRuleChangeHandlers(rule);
        }

        /// <summary>
        /// Handlers come off the given instance, but the removal is by type, so whatever rule is
        /// stored under that type is removed.
        /// </summary>
        public void RemoveRule(BaseRule rule)
        {
            RemoveRuleChangeHandlers(rule);
            ruleCollection.Remove(rule.GetRuleType());
        }

        public bool FindRule(RuleType ruleType, out BaseRule rule)
        {
            return ruleCollection.TryGetValue(ruleType, out rule);
        }

        public bool ContainsRule(BaseRule rule)
        {
            BaseRule foundedRule;
            // True only when a rule of the same type is stored and it is this rule (compared with
            // ==); null gives false.
            return rule != null && FindRule(rule.GetRuleType(), out foundedRule) && foundedRule == rule;
        }

        public bool ContainsRuleData(IRuleData ruleData)
        {
            BaseRule rule;
            // Looks up the rule for the data's RuleType and asks that rule whether it holds the
            // data; false when no rule of that type is stored.
            return FindRule(ruleData.RuleType, out rule) && rule.ContainsRuleData(ruleData);
        }

        #endregion

        #region Validations

        protected IValidationService ValidationService { get; }

        private ValidationBrief validationResults;

        public ValidationBrief ValidationResults
        {
            get => validationResults;

            // Goes through SetAndRun with ValidationResultsChangedNotification, which raises
            // change notifications for this and every property computed from it.
            private set => SetAndRun(ref validationResults, value, ValidationResultsChangedNotification);
        }

        /// <summary>
        /// Each listed property is computed from ValidationResults and has no setter of its own, so
        /// it only updates in the UI when it is named here.
        /// </summary>
        protected virtual void ValidationResultsChangedNotification()
        {
            OnPropertyChanged(nameof(ValidationResults));
            OnPropertyChanged(nameof(HasValidationErrors));
            OnPropertyChanged(nameof(HasValidationWarnings));
            OnPropertyChanged(nameof(ValidationDescription));
            OnPropertyChanged(nameof(HasScopeValidationErrors));
            OnPropertyChanged(nameof(HasScopeValidationWarnings));
        }

        public bool HasValidationErrors => ValidationResults?.HasErrors ?? false;
        public bool HasValidationWarnings => ValidationResults?.HasWarnings ?? false;
        public string ValidationDescription => ValidationResults?.DescriptionByValidationKind;

        /// <summary>
        /// Unlike HasValidationErrors, counts only conclusions whose Object equals Source itself.
        /// The == true comparison turns a null brief or null conclusions into false.
        /// </summary>
        public bool HasScopeValidationErrors => ValidationResults?.Conclusions?
                                                                 .Any(x => Equals(x.Object, Source) &&
                                                                           x.Kind == ConclusionKind.Error) == true;

        public bool HasScopeValidationWarnings => ValidationResults?.Conclusions?
                                                                   .Any(x => Equals(x.Object, Source) &&
                                                                             x.Kind == ConclusionKind.Warning) == true;

        private void DocumentValidationResultsChangedHandler(object sender,
                                                             EventArgs args)
        {
            // Same computation as in the constructor; each document-wide validation change
            // rebuilds the brief for this source.
            ValidationResults = Source != null && ValidationService.DocumentValidationResults != null
                                    ? new ValidationBrief(ValidationService.DocumentValidationResults.GetObjectConclusions(Source))
                                    : null;
        }

        #endregion

        #region Violations

        protected IViolationService ViolationService { get; }

        protected IReadOnlyList<IViolationResult> ConstraintViolations { get; private set; }

        protected void DocumentViolationResultsChangedHandler(object sender,
                                                             EventArgs e)
        {
            // With no source there is nothing to look up, so the previous values are left
            // unchanged.
            if (Source == null)
            {
                return;
            }

            ConstraintViolations = GetViolations();

            // The resource format gets the count, e.g. three violations pass 3; a null list gives
            // an empty description.
            ViolationDescriptions = ConstraintViolations != null
                                        ? string.Format(Resources.Constraint_Violations_Description, ConstraintViolations.Count)
                                        : string.Empty;

            OnPropertyChanged(nameof(HasConstraintViolations));

            OnPropertyChanged(nameof(ViolationDescriptions));
        }

        /// <summary>
        /// Virtual so derived models can decide which violations belong to them.
        /// </summary>
        protected virtual IReadOnlyList<IViolationResult> GetViolations()
        {
            return ViolationService.GetViolations(Source);
        }

        /// <summary>
        /// False both for a null list (null &gt; 0 is false) and for an empty one.
        /// </summary>
        public bool HasConstraintViolations => ConstraintViolations?.Count > 0;

        public string ViolationDescriptions { get; private set; }
        #endregion

        public virtual int VisualOrder { get; set; }

        public IConstraintData Source { get; private set; }

        /// <summary>
        /// One-shot binding: throws InvalidOperationException once a non-null source is set.
        /// Passing null while unbound is allowed and leaves the model unbound, so a real source can
        /// still be set later.
        /// </summary>
        public virtual void SetSource(IConstraintData data)
        {
            if (Source != null)
            {
                throw new InvalidOperationException();
            }

            Source = data;

            if (Source != null)
            {
                ConstraintDataEditor = EditingService.ConstraintDataEditor.GetIndependentEditor(Source);

                // Registers this model as the owner of a listener for property-change messages
                // about Source only, which drives OnSourcePropertiesChanged.
                EditingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this,
                                                                                           Source,
                                                                                           OnSourcePropertiesChanged);
            }
        }

        public ConstraintDataIndependentEditor ConstraintDataEditor { get; private set; }

        /// <summary>
        /// Any object that is not a ConstraintModel, including null, returns -1 so this model sorts
        /// first. Otherwise names compare with the invariant culture, where a null name sorts
        /// before any string.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            var constraint = obj as ConstraintModel;

            if (constraint == null)
            {
                return -1;
            }

            return string.Compare(Name, constraint.Name, StringComparison.InvariantCulture);
        }


        public virtual bool IsCustomModel => false;

        protected virtual void OnRuleDataAddedToSource(IRuleData addedRuleData,
                                                       BaseRule rule,
                                                       bool setAsCurrent,
                                                       string propertyName = null)
        {
            RaiseRuleDataAdded(rule, new RuleDataChangedEventArgs(addedRuleData) { SetAsCurrent = setAsCurrent, PropertyName = propertyName });
        }

        protected virtual void OnRuleDataRemovedFromSource(IRuleData removedRuleData,
                                                           BaseRule rule)
        {
            RaiseRuleDataRemoved(rule, new RuleDataChangedEventArgs(removedRuleData));
        }

        public void OnRuleDataAddedToSource(IRuleData addedRuleData,
                                            bool setAsCurrent,
                                            string propertyName = null)
        {
            BaseRule rule;
            // Data whose RuleType has no rule in this model is ignored.
            if (FindRule(addedRuleData.RuleType, out rule))
            {
                // Forces setAsCurrent when the rule's GetRulesData() is empty at this point, e.g.
                // the first data item of a rule is made current even if the message did not ask
                // for it.
                setAsCurrent = setAsCurrent || !rule.GetRulesData().Any();
                OnRuleDataAddedToSource(addedRuleData, rule, setAsCurrent, propertyName);
            }
        }

        public void OnRuleDataRemovedFromSource(IRuleData removedRuleData)
        {
            BaseRule rule;
            if (FindRule(removedRuleData.RuleType, out rule))
            {
                OnRuleDataRemovedFromSource(removedRuleData, rule);
            }
        }


        /// <summary>
        /// Removals are handled before additions, and each result is copied with ToArray so
        /// handlers that change the model do not disturb the iteration. Missing tag parameters
        /// default to false for SetAsCurrent and to an empty string for PropertyName.
        /// </summary>
        private void OnSourcePropertiesChanged(IObjectPropertiesChangeMessage message)
        {
            foreach (var removed in message.FindRemovedItems<IRuleData>().ToArray())
            {
                OnRuleDataRemovedFromSource(removed);
            }

            foreach (var added in message.FindAddedOrRemovedItems<IRuleData>(AddOrRemoveOperation.Add).ToArray())
            {
                OnRuleDataAddedToSource(added.Item,
                                        added.Tag.GetParameter("SetAsCurrent", false),
                                        added.Tag.GetParameter("PropertyName", string.Empty));
            }
        }


        protected void AddRulesDataToSource(IEnumerable<IRuleData> rulesData)
        {
            // No source or no data means no transaction is opened at all.
            if (Source == null || !rulesData.Any())
            {
                return;
            }

            // All adds run inside one editing transaction.
            EditingService.DoInTransaction(() =>
                                           {
                                               foreach (var ruleData in rulesData)
                                               {
                                                   ConstraintDataEditor.AddRule(Source, ruleData);
                                               }
                                           });
        }

        protected void RemoveRulesDataFromSource(IEnumerable<IRuleData> rulesData)
        {
            if (Source == null || !rulesData.Any())
            {
                return;
            }

            // All removals run inside one editing transaction.
            EditingService.DoInTransaction(() =>
                                           {
                                               foreach (var ruleData in rulesData)
                                               {
                                                   ConstraintDataEditor.RemoveRule(Source, ruleData);
                                               }
                                           });
        }

        /// <summary>
        /// Rules are copied to an array once. ToDictionary throws ArgumentException if the batch
        /// repeats a rule type, before anything is added to the collection. Rule data is pushed
        /// into the source only when there is a source and the flag is set, one transaction per
        /// rule, and handlers are attached after that.
        /// </summary>
        public void AddRangeRule(IEnumerable<BaseRule> rules, bool addRulesDataToSource = true)
        {
            if (rules == null)
            {
                throw new ArgumentNullException(nameof(rules));
            }

            var rulesArray = rules as BaseRule[] ?? rules.ToArray();

            ruleCollection.AddRage(rulesArray.ToDictionary(r => r.GetRuleType(), r => r));

            if (Source != null && addRulesDataToSource)
            {
                foreach (var rule in rulesArray)
                {
                    AddRulesDataToSource(rule.GetRulesData());
                }
            }

            foreach (var rule in rulesArray)
            {
                AddRuleChangeHandlers(rule);
            }
        }
    }

    /// <summary>
    /// Adds a tree on top of the base model: Children starts as an empty list, Parent is set from
    /// outside, and a model with no Parent counts as the root.
    /// </summary>
    public abstract class ConstraintModel<T> : ConstraintModel
        where T : ConstraintModel<T>
    {
        public List<ConstraintModel<T>> Children { get; } = new List<ConstraintModel<T>>();

        protected ConstraintModel(IConstraintData source, IEditingService editingService, IValidationService validationService, IViolationService violationService)
            : base(source, editingService, validationService, violationService)
        {
        }

        public bool HaveChildren => Children?.Count > 0;

        public ConstraintModel<T> Parent { get; set; }

        public bool IsRoot => Parent == null;
    }
}
