using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Editing;
using Melnotro.ConstraintsManager.Abstractions.Globalization;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Globalization;
using Melnotro.ConstraintsManager.Globalization.Units;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.ComponentModel;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Interfaces;
using DevExpress.Data.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Base for the view model of one design rule: a current IRuleData, one RuleDataModel per rule
    /// data, and registries of comparable and display properties. InitializeServices must run
    /// before editing, since the editing members dereference the services it sets without a null
    /// check.
    /// </summary>
    public abstract class BaseRule : EntityModel
    {
        public abstract IRuleEditor Editor { get; }
        public abstract IReadOnlyList<IRuleData> GetRulesData();
        public abstract void AddRuleData(IRuleData ruleData, bool setAsCurrent = true);
        public abstract RuleType GetRuleType();

        private readonly Dictionary<string, CompatibleProperty> compatibleProperties = new Dictionary<string, CompatibleProperty>();
        private readonly Dictionary<string, Func<DisplayValue>> propertyToDisplayValueGetter = new Dictionary<string, Func<DisplayValue>>();

        private string ruleDescription;

        /// <summary>
        /// Initialize is virtual and runs from this constructor, so an override executes before the
        /// derived class's constructor body and field initializers that depend on its constructor
        /// arguments.
        /// </summary>
        protected BaseRule()
        {
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Only InitializeServices sets these services and IsRuleInitialized. Until it runs,
        /// DocumentContext is null, and setting RuleTemplateData to a non-null value throws.
        /// </summary>
        public void InitializeServices(IDocumentDefaultsService documentDefaultsService, IEditingService editingService, IValidationService validationService, IViolationService violationService)
        {
            DocumentDefaultsService = documentDefaultsService;
            EditingService = editingService;
            ValidationService = validationService;
            ViolationService = violationService;
            IsRuleInitialized = true;
        }

        public bool ShowDefaultRuleValues => DocumentDefaultsService?.ShowDefaultRuleValues ?? false;

        /// <summary>
        /// Raised when data displayed by a rule must be updated
        /// without a change of displayed properties.
        /// </summary>
        public event EventHandler DisplayValueReset;

        private BaseRule parentRule;
        public BaseRule ParentRule
        {
            get => parentRule;
            set
            {
                // The handler moves from the old parent to the new one, so a rule listens to at
                // most one parent. Assigning the same parent again does nothing, not even a
                // display reset.
                if (parentRule != value)
                {
                    if (parentRule != null)
                    {
                        parentRule.DisplayValueReset -= OnParentDisplayValueReset;
                    }
                    parentRule = value;
                    if (parentRule != null)
                    {
                        parentRule.DisplayValueReset += OnParentDisplayValueReset;
                    }
                    // The cached description and display values may use the parent's values, so
                    // both are rebuilt after any change of parent, including a change to null.
                    ResetDisplayValues();
                    ResetRuleDescription();
                }
            }

        }

        /// <summary>
        /// A display reset on the parent spreads to this rule. If this rule is itself a parent, its
        /// own ResetDisplayValues can pass the reset on down the chain.
        /// </summary>
        private void OnParentDisplayValueReset(object sender, EventArgs e)
        {
            ResetDisplayValues();
            ResetRuleDescription();
        }

        /// <summary>
        /// Indicates whether this rule contains validation errors.
        /// </summary>
        public bool HasValidationErrors => RuleDataModels.Any(rdm => rdm.ValidationResults?.HasErrors ?? false);

        /// <summary>
        /// Indicates whether this rule contains validation warnings.
        /// </summary>
        public bool HasValidationWarnings => RuleDataModels.Any(rdm => rdm.ValidationResults?.HasWarnings ?? false);

        /// <summary>
        /// Indicates whether this rule contains violations.
        /// </summary>
        public bool HasViolations => RuleDataModels.Any(rdm => rdm.HasRuleViolations);

        /// <summary>
        /// Gets a string containing descriptions of existing rule violations.
        /// </summary>
        public string ViolationDescriptions => string.Join(Environment.NewLine, RuleDataModels.Select(rdm => rdm.ViolationDescriptions));

        /// <summary>
        /// Возвращает или задает значение, указывающее, что правило находится
        /// в состоянии обработки события <see cref="RuleChanging"/>.
        /// </summary>
        public bool IsRuleChanging { get; set; }

        public bool IsStartRuleChanging { get; set; }

        public bool IsRuleChangingCancel { get; set; }

        /// <summary>
        /// Occurs before the rule or its data is to be changed.
        /// </summary>
        public event EventHandler<RuleChangingEventArgs> RuleChanging;

        /// <summary>
        /// Occurs after the rule or its data is changed.
        /// </summary>
        public event EventHandler<RuleChangedEventArgs> RuleChanged;

        /// <summary>
        /// Raises <see cref="RuleChanging"/> event.
        /// </summary>
        protected void RaiseRuleChanging(RuleChangingEventArgs args)
        {
            RuleChanging?.Invoke(this, args);
        }

        /// <summary>
        /// Raises <see cref="RuleChanged"/> event.
        /// </summary>
        protected void RaiseRuleChanged()
        {
            RuleChanged?.Invoke(this, new RuleChangedEventArgs(this));
        }

        /// <summary>
        /// Passing null as the property name tells WPF bindings that every property changed. This
        /// happens only for changes that come from the view model.
        /// </summary>
        protected virtual void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            if (e == DataChangingSource.Internal)
            {
                OnPropertyChanged(null);
            }
        }

        protected virtual void OnRuleChanged()
        {
            RaiseRuleChanged();
        }

        protected virtual void OnCurrentRuleDataChanged(Abstractions.IRuleData oldRuleData, Abstractions.IRuleData newRuleData)
        {
        }

        protected virtual void OnCurrentRuleChanged()
        {
        }

        /// <summary>
        /// Invoked just before the rule value changes.
        /// Allows to intercept a transaction that modifies an existing or new rule.
        /// The <see cref="RuleChanging"/> event is raised at the end of the method.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnRuleValueChanging(PropertyChangingEventArgsEx args)
        {
            // The RuleChanging handlers see the change, may cancel it, and may add actions. Those
            // actions run inside the same transaction as the property change, so undo reverts them
            // together.
            var outerArgs = new RuleChangingEventArgs(this, args.Change);
            RaiseRuleChanging(outerArgs);
            args.Cancel = outerArgs.Cancel;
            args.DoInTransaction(outerArgs.Actions);
        }
        /// <summary>
        /// Gets or sets the value indicating whether rule data should be automatically created before editing if no rule data available.
        /// </summary>
        public bool AutoCreateRuleDataOnEditing { get; set; }

        public virtual bool IsBinaryRule => RuleData is BinaryRuleData;


        private Abstractions.IRuleData ruleData;

        /// <summary>
        /// Gets or sets current rule data.
        /// </summary>
        public Abstractions.IRuleData RuleData
        {
            get => ruleData;
            set
            {
                // Assignments made while IsInitializing is true are dropped without effect, and no
                // notifications are raised.
                if (IsInitializing)
                {
                    return;
                }

                if (ruleData == value)
                {
                    return;
                }
                var oldValue = ruleData;
                // Set raises the change notification for RuleData. The steps that follow then
                // rebuild the scope parts before the hooks run, so overrides of
                // OnCurrentRuleDataChanged already see the new CurrentDataScopeParts.
                if (Set(ref ruleData, value, nameof(RuleData)))
                {
                    if (ruleData != null)
                    {
                        // A new ScopePartsCollection is built for each new rule data and is not
                        // reused. When the rule data is null, the scope parts are null too.
                        CurrentDataScopeParts = new ScopePartsCollection(ruleData, Editor);
                    }
                    else
                    {
                        CurrentDataScopeParts = null;
                    }
                    OnCurrentRuleDataChanged(oldValue, ruleData);
                    OnCurrentRuleChanged();
                    NotifyPropertiesChanged(this, DataChangingSource.Internal);
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of rule data.
        /// </summary>
        public ObservableCollectionEx<RuleDataModel> RuleDataModels { get; } = new ObservableCollectionEx<RuleDataModel>();

        /// <summary>
        /// Sets the array of available rule data.
        /// This method is obsolete and should not be used.
        /// Use the <see cref="SetRuleData"/> method instead.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetRulesData(IRuleData[] data)
        {
            // Only the first item is used. An empty array sets RuleData to null, and a null array
            // throws.
            RuleData = data.FirstOrDefault();
        }

        /// <summary>
        /// Sets the available rule data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetRuleData(IRuleData data)
        {
            RuleData = data;
        }

        /// <summary>
        /// Current view type.
        /// </summary>
        public ConstraintsViewType ViewType { get; set; }

        private ScopeGroupType groupType;

        /// <summary>
        /// Scope group type being edited.
        /// If used with the <see cref="ManagedGroupData"/> property,
        /// the latter one must be set first.
        /// </summary>
        public ScopeGroupType GroupType
        {
            get => groupType;
            // OnGroupTypeChanged runs on every assignment, even when the value stays the same.
            // ManagedGroupData must be set before this, as the summary says.
            set
            {
                groupType = value;
                OnGroupTypeChanged();
            }
        }

        public bool IsClassScope => ManagedGroupData?.IsClass ?? false;

        /// <summary>
        /// Gets or sets the current <see cref="Abstractions.IScopeGroupData"/> under editing.
        /// </summary>
        public IScopeGroupData ManagedGroupData { get; set; }
        /// <summary>
        /// Called when the value of the <see cref="GroupType"/> is changed.
        /// Must be overridden to initialize the group-specific properties.
        /// </summary>
        protected virtual void OnGroupTypeChanged()
        {
        }

        /// <summary>
        /// Gets or sets whether advanced rule are enabled for this constraint type.
        /// </summary>
        public bool IsAdvancedRule { get; set; }

        public virtual bool HasAdditionalContent => false;

        /// <summary>
        /// Gets whether the <see cref="RuleDataModels"/> list
        /// contains the given <see cref="Abstractions.IRuleData"/> item.
        /// </summary>
        /// <param name="ruleData"></param>
        public bool ContainsRuleData(Abstractions.IRuleData ruleData)
        {
            // This checks the abstract GetRulesData list, not RuleDataModels, so the two
            // collections can differ.
            return GetRulesData().Contains(ruleData);
        }

        private RuleDataModel CreateRuleDataModel(Abstractions.IRuleData ruleData)
        {
            // ValidationService and ViolationService are passed as they are now. Models created
            // before InitializeServices receive null services.
            return new RuleDataModel(ruleData, Editor, ValidationService, ViolationService);
        }

        protected virtual void RulesDataAdd(Abstractions.IRuleData ruleData)
        {
            var model = CreateRuleDataModel(ruleData);
            RuleDataModels.Add(model);
            SubscribeOnRuleDataModelEvents(model);
        }

        protected virtual void RulesDataInsert(Abstractions.IRuleData ruleData, int index)
        {
            var model = CreateRuleDataModel(ruleData);
            RuleDataModels.Insert(index, model);
            SubscribeOnRuleDataModelEvents(model);
        }

        protected virtual void RulesDataRemove(Abstractions.IRuleData ruleData)
        {
            // Models are matched by reference to their source rule data. If the data has no model,
            // the call does nothing.
            int index = RuleDataModels.FindIndex(m => m.Source == ruleData);
            if (index == -1)
            {
                return;
            }

            var model = RuleDataModels[index];
            // The handler is removed before the model leaves the collection, so a removed model
            // cannot keep raising validation changes on this rule.
            UbsubscribeFromRuleDataModelEvents(model);
            RuleDataModels.RemoveAt(index);
        }

        protected virtual void RulesDataClear()
        {
            // Handlers are removed before Clear, because ObservableCollection.Clear gives no list
            // of the removed items.
            foreach (var model in RuleDataModels)
            {
                UbsubscribeFromRuleDataModelEvents(model);
            }
            RuleDataModels.Clear();
        }

        private void SubscribeOnRuleDataModelEvents(RuleDataModel model)
        {
            model.PropertyChanged += RuleDataPropertyChangedHandler;
        }

        private void UbsubscribeFromRuleDataModelEvents(RuleDataModel model)
        {
            model.PropertyChanged -= RuleDataPropertyChangedHandler;
        }

        private void RuleDataPropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            // Only a change to validation results can change the error and warning flags.
            // HasViolations and ViolationDescriptions get no notification from this handler.
            if (args.PropertyName == nameof(RuleDataModel.ValidationResults))
            {
                RaisePropertyChanged(nameof(HasValidationErrors));
                RaisePropertyChanged(nameof(HasValidationWarnings));
            }
        }

        /// <summary>
        /// Gets the <see cref="IDocumentDefaultsService"/> interface providing work with the document's defaults.
        /// </summary>
        protected IDocumentDefaultsService DocumentDefaultsService { get; private set; }

        /// <summary>
        /// Gets the <see cref="IEditingService"/> interface.
        /// </summary>
        protected IEditingService EditingService { get; private set; }

        /// <summary>
        /// Gets the <see cref="IValidationService"/> interface.
        /// </summary>
        protected IValidationService ValidationService { get; private set; }

        /// <summary>
        /// Gets the <see cref="IViolationService"/> interface.
        /// </summary>
        protected IViolationService ViolationService { get; private set; }

        /// <summary>
        /// Возвращает интерфейс <see cref="IDocumentContext"/>, взятый
        /// из <see cref="EditingService"/>.
        /// </summary>
        protected IDocumentContext DocumentContext => EditingService?.DocumentContext;

        private IRuleData ruleTemplateData;

        /// <summary>
        /// Gets or sets the <see cref="IRuleData"/> containing default rule values.
        /// </summary>
        public IRuleData RuleTemplateData
        {
            get => ruleTemplateData;
            set
            {
                // The listener is tied to the template instance. An old listener is removed before
                // a new one is added, so there is never more than one subscription on a template.
                if (ruleTemplateData == value)
                {
                    return;
                }
                if (ruleTemplateData != null)
                {
                    // DocumentContext comes from EditingService, so this requires
                    // InitializeServices to have run already.
                    DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, ruleTemplateData, RuleTemplateDataPropertiesChangedHandler);
                }
                ruleTemplateData = value;
                if (ruleTemplateData != null)
                {
                    DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, ruleTemplateData, RuleTemplateDataPropertiesChangedHandler);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the rule contains some data that requires saving.
        /// </summary>
        public virtual bool IsEmpty => RuleData == null;

        /// <summary>
        /// Gets a value indicating whether the current rule is a default rule.
        /// </summary>
        public bool IsDefault { get; protected internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether this rule is a simple one.
        /// </summary>
        public virtual bool IsSimple => false;

        /// <summary>
        /// Gets or sets a value indicating whether the rule data can be empty.
        /// </summary>
        public virtual bool AllowEmpty => true;

        /// <summary>
        /// Gets or sets an internal priority.
        /// </summary>
        public uint InternalPriority
        {
            get => RuleData?.InternalPriority ?? 0;
            set
            {
                // With no current rule data, the setter does nothing and the getter returns 0.
                if (RuleData == null)
                {
                    return;
                }

                // Goes through the editor, unlike SetInternalPriority, which writes the value
                // straight to the rule data without the editor.
                Editor.SetProperty(RuleData, value, obj => obj.InternalPriority);
            }
        }

        public void SetInternalPriority(uint value)
        {
            if (RuleData != null)
            {
                RuleData.InternalPriority = value;
            }
        }

        /// <summary>
        /// Gets the number of existing rule datas in constraint.
        /// </summary>
        public virtual int NumberRuleDatas => RuleData != null ? 1 : 0;

        private bool isDisplayValueResetEventSuspended;
        protected void BeginDisplayValueBatchReset()
        {
            // While suspended, OnDisplayValueReset raises nothing. EndDisplayValueBatchReset
            // clears the flag and raises one event for the whole batch. Begin and End do not nest:
            // the first End resumes events.
            isDisplayValueResetEventSuspended = true;
        }
        protected void EndDisplayValueBatchReset()
        {
            isDisplayValueResetEventSuspended = false;
            OnDisplayValueReset();
        }

        public virtual bool IsTemplateLinked
        {
            get
            {
                if (RuleTemplateData == null)
                {
                    // With no template set on the model, the rule counts as linked if its current
                    // data carries its own TemplateRule.
                    return RuleData?.TemplateRule != null;
                }

                return true;
            }
        }

        public virtual bool IsSupportScopePartsLayersInConstraintProfile => false;

        /// <summary>
        /// Gets or sets data with scope parts of current rule.
        /// </summary>
        public ScopePartsCollection CurrentDataScopeParts { get; private set; }

        protected bool IsInitializing { get; private set; }

        /// <summary>
        /// Adds to collection of scope parts of the current rule.
        /// </summary>
        /// <param name="scopeData"></param>
        public void AddCurrentDataScopePart(IScopeData scopeData)
        {
            // The scope part is changed on the current data and on the linked rule of a binary
            // rule in one transaction, so both change and undo together. CurrentDataScopeParts is
            // null when RuleData is null, and then this throws.
            EditingService.DoInTransaction(() =>
            {
                Editor.AddScopePart(CurrentDataScopeParts.Source, scopeData);
                if (RuleData is BinaryRuleData binaryRule && binaryRule.LinkedRule != null)
                {
                    Editor.AddScopePart(binaryRule.LinkedRule, scopeData);
                }
            });
        }

        /// <summary>
        /// Removes <paramref name="scopeData"/> from the current scope part set.
        /// </summary>
        /// <param name="scopeData"></param>
        public void RemoveCurrentDataScopePart(IScopeData scopeData)
        {
            EditingService.DoInTransaction(() =>
            {
                Editor.RemoveScopePart(CurrentDataScopeParts.Source, scopeData);
                if (RuleData is BinaryRuleData binaryRule && binaryRule.LinkedRule != null)
                {
                    Editor.RemoveScopePart(binaryRule.LinkedRule, scopeData);
                }
            });
        }

        public void AddRuleDataToConstraint(IRuleData ruleData, bool setAsCurrent, string propertyName = null)
        {
            OperationTag tag = null;
            // A tag is made only when there is something to record; otherwise the editor gets
            // null. For example, setAsCurrent=false with a null or empty property name passes no
            // tag.
            if (setAsCurrent || !string.IsNullOrEmpty(propertyName))
            {
                tag = new OperationTag();
                if (setAsCurrent)
                {
                    tag.AddParameter("SetAsCurrent", true);
                }

                if (!string.IsNullOrEmpty(propertyName))
                {
                    tag.AddParameter("PropertyName", propertyName);
                }
            }

            Editor.AddRuleToConstraint(ruleData, tag);
        }

        public void RemoveRuleDataFromConstraint(IRuleData ruleData, bool setAsCurrentOnRevert)
        {
            // The tag asks for the removed data to become current again if the removal is
            // reverted.
            var tag = setAsCurrentOnRevert ? new OperationTag("SetAsCurrent", true) : null;
            Editor.RemoveRuleFromConstraint(ruleData, tag);
        }

        public IEnumerable<string> GetComparableProperties(bool extended = false)
        {
            if (extended)
            {
                // Extended and non-extended properties come back as two separate sets. Each call
                // returns a new list, so callers may change it.
                return compatibleProperties.Where(x => x.Value.IsExtended).Select(x => x.Key).ToList();
            }

            return compatibleProperties.Where(x => !x.Value.IsExtended).Select(x => x.Key).ToList();
        }

        public object GetPropertyValue(IRuleData data, string propertyName)
        {
            if (!compatibleProperties.ContainsKey(propertyName))
            {
                // An unregistered property gives the "N/A" marker. A registered property with no
                // getter gives null instead.
                return UndefinedValue;
            }

            return compatibleProperties[propertyName]?.GetValueFunc?.Invoke(data);
        }

        public string GetPropertyTitle(string propertyName)
        {
            if (!compatibleProperties.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            return compatibleProperties[propertyName].Title;
        }

        public bool CompareRulesProperty(IRuleData data1, IRuleData data2, string propertyName)
        {
            if (compatibleProperties.ContainsKey(propertyName))
            {
                // If the property is unknown or has no compare function, the values count as
                // equal, so only registered comparisons can report a difference.
                return compatibleProperties[propertyName]?.CompareFunc?.Invoke(data1, data2) ?? true;
            }

            return true;
        }

        public void RegisterCompatibleProperty(string propertyName, string propertyTitle, Func<IRuleData, object> getValueFunc, Func<IRuleData, IRuleData, bool> compareFunc, bool extended = false)
        {
            // Registration keeps the first entry. A later call with the same name is ignored and
            // does not replace it.
            if (!compatibleProperties.ContainsKey(propertyName))
            {
                compatibleProperties.Add(propertyName, new CompatibleProperty(propertyTitle, getValueFunc, compareFunc, extended));
            }
        }

        public void RegisterDisplayProperty(string propertyName, Func<DisplayValue> displayValue)
        {
            if (!propertyToDisplayValueGetter.ContainsKey(propertyName))
            {
                propertyToDisplayValueGetter.Add(propertyName, displayValue);
            }
        }

        /// <summary>
        /// Returns display value by specified property of rule.
        /// </summary>
        /// <param name="propertyName">String value that defines a property key on AppendProperty</param>
        /// <returns></returns>
        public DisplayValue GetDisplayValue(string propertyName)
        {
            if (propertyToDisplayValueGetter.ContainsKey(propertyName))
            {
                return propertyToDisplayValueGetter[propertyName]?.Invoke();
            }

            return null;
        }

        private void RuleTemplateDataPropertiesChangedHandler(IObjectPropertiesChangeMessage message)
        {
            ResetDisplayValues();
        }

        /// <summary>
        /// Called when measurement unit is changed.
        /// </summary>
        public virtual void OnChangeUnitSystem()
        {
        }

        protected void OnDisplayValueReset()
        {
            if (isDisplayValueResetEventSuspended)
            {
                return;
            }

            DisplayValueReset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the string value of rule parameters.
        /// </summary>
        /// <returns></returns>
        public string GetRuleValues()
        {
            // The description is cached until ResetRuleDescription is called. Every display value
            // is lowercased and ends with '|'. For example, two values "10 mil" and "Any" give "10
            // mil|any|". A missing value adds just "|".
            if (ruleDescription == null)
            {
                StringBuilder builder = new StringBuilder();
                // The order follows the order of the dictionary's values. With only adds and no
                // removals, this is in practice the order of registration, so the string is only
                // stable in that case.
                foreach (var function in propertyToDisplayValueGetter.Values)
                {
                    var value = function?.Invoke()?.Value?.ToLower() ?? String.Empty;
                    builder.Append($"{value}|");
                }

                ruleDescription = builder.ToString();
            }

            return ruleDescription;
        }

        /// <summary>
        /// Gets the string value of specified rule property key.
        /// </summary>
        /// <param name="propertyKey">String value that defines a property key on AppendProperty</param>
        /// <returns></returns>
        public string GetRuleValue(string propertyKey)
        {
            if (propertyToDisplayValueGetter.ContainsKey(propertyKey))
            {
                return propertyToDisplayValueGetter[propertyKey]?.Invoke()?.Value?.ToLower() ?? String.Empty;
            }

            return String.Empty;
        }

        public void ResetRuleDescription()
        {
            ruleDescription = null;
        }

        public abstract IRuleData CreateRuleData();
        public abstract IRuleData CreateDefaultRuleData(bool addToConstraint, string propertyName = null);

        /// <summary>
        /// Returns default name for created rule.
        /// </summary>
        public abstract string GetDefaultRuleName();
        public abstract void ApplyRuleTemplate(IRuleData data, IConstraintData template);
        public abstract void ApplyRuleTemplate(IRuleData ruleData, IConstraintData template, string newName);
        public abstract void ResetRuleTemplate(bool keepTemplateData);
        public abstract bool IsTemplateUsed { get; }

        /// <summary>
        /// Removes the rule with the given IRuleData from rule data collection.
        /// </summary>
        /// <param name="ruleData"></param>
        public abstract void RemoveRule(IRuleData ruleData);

        /// <summary>
        /// Resets rule display values.
        /// </summary>
        public abstract void ResetDisplayValues();
        /// <summary>
        /// Returned by GetPropertyValue for property names that have not been registered.
        /// </summary>
        public const string UndefinedValue = "N/A";
        protected bool IsRuleInitialized { get; private set; }
        public abstract string Name { get; }
        public abstract bool IsChanged { get; }
        public abstract string Title { get; }
        public System.Collections.Generic.List<ScopeGroupType> SupportedScopeGroups { get; } = new System.Collections.Generic.List<ScopeGroupType>();
        public abstract RuleClassType RuleClassType { get; }
    }
}
