/*
 * Models the design constraints of one scope group and can link them to a constraint set that acts
 * as a template for their rules. Assigning ConstraintSet runs in an editing transaction. The old
 * template is reset on the rules, the new one is applied to matching rule types, and the field is
 * stored as an undoable weak property. Change notifications and the presenter rebuild are deferred
 * until commit. Editing a rule that still uses a template asks the user whether to detach it. Rule
 * values are cached as one pipe-joined string until a rule changes. EmptyDesignConstraintModel is
 * a placeholder with no scope group or source that sorts after real models.
 */
using System;
using System.Linq;
using System.Text;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.ConstraintsManager.Abstractions.DataModel.Rules;
using Melnotro.ConstraintsManager.UI.Events;
using Melnotro.ConstraintsManager.UI.Exceptions;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Controls.Wpf;
using IDialogsProvider = Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration.IDialogsProvider;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Comparison;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.UI.Models.Constraint.Enums;
using ConstraintsType = Melnotro.ConstraintsManager.Abstractions.DataModel.ConstraintsType;


namespace Melnotro.ConstraintsManager.UI.Models.Design
{
    public class DesignConstraintModel : ConstraintModel<DesignConstraintModel>
    {
        public event EventHandler<EventArgs> ConstraintSetChanged;

        private readonly IComparisonService comparisonService;
        private GridRulePresenter presenter;
        private IScopeGroupData scopeGroupData;
        private IRuleModelService ruleModelService;
        private INavigationService navigationService;
        private IDialogsProvider dialogsProvider;
        private IAnalyticsService analyticsService;

        private string modelDescription;
        /// <summary>
        /// Re-entrancy flag. ResetRuleTemplate assigns ConstraintSet = null from inside the setter,
        /// and this flag turns that nested assignment into a no-op.
        /// </summary>
        private bool constraintSetIsChanging;
        private IConstraintData constraintSet;
        private NotifyPropertyChangedBase constraintSetPresenter;

        public DesignConstraintModel(ConstraintsType constraintsType,
                                     IScopeGroupData sourceScopeGroup,
                                     IConstraintData source,
                                     IEditingService editingService,
                                     IComparisonService comparisonService,
                                     IValidationService validationService,
                                     IViolationService violationService,
                                     INavigationService navigationService,
                                     IDialogsProvider dialogsProvider,
                                     IAnalyticsService analyticsService) : base(source, editingService, validationService, violationService)
        {
            ConstraintsType = constraintsType;
            scopeGroupData = sourceScopeGroup;
            this.dialogsProvider = dialogsProvider;
            this.analyticsService = analyticsService;
            this.comparisonService = comparisonService;
            this.navigationService = navigationService;
        }

        public ConstraintsType ConstraintsType { get; }

        public IScopeGroupData ScopeGroupData
        {
            get => scopeGroupData;
            // Assignments are ignored; only the constructor sets the scope group.
            set { }
        }

        /// <summary>
        /// Name is copied only when a scope group exists, so placeholder models keep whatever Name
        /// they already had.
        /// </summary>
        public void ActualizeName() 
        {
            if (ScopeGroupData != null)
            {
                Name = ScopeGroupData.Name;
            }
        }

        public virtual bool IsClass => ConstraintsType.IsClass;

        public virtual bool IsDefault => false;
        public virtual bool IsReadOnly => false;

