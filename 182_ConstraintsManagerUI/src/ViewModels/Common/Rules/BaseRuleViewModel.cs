/*
 * Rule view models that show a rule data object's name, priority, enabled state, comment and scope
 * expressions to the UI, plus a small base that holds a title and the undo manager. The generic
 * view model's property setters write through the repository while an undo transaction opened from
 * the undo manager is active, and they raise property-change notifications. Scope expressions are
 * validated through the repository. The last checked text of each expression is cached, so
 * validation and the HasValidationError notification only happen when the displayed text changes.
 * If the user types an invalid expression, it is kept only when the user confirms a prompt.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using Infrastructure.Messaging.Interfaces;
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Common.Rules
{
    /// <summary>
    /// Holds a title and the undo manager for derived item view models, and has no rule data of its
    /// own.
    /// </summary>
    internal class BaseRuleItemViewModel : ViewModelBase
    {
        protected IUndoManager UndoManager { get; }

        public BaseRuleItemViewModel(string title, IUndoManager undoManager)
        {
            this.Title = title;
            this.UndoManager = undoManager;
        }

        public string Title { get; internal set; }

        /// <summary>
        /// Runs the setter if one is given, then raises PropertyChanged under the calling member's
        /// name; the notification is raised even when setter is null.
        /// </summary>
        protected void SetValue(System.Action setter, [CallerMemberName] string propertyName = null)
        {
            setter?.Invoke();
            OnPropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// T fixes the concrete rule data type, so the SetValue helpers can pass RuleData to typed
    /// setters without casts.
    /// </summary>
    public class BaseRuleViewModel<T> : BaseRuleViewModel, ISupportValidationViewModel where T : IRuleData
    {
        public BaseRuleViewModel(T ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
             : base(messenger, undoManager, ruleInfoProvider)
        {
            this.RuleData = ruleData;
            this.Repository = repository;
            // Localized once at construction; the property has no setter and is never recomputed.
            this.RuleTypeName = LocalizationHelper.GetLocalizedString(ruleData.RuleType);

            //Initialize the backing fields so that the first read will not trigger the change detection
            if (ruleData.IsAdvanced)
            {
                // Seeds the caches with the raw stored values. A getter re-validates on its first
                // read only if the string it displays (the named scope's Name when present)
                // differs from this seed.
                checkedScopeExpression1 = ruleData.ScopeExpressionValue;
                checkedScopeExpression2 = ruleData.ScopeExpression2Value;
                // Validation prefers the expression text of a named scope over the raw value. For
                // non-binary rules, scopeExpression2Valid keeps its default of true here.
                scopeExpression1Valid = ValidateScopeExpression(ruleData.ExpressionScopeData?.Expression ?? ruleData.ScopeExpressionValue);

                if (ruleData.IsBinaryRule)
                    scopeExpression2Valid = ValidateScopeExpression(ruleData.ExpressionScopeData2?.Expression ?? ruleData.ScopeExpression2Value);
            }
        }

        public T RuleData { get; }

        protected IRepository Repository { get; }

        #region IRuleViewModel patterns

        public override uint ObjectUniqueId => this.RuleData.InstanceUniqueId;

        public override string Name
        {
            get => this.RuleData.Name;
            // The new name is formatted into the undo description, and the rename runs while that
            // transaction is open.
            set => ExecuteInTransaction(value, Resources.UndoCmdDesc_All_RuleName,
                () => this.Repository.Rules.SetRuleName(RuleData, value));
        }

        public override RuleType RuleType => this.RuleData.RuleType;

        public override string RuleTypeName { get; }

        public override ushort Priority
        {
            get => this.RuleData.Priority;
            set
            {
                // Both the repository write and the PropertyChanged for Priority happen inside the
                // open transaction.
                ExecuteInTransaction(value, Resources.UndoCmdDesc_All_RulePriority, () =>
                {
                    this.Repository.Rules.SetRulePriority(RuleData, value);
                    this.OnPropertyChanged(nameof(Priority));
                });
            }
        }

        public override bool IsBinaryRule => this.RuleData.IsBinaryRule;

        public override bool IsAdvancedRule => this.RuleData.IsAdvanced;

        public override bool? IsEnabled
        {
            get => this.RuleData.IsEnabled;
            set
            {
                // Returning early on an unchanged value means no transaction is started. A null
                // value compares equal only to a null current state.
                if (this.RuleData.IsEnabled == value)
                    return;

                // Builds the context by hand because the description template is chosen from the
                // new value (enable only for true, disable for false or null) and is filled with
                // the rule type name and rule name.
                ModificationContext context = RuleModificationContext.Create((
                    value == true) ? string.Format(Resources.UndoCmdDesc_EnableRule, this.RuleTypeName, this.Name) :
                    string.Format(Resources.UndoCmdDesc_DisableRule, this.RuleTypeName, this.Name),
                    this.RuleInfoProvider?.GetRuleInfo(),
                    this.RuleType, this.RuleData.AutoId);

                using IUndoTransactionScope? transaction = this.UndoManager.StartTransaction(context);

                // SetValue writes the value and raises PropertyChanged for IsEnabled; the
                // transaction is disposed when the setter returns.
                SetValue(value, SetEnableRule);
            }
        }

        private void SetEnableRule(T data, bool? value)
        {
            // A null value is stored as disabled, since only true maps to enabled.
            this.Repository.Rules.SetEnableRule(data, value == true);
        }

        public override string? Comment
        {
            get => this.RuleData.Comment;
            set => ExecuteInTransaction(value, Resources.UndoCmdDesc_RuleComment, () => this.Repository.Rules.SetRuleComment(this.RuleData, value));
        }

        private bool ValidateScopeExpression(string? expression)
        {
            if (this.Repository == null) //protect dummy object
                return true;

            return this.Repository.Rules.ValidateScopeExpression(expression);
        }

        /// <returns>(isValid, hasSet)</returns>
        private (bool isValid, bool hasSet) CheckScopeExpressionWithPrompt(string? expression)
        {
            // A valid expression is accepted without asking. Otherwise hasSet is the user's answer
            // to the No/Yes prompt and isValid stays false, so a confirmed invalid expression is
            // stored but flagged.
            if (ValidateScopeExpression(expression))
                return (true, true);

            return (false, Melnotro.Controls.Wpf.MessageBox.ConfirmNoYes(Resources.ScopeInvalidMessageText, Resources.ScopeInvalidMessageTitle));
        }

        private bool scopeExpression1Valid = true;

        private bool scopeExpression2Valid = true;

        /// <summary>
        /// Non-advanced rules never report an error, whatever the cached flags hold.
        /// </summary>
        public virtual bool HasValidationError => IsAdvancedRule && (!scopeExpression1Valid || !scopeExpression2Valid);

        private string checkedScopeExpression1;
        public override string? ScopeExpressionValue
        {
            get
            {
                // The displayed text is the named scope's Name when one is attached, else the raw
                // expression. The ordinal comparison against the last checked text lets repeated
                // reads skip validation.
                string scopeExpression = RuleData.ExpressionScopeData?.Name ?? RuleData.ScopeExpressionValue;
                if (string.Equals(checkedScopeExpression1, scopeExpression, System.StringComparison.Ordinal))
                    return scopeExpression;

                // On a change, the cache is updated first, then the flag is recomputed and
                // HasValidationError is announced so bound views read it again.
                checkedScopeExpression1 = scopeExpression;
                scopeExpression1Valid = ValidateScopeExpression(RuleData.ExpressionScopeData?.Expression ?? scopeExpression);
                this.OnPropertyChanged(nameof(HasValidationError));
                return scopeExpression;
            }
            set
            {
                // Validates the raw typed value, not a named scope's expression.
                var result = CheckScopeExpressionWithPrompt(value);
                // Declining the prompt leaves the rule and both flags untouched.
                if (!result.hasSet)
                    return;

                this.scopeExpression1Valid = result.isValid;
                this.OnPropertyChanged(nameof(HasValidationError));

                ExecuteInTransaction(value, Resources.UndoCmdDesc_RuleScopeExpression, () =>
                {
                    Repository.Rules.SetRuleScopeExpressionValue(RuleData, value);
                    // If the stored text now differs from checkedScopeExpression1, the next read
                    // re-validates it and may overwrite the flag set above.
                    this.OnPropertyChanged(nameof(ScopeExpressionValue));
                });
            }
        }

        private string checkedScopeExpression2;
        public override string? ScopeExpression2Value
        {
            get
            {
                string scopeExpression = RuleData.ExpressionScopeData2?.Name ?? RuleData.ScopeExpression2Value;
                if (string.Equals(checkedScopeExpression2, scopeExpression, System.StringComparison.Ordinal))
                    return scopeExpression;

                checkedScopeExpression2 = scopeExpression;
                scopeExpression2Valid = ValidateScopeExpression(RuleData.ExpressionScopeData2?.Expression ?? scopeExpression);
                this.OnPropertyChanged(nameof(HasValidationError));
                return scopeExpression;
            }
            set
            {
                // Mirrors the first expression's setter, using the second expression's repository
                // call and undo description.
                var result = CheckScopeExpressionWithPrompt(value);
                if (!result.hasSet)
                    return;

                this.scopeExpression2Valid = result.isValid;
                this.OnPropertyChanged(nameof(HasValidationError));
                ExecuteInTransaction(value, Resources.UndoCmdDesc_RuleScope2Expression, () =>
                {
                    Repository.Rules.SetRuleScopeExpression2Value(RuleData, value);
                    this.OnPropertyChanged(nameof(ScopeExpression2Value));
                });
            }
        }

        public override IRuleData GetSourceObject()
        {
            return RuleData;
        }

        #endregion

        #region Patterns

        /// <summary>
        /// The property name comes from CallerMemberName, so a call from a property setter notifies
        /// that property.
        /// </summary>
        protected void SetValue<TValue>(TValue value, System.Action<T, TValue> setter, [CallerMemberName] string propertyName = null)
        {
            setter.Invoke(this.RuleData, value);
            OnPropertyChanged(propertyName);
        }

        protected void SetValueInTransaction<TValue>(TValue value, System.Action<T, TValue> setter, string descriptionTemplate, [CallerMemberName] string propertyName = null)
        {
            // descriptionTemplate receives value as its {0} argument. For example, a template
            // containing {0} with value 5 yields that text with 5 in its place.
            ModificationContext context = RuleModificationContext.Create(
                string.Format(descriptionTemplate, value),
                this.RuleInfoProvider?.GetRuleInfo(),
                this.RuleType, this.RuleData.AutoId);

            using IUndoTransactionScope? transaction = this.UndoManager.StartTransaction(context);

            SetValue(value, setter, propertyName);
        }

        protected void SetValueInTransactionNoFormat<TValue>(TValue value, System.Action<T, TValue> setter, string description, [CallerMemberName] string propertyName = null)
        {
            // Use this when the description is already final text, so any braces in it are not
            // treated as format items.
            ModificationContext context = RuleModificationContext.Create(
                description,
                this.RuleInfoProvider?.GetRuleInfo(),
                this.RuleType, this.RuleData.AutoId);

            using IUndoTransactionScope? transaction = this.UndoManager.StartTransaction(context);

            SetValue(value, setter, propertyName);
        }

        protected void ExecuteInTransaction<TValue>(TValue value, string descriptionTemplate, System.Action action, [CallerMemberName] string propertyName = null)
        {
            // The context comes from the overridable CreateModificationContext, so derived classes
            // can change what setters based on ExecuteInTransaction record; the SetValue
            // transaction helpers build their contexts directly.
            ModificationContext context = CreateModificationContext(string.Format(descriptionTemplate, value));

            using IUndoTransactionScope? transaction = this.UndoManager.StartTransaction(context);

            // The action runs while the transaction is open. The scope is disposed as the method
            // returns, including when the action throws.
            action.Invoke();
        }

        protected virtual ModificationContext CreateModificationContext(string desc)
        {
            // Rule info is optional and becomes null when there is no provider; rule type and
            // AutoId identify the rule.
            ModificationContext context = RuleModificationContext.Create(
                desc,
                this.RuleInfoProvider?.GetRuleInfo(),
                this.RuleType, this.RuleData.AutoId);

            return context;
        }

        #endregion
    }
}
