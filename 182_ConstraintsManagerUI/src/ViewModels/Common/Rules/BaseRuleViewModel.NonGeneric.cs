using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Exceptions;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules
{
    /// <summary>
    /// View model base class for rule ViewModels.
    /// </summary>
    public abstract class BaseRuleViewModel : ViewModelBase, IRuleViewModel, IRowSourceViewModel
    {
        #region private

        /// <summary>
        /// Gets a value indicating whether the rule is visible.
        /// </summary>
        private bool isVisible;
        #endregion

        #region public

        /// <inheritdoc/>
        public abstract uint ObjectUniqueId{ get; }

        /// <inheritdoc/>
        public abstract string Name { get; set; }

        /// <inheritdoc/>
        public abstract string Comment { get; set; }

        /// <inheritdoc/>
        public abstract string ScopeExpressionValue { get; set; }

        /// <inheritdoc/>
        public abstract string ScopeExpression2Value { get; set; }

        /// <inheritdoc/>
        public abstract RuleType RuleType { get; }

        /// <inheritdoc/>
        public abstract string RuleTypeName { get; }

        /// <inheritdoc/>
        public abstract ushort Priority { get; set; }

        /// <inheritdoc/>
        public abstract bool IsBinaryRule { get; }

        /// <inheritdoc/>
        public abstract bool IsAdvancedRule { get; }

        /// <inheritdoc/>
        public abstract bool? IsEnabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether the editing of the rule should be suspended.
        /// </summary>
        public bool IsUpdateSuspended { get; set; }

        /// <summary>
        /// Gets a value indicating whether the view model should response to property change events.
        /// </summary>
        public virtual bool IsEditable => this.IsAdvancedRule;
        #endregion

        #region implement

        /// <summary>
        /// init a new instance of <see cref="BaseRuleViewModel"/> class.
        /// </summary>
        /// <param name="messenger"></param>
        /// <param name="undoManager"></param>
        /// <param name="ruleInfoProvider"></param>
        protected BaseRuleViewModel(IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(messenger, undoManager)
        {
            // Stored for derived rule view models; this class itself never reads it.
            RuleInfoProvider = ruleInfoProvider;
        }

        /// <inheritdoc/>
        public abstract IRuleData? GetSourceObject();

        /// <summary>
        /// Gets the rule info provide.
        /// </summary>
        public IRuleInfoProvider RuleInfoProvider { get; }

        /// <inheritdoc/>
        public virtual void UpdateView()
        {
            // An empty property name tells WPF bindings that every property changed, so bound grid
            // cells re-read all values from the rule data.
            this.OnPropertyChanged(string.Empty);
        }

        /// <inheritdoc/>
        public virtual bool IsInternalProperty(string propertyName)
        {
            // Null or empty names come from the whole-object refresh in UpdateView, not from an
            // edit of a real column. They count as internal so they are not treated as a user
            // change.
            return string.IsNullOrEmpty(propertyName);
        }

        /// <inheritdoc/>
        public virtual bool IsLocalProperty(string propertyName)
        {
            // By default no property is local. Derived view models override this to mark their own
            // properties.
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the rule is visible.
        /// </summary>
        public bool IsVisible
        {
            // Goes through Set so that bindings and filters watching visibility are notified when
            // it is assigned.
            get => this.isVisible; set => this.Set(ref this.isVisible, value);
        }

        /// <inheritdoc/>
        public virtual void RefreshViewForUndo()
        {
            // Undo only needs the view to re-read the restored rule data, so this does a full
            // refresh. Override it when undo must restore state that is not bound to the rule
            // data.
            this.UpdateView();
        }

        #endregion
    }
}