        public IConstraintData ConstraintSet
        {
            get => constraintSet;
            set
            {
                if (constraintSetIsChanging) return;
                // An equal value is skipped before any transaction is opened.
                if (Equals(constraintSet, value)) return;
                constraintSetIsChanging = true;
                try
                {
                    EditingService.DoInTransaction(() =>
                    {
                        // EmptyConstraintData means unlink. With nothing linked, the lambda
                        // returns early and no commit callbacks are registered. Otherwise the
                        // value becomes null and each rule's template is reset without keeping
                        // template data.
                        if (value is EmptyConstraintData)
                        {
                            if (constraintSet is null)
                                return;

                            value = null;
                            ResetRuleTemplate(false);
                        }
                        else if (value is not null && constraintSet != value)
                        {
                            // Switching from one set to another resets the old template before the
                            // new one is applied. Starting from no set skips the reset.
                            if (constraintSet != null)
                            {
                                ResetRuleTemplate(false);
                            }
                            ApplyRuleTemplate(value);
                        }

                        // Stored through the editing service so the assignment rolls back with the
                        // transaction. The backing field is the target, not the property, which
                        // avoids re-entering this setter.
                        EditingService.SetWeakProperty(this, value, model => model.constraintSet);

                        // Both notifications wait for commit, so listeners and the presenter
                        // rebuild see the final state.
                        EditingService.ExecuteOnCommit(this, (DesignConstraintModel c) => c.OnPropertyChanged(nameof(ConstraintSet)));
                        EditingService.ExecuteOnCommit(this, (DesignConstraintModel c) => c.OnConstraintSetChanged(EventArgs.Empty));
                    });
                }
                finally
                {
                    // Cleared in finally so an exception in the transaction does not block later
                    // assignments.
                    constraintSetIsChanging = false;
                }
            }
        }

        /// <summary>
        /// Created on first read from the Rules collection and reused afterward.
        /// </summary>
        public GridRulePresenter Presenter => presenter ??= new GridRulePresenter(Rules);

        public NotifyPropertyChangedBase ConstraintSetPresenter
        {
            get => constraintSetPresenter;
            private set => Set(ref constraintSetPresenter, value);
        }

        public void UpdateConstraintSetState()
        {
            // Posted to the WPF dispatcher, so the notification runs later on the UI thread rather
            // than immediately.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(() => OnPropertyChanged(nameof(IsConstraintSetChanged)));
        }

        /// <summary>
        /// Orders by Name using an invariant-culture comparison. This model sorts before any object
        /// that is not a DesignConstraintModel.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (!(obj is DesignConstraintModel other))
                return -1;

            return String.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Resets each rule's template link and then clears ConstraintSet. Called from outside the
        /// setter, that final assignment runs the full setter with null: it commits no set and
        /// raises the change notifications, or does nothing if no set was linked.
        /// </summary>
        public void ResetRuleTemplate(bool keepTemplateData)
        {
            foreach (var rule in Rules)
            {
                rule.ResetRuleTemplate(keepTemplateData);
            }
            ConstraintSet = null;
        }

        /// <summary>
        /// Sets the field through the base Set helper, with no transaction and no template applied
        /// to the rules.
        /// </summary>
        public void InitializeSet(IConstraintData value)
        {
            Set(ref constraintSet, value);
        }

        /// <summary>
        /// Only rule types the model already has are matched; template entries with no matching
        /// rule are skipped.
        /// </summary>
        private void ApplyRuleTemplate(IConstraintData constraintData)
        {
            foreach (var ruleData in constraintData.Rules)
            {
                if (FindRule(ruleData.RuleType, out var rule))
                {
                    rule.ApplyRuleTemplate(ruleData, constraintData);
                }
            }
        }

        public bool IsConstraintSetChanged => GetIsConstraintSetChanged();

        /// <summary>
        /// Supplies services after construction. ruleModelService is set only here and is passed to
        /// the connection presenter built by GetConstraintSetPresenter.
        /// </summary>
        public void InitializeModel(IRuleModelService service, INavigationService navService)
        {
            ruleModelService = service;
            navigationService = navService;
        }

        public event EventHandler<ShownDialogEventArgs> ShownDialog;
        private void RaiseShownDialog(bool shown)
        {
            ShownDialog?.Invoke(this, new ShownDialogEventArgs(shown));
        }
        protected override void OnRuleDataAddedToSource(IRuleData addedRuleData, BaseRule rule, bool setAsCurrent, string propertyName = null)
        {
            // Unlike the set model, the added data is attached even when the rule already has rule
            // data.
            rule.AddRuleData(addedRuleData, setAsCurrent);
            base.OnRuleDataAddedToSource(addedRuleData, rule, setAsCurrent, propertyName);
        }

