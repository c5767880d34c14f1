/*
 * Backs an editor for a list of named scope expressions that the user adds, removes and edits
 * before committing. New entries go to a pending-add list and removed pre-existing ones go to a
 * pending-remove list, while edits are detected through each item's dirty flag. After editing, the
 * caller reads these three sets through the Get methods. Every property change re-raises
 * CanCommitChanged and CanSelectItem so bound controls refresh. Item handlers are hooked in the
 * constructor and released by UnsubscribeOnEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Advanced
{
    public sealed class EditCustomScopeViewModel : BaseItemsViewModel<AdvancedScopeExpressionModel>
    {
        #region Member

        private const string defaultName = "Custom Scope";

        private readonly IEditingService editingService;
        private readonly IDialogsProvider provider;
        private bool isSelectionMode;
        private bool isSearchVisible;
        private string searchString;
        private ICommand addExpressionCommand;
        private ICommand removeExpressionCommand;
        private ICommand openQueryHelperCommand;
        private ICommand openQueryBuilderCommand;
        private ICommand showSearchStringCommand;

        /// <summary>
        /// Holds entries created in this session, which are reported only as additions.
        /// </summary>
        private readonly List<AdvancedScopeExpressionModel> scopesToAdd = new();
        /// <summary>
        /// Holds pre-existing entries that were removed; a new entry that is removed again never
        /// lands here.
        /// </summary>
        private readonly List<AdvancedScopeExpressionModel> scopesToRemove = new();

        #endregion Member

        #region Constructor 

        public EditCustomScopeViewModel(IEnumerable<AdvancedScopeExpressionModel> models, IDialogsProvider provider, IEditingService editingService, IMessenger messenger, bool isSelectionMode = false) : base(messenger)
        {
            this.editingService = editingService;
            IsSelectionMode = isSelectionMode;
            // Items are filled before SubscribeOnEvents so that the handler is hooked on each
            // initial model.
            this.Items.AddRange(models);
            this.provider = provider;
            SubscribeOnEvents();
        }
        #endregion Constructor

        #region Properties 
        /// <summary>
        /// Need for selecting item from an external window (outside the constraint manager)
        /// </summary>
        public bool IsSelectionMode
        {
            get => isSelectionMode;
            set => this.Set(ref isSelectionMode, value);
        }

        public bool CanSelectItem => CurrentItem != null;
        #region Search

        public event EventHandler<EventArgs> SearchStringChanged;

        public bool IsSearchVisible
        {
            get => isSearchVisible;
            set => this.Set(ref isSearchVisible, value);
        }

        public string SearchString
        {
            get => searchString;
            set => SetAndRun(ref searchString, value, OnSearchStringChanged);
        }

        private void OnSearchStringChanged()
        {
            SearchStringChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
        #endregion

        #region Methods 

        #region Public

        #region Event Handlers 

        /// <summary>
        /// Hooks only the items present at the time of the call.
        /// </summary>
        public void SubscribeOnEvents()
        {
            foreach (var model in this.Items)
            {
                model.PropertyChanged += OnModelPropertyChanged;
            }
        }

        public void UnsubscribeOnEvents()
        {
            foreach (var model in this.Items)
            {
                model.PropertyChanged -= OnModelPropertyChanged;
            }
        }

        /// <summary>
        /// A change inside any model, such as its dirty flag, can change whether committing or
        /// selecting is possible, so both are re-announced.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(nameof(CanCommitChanged));
            base.OnPropertyChanged(nameof(CanSelectItem));
        }

        /// <summary>
        /// Re-announces both derived flags after every property change, since they depend on
        /// CurrentItem, Items and HasErrors.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            base.OnPropertyChanged(nameof(CanCommitChanged));
            base.OnPropertyChanged(nameof(CanSelectItem));
        }

        #endregion Event Handlers

        /// <summary>
        /// Unlike the command path, this overload also makes the new item current.
        /// </summary>
        public void AddExpression(AdvancedScopeExpressionModel newItem)
        {
            Items.Add(newItem);
            scopesToAdd.Add(newItem);
            this.CurrentItem = newItem;
            OnPropertyChanged(nameof(CanCommitChanged));
        }
        #endregion Public

        #region Commands

        #region Add

        public ICommand AddExpressionCommand => addExpressionCommand ??= new SimpleCommand(AddExpression, CanAddExpression);

        private void AddExpression()
        {
            // Each new entry gets a name that no item uses yet and is flagged as a named
            // expression.
            var model = new AdvancedScopeExpressionModel(new ExpressionScopeData(GetUniqueConstraintName(), "All", true, false, false) { IsNamedExpression = true }, editingService);
            Items.Add(model);
            scopesToAdd.Add(model);
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        /// <summary>
        /// Counts up from 1 until no item name matches case-insensitively. With "custom scope_1"
        /// and "Custom Scope_2" present, it returns "Custom Scope_3".
        /// </summary>
        private string GetUniqueConstraintName()
        {
            int number = 1;
            var newName = $"{defaultName}_{number}";
            while (Items.Any(x => string.Equals(x.Name, newName, StringComparison.InvariantCultureIgnoreCase)))
            {
                number++;
                newName = $"{defaultName}_{number}";
            }
            return newName;
        }

        private bool CanAddExpression() => true;
        #endregion

        #region Remove

        public ICommand RemoveExpressionCommand => removeExpressionCommand ??= new SimpleCommand(RemoveExpression, CanRemoveExpression);
        private void RemoveExpression()
        {
            if (CurrentItem != null)
            {
                // An entry added in this session is only dropped from the pending adds and is not
                // recorded as removed, so adding and then removing it leaves nothing pending.
                var isNew = scopesToAdd.Contains(CurrentItem);
                if (isNew)
                {
                    scopesToAdd.Remove(CurrentItem);
                }

                // The item is captured before it leaves Items so that this same instance goes into
                // scopesToRemove.
                var model = CurrentItem; 
                Items.Remove(CurrentItem);
                if (!isNew)
                {
                    scopesToRemove.Add(model);
                }
                OnPropertyChanged(nameof(CanCommitChanged));
            }
        }

        private bool CanRemoveExpression()
        {
            // Default entries cannot be removed.
            return CurrentItem is not null && !CurrentItem.IsDefault;
        }

        #endregion

        #region OpenQueryHelper

        public ICommand OpenQueryHelperCommand => openQueryHelperCommand ??= new SimpleCommand(OpenQueryHelper);
        private void OpenQueryHelper()
        {
            if (CurrentItem == null)
            {
                return;
            }
            // The helper is seeded with the current expression. Its result is applied only when
            // the dialog returns true, and a null provider counts as false.
            var expression = CurrentItem.Expression;
            if (provider?.OpenExpressionHelper(CurrentItem.Expression, out expression) ?? false)
            {
                CurrentItem.Expression = expression;
            }
        }

        #endregion

        #region OpenQueryBuilder

        public ICommand OpenQueryBuilderCommand => openQueryBuilderCommand ??= new SimpleCommand(OpenQueryBuilder);
        private void OpenQueryBuilder()
        {
            var expression = string.Empty;
            // The builder starts from an empty expression, and its result replaces the current one
            // only when it reports success.
            if (CurrentItem != null && (provider?.OpenExpressionBuilder(out expression) ?? false))
            {
                CurrentItem.Expression = expression;
            }
        }

        #endregion

        #region Search

        public ICommand ShowSearchStringCommand => showSearchStringCommand ??= new SimpleCommand(OnShowSearchCommand);

        private void OnShowSearchCommand()
        {
            // While search text is present the toggle does nothing, so the visibility stays as it
            // is.
            if (string.IsNullOrEmpty(SearchString))
            {
                //Show if it is empty
                IsSearchVisible = !IsSearchVisible;
            }
        }
        #endregion
        #endregion Commands
        /// <summary>
        /// True when any item is dirty or any add or remove is pending, and only while HasErrors is
        /// false.
        /// </summary>
        public bool CanCommitChanged => (Items.Any(x => x.IsDirty) || scopesToAdd.Any() || scopesToRemove.Any()) && !HasErrors;

        public IEnumerable<AdvancedScopeExpressionModel> GetNewScopeExpressions()
        {
            // Returns the live list, not a copy.
            return this.scopesToAdd;
        }

        public IEnumerable<AdvancedScopeExpressionModel> GetRemovedScopeExpressions()
        {
            return this.scopesToRemove;
        }

        public IEnumerable<AdvancedScopeExpressionModel> GetChangedScopeExpressions()
        {
            // Entries in the add list are left out so that a new entry that was also edited is
            // reported once, as an addition.
            return this.Items.Where(x => x.IsDirty && !this.scopesToRemove.Contains(x) && !this.scopesToAdd.Contains(x));
        }

        #endregion Methods
    }
}