        protected override void OnRuleDataRemovedFromSource(IRuleData removedRuleData, BaseRule rule)
        {
            rule.RemoveRule(removedRuleData);
            base.OnRuleDataRemovedFromSource(removedRuleData, rule);
        }

        public string ViewDisplayName => "Design";

        protected override void RuleChangingHandler(object sender, RuleChangingEventArgs args)
        {
            // Any rule change drops the cached string built by GetRuleValues.
            modelDescription = null;
            base.RuleChangingHandler(sender, args);
            if (args.Rule.IsTemplateUsed)
            {
                if (args.Rule.RuleData?.Template != null)
                {
                    // Prompts only when the rule is not already mid-change or is just starting
                    // one, so a multi-step edit asks once.
                    if (!args.Rule.IsRuleChanging || args.Rule.IsStartRuleChanging)
                    {

                        // The dialog is bracketed by ShownDialog events: true before it and false
                        // after it.
                        RaiseShownDialog(true);
                        if (dialogsProvider.ShowConfirmDialog("Are you sure you want to apply changes to the rule?\nThis action will detach connection with '" + this.ConstraintSet + "' constraint set.", "Confirm"))
                        {
                            // Confirming detaches the rule from its template inside the event's
                            // transaction, with keepTemplateData set to true.
                            args.Rule.IsRuleChangingCancel = false;
                            args.DoInTransaction(() =>
                            {
                                args.Rule.ResetRuleTemplate(true);
                            });
                        }
                        else
                        {
                            // Declining cancels the edit and marks the rule, so later steps of the
                            // same change are cancelled without a second prompt.
                            args.Rule.IsRuleChangingCancel = true;
                            args.Cancel = true;
                        }

                        // Logs whether the reset was declined, since the value passed is
                        // args.Cancel.
                        analyticsService.TrackFeatureBoolean(ViewDisplayName, "ResetConstraintProfile", args.Cancel);
                        RaiseShownDialog(false);
                        args.Rule.IsStartRuleChanging = false;
                        return;
                    }
                    else if (args.Rule.IsRuleChangingCancel)
                    {
                        args.Cancel = true;
                        return;
                    }

                    // A templated rule that is mid-change and not cancelled returns here, without
                    // reaching the rule-creation tracking below.
                    return;
                }
            }

            // Reached for rules without a template, or without template data. Rule data is created
            // on edit, and the rule's data count is tracked.
            args.Rule.AutoCreateRuleDataOnEditing = true;
            analyticsService.TrackFeatureValue(ViewDisplayName, $"CreateRule.{args.Rule.GetRuleType()}", args.Rule.NumberRuleDatas);
        }

        public void RefreshConstraintSetPresenter()
        {
            // Deferred to the UI dispatcher. It does nothing when the current presenter is the
            // empty placeholder or null.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(() => {
                (ConstraintSetPresenter as OverviewRuleConstraintConnectionViewModel)?.Refresh();
            });
        }

        public void CreateConstraintSetPresenter()
        {
            ConstraintSetPresenter = GetConstraintSetPresenter();
        }

        public void ClearConstraintSetPresenter()
        {
            ConstraintSetPresenter = null;
        }


        protected virtual void OnConstraintSetChanged(EventArgs args)
        {
            // Rebuilt before the event fires, so handlers see the presenter for the new set.
            ConstraintSetPresenter = GetConstraintSetPresenter();

            ConstraintSetChanged?.Invoke(this, args);
        }

        private NotifyPropertyChangedBase GetConstraintSetPresenter()
        {
            // With no linked set the shared empty presenter is returned. Otherwise a new
            // connection view model is created on each call.
            if (this is not null && ConstraintSet is null)
            {
                return DesignConstraintSetEmptyPresenter.Empty;
            }

            return new OverviewRuleConstraintConnectionViewModel(this, ConstraintsViewType.Design, ruleModelService, EditingService, comparisonService, navigationService);
        }

        private bool GetIsConstraintSetChanged()
        {
            // Without a connection presenter, the state counts as changed whenever a set is
            // linked. With one, its AnyRuleChanged decides.
            return ConstraintSetPresenter is OverviewRuleConstraintConnectionViewModel connectionViewModel
                ? connectionViewModel.AnyRuleChanged : constraintSet is not null;
        }

        /// <summary>
        /// Clears the cached description along with each rule's display values and description.
        /// </summary>
        public void ResetRuleDefaultValues()
        {
            modelDescription = null;
            foreach (var rule in Rules)
            {
                rule.ResetDisplayValues();
                rule.ResetRuleDescription();
            }
        }

        /// <summary>
        /// Cached result. For example, a model named NET1 whose two rules give A and B yields
        /// "net1|A|B|", and a null Name yields a leading "|". The cache is dropped by rule changes
        /// and ResetRuleDefaultValues, not by renaming.
        /// </summary>
        public string GetRuleValues()
        {
            if (modelDescription == null)
            {
                StringBuilder propertyValuesBuilder = new StringBuilder(Name?.ToLower() + "|");
                foreach (var rule in Rules)
                {
                    propertyValuesBuilder.Append($"{rule.GetRuleValues()}|");
                }

                modelDescription = propertyValuesBuilder.ToString();
            }

            return modelDescription;
        }

        /// <summary>
        /// "Name" returns the model name. Otherwise the rule of the given type is looked up and
        /// returns one property's value, or its full values when the property is null or empty. An
        /// unknown rule type gives an empty string.
        /// </summary>
        public string GetRuleValue(string ruleProperty, RuleType ruleType = RuleType.AllRuleTypes)
        {
            if (ruleProperty == "Name")
            {
                return Name;
            }

            if (FindRule(ruleType, out var rule))
            {
                if (!string.IsNullOrEmpty(ruleProperty))
                {
                    return rule.GetRuleValue(ruleProperty);
                }
                else
                {
                    return rule.GetRuleValues();
                }
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Placeholder row with no scope group or source. Its visual order is int.MaxValue - 5 plus the
    /// group number, so group 2 gives int.MaxValue - 3 and places the row after ordinary models.
    /// </summary>
    public class EmptyDesignConstraintModel : DesignConstraintModel
    {
        private readonly int visualOrder;
        private readonly int startVisualOrder = int.MaxValue - 5;

        public EmptyDesignConstraintModel(ConstraintsType constraintsType,
                                          bool isClass, 
                                          int groupNumber, 
                                          IEditingService editingService, 
                                          IComparisonService comparisonService,
                                          IValidationService validationService,
                                          IViolationService violationService,
                                          INavigationService navigationService, 
                                          IDialogsProvider dialogProvider,
                                          IAnalyticsService analyticsService,
                                          bool isReadOnly = false) 
            : base(constraintsType, null, null, editingService, comparisonService, validationService, violationService, navigationService, dialogProvider, analyticsService)
        {
            IsClass = isClass;
            GroupNumber = groupNumber;
            visualOrder = startVisualOrder + groupNumber;
            IsReadOnly = isReadOnly;
        }

        public int GroupNumber { get; }

        /// <summary>
        /// Always reports itself as custom. IsReadOnly and IsClass come from the constructor rather
        /// than from the constraints type.
        /// </summary>
        public override bool IsCustomModel => true;

        public override bool IsReadOnly {get;}

        public override bool IsClass { get;}

        public override int VisualOrder => visualOrder;

        /// <summary>
        /// Placeholders tie with each other and sort after any other design model. A null or any
        /// other object makes this one sort first.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (obj == null) return -1;

            if (obj is EmptyDesignConstraintModel)
            {
                return 0;
            }
            else if (obj is DesignConstraintModel)
            {
                return 1;
            }

            return -1;
        }
    }
}
