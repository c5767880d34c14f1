using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;

namespace ConstraintsManager.UI.ViewModels.Common.ScopeExpressions
{
    /// <summary>
    /// The library of named scope expressions of a document as the custom scopes dialog edits it:
    /// which were added, removed or changed since it opened, so the caller commits only the
    /// differences. In selection mode the dialog picks one of them for a rule.
    /// </summary>
    public sealed class EditCustomScopeViewModel : BaseItemsViewModel<ScopeExpressionViewModel>
    {
        private const string DefaultName = "Custom Scope";

        private readonly IViewModelBaseServices services;
        private readonly List<ScopeExpressionViewModel> scopesToAdd = new List<ScopeExpressionViewModel>();
        private readonly List<ScopeExpressionViewModel> scopesToRemove = new List<ScopeExpressionViewModel>();
        private bool isSelectionMode;
        private bool isSearchVisible;
        private string searchString;
        private ICommand addExpressionCommand;
        private ICommand removeExpressionCommand;
        private ICommand openQueryHelperCommand;
        private ICommand openQueryBuilderCommand;
        private ICommand showSearchStringCommand;

        public EditCustomScopeViewModel(IEnumerable<ScopeExpressionViewModel> models, IViewModelBaseServices services, bool isSelectionMode = false)
            : base(services.Messenger, services.UndoManager)
        {
            this.services = services;
            IsSelectionMode = isSelectionMode;
            Items.AddRange(models);
            SubscribeOnEvents();
        }

        public event EventHandler<EventArgs> SearchStringChanged;

        /// <summary>
        /// The dialog picks an item for a rule instead of editing the library.
        /// </summary>
        public bool IsSelectionMode
        {
            get => isSelectionMode;
            set => Set(ref isSelectionMode, value);
        }

        public bool CanSelectItem => CurrentItem != null;

        public bool IsSearchVisible
        {
            get => isSearchVisible;
            set => Set(ref isSearchVisible, value);
        }

        public string SearchString
        {
            get => searchString;
            set => SetAndRun(ref searchString, value, () => SearchStringChanged?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Commit needs at least one pending change and no validation errors.
        /// </summary>
        public bool CanCommitChanged => (Items.Any(x => x.IsChanged) || scopesToAdd.Any() || scopesToRemove.Any()) && !HasErrors;

        public ICommand AddExpressionCommand => addExpressionCommand ??= new SimpleCommand(AddExpression);

        public ICommand RemoveExpressionCommand => removeExpressionCommand ??= new SimpleCommand(RemoveExpression, CanRemoveExpression);

        public ICommand OpenQueryHelperCommand => openQueryHelperCommand ??= new SimpleCommand(OpenQueryHelper);

        public ICommand OpenQueryBuilderCommand => openQueryBuilderCommand ??= new SimpleCommand(OpenQueryBuilder);

        public ICommand ShowSearchStringCommand => showSearchStringCommand ??= new SimpleCommand(() =>
        {
            // Toggles only while the search text is empty, so a search box with text stays open.
            if (string.IsNullOrEmpty(SearchString))
            {
                IsSearchVisible = !IsSearchVisible;
            }
        });

        public void SubscribeOnEvents()
        {
            foreach (var model in Items)
            {
                model.PropertyChanged += OnModelPropertyChanged;
            }
        }

        public void UnsubscribeOnEvents()
        {
            foreach (var model in Items)
            {
                model.PropertyChanged -= OnModelPropertyChanged;
            }
        }

        /// <summary>
        /// Adds an item already built and makes it current.
        /// </summary>
        public void AddExpression(ScopeExpressionViewModel newItem)
        {
            Items.Add(newItem);
            scopesToAdd.Add(newItem);
            CurrentItem = newItem;
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        public IEnumerable<ScopeExpressionViewModel> GetNewScopeExpressions() => scopesToAdd;

        public IEnumerable<ScopeExpressionViewModel> GetRemovedScopeExpressions() => scopesToRemove;

        /// <summary>
        /// New and removed items are reported only through their own lists, not as edits.
        /// </summary>
        public IEnumerable<ScopeExpressionViewModel> GetChangedScopeExpressions() =>
            Items.Where(x => x.IsChanged && !scopesToRemove.Contains(x) && !scopesToAdd.Contains(x));

        protected override void OnCurrentItemChanged()
        {
            base.OnCurrentItemChanged();
            OnPropertyChanged(nameof(CanSelectItem));
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(CanCommitChanged));
            OnPropertyChanged(nameof(CanSelectItem));
        }

        /// <summary>
        /// A new expression is named with the first free number ("Custom Scope_1", "_2" ...,
        /// compared without case) and covers everything ("All").
        /// </summary>
        private void AddExpression()
        {
            var number = 1;
            while (Items.Any(x => string.Equals(x.Name, $"{DefaultName}_{number}", StringComparison.InvariantCultureIgnoreCase)))
            {
                number++;
            }

            var model = new ScopeExpressionViewModel(services.Repository.CustomExpressions.CreateExpressionScopeData($"{DefaultName}_{number}", "All"));
            model.PropertyChanged += OnModelPropertyChanged;
            Items.Add(model);
            scopesToAdd.Add(model);
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        private bool CanRemoveExpression() => CurrentItem is { IsDefault: false };

        private void RemoveExpression()
        {
            var model = CurrentItem;
            if (model == null)
            {
                return;
            }

            // An item never committed is just dropped.
            if (!scopesToAdd.Remove(model))
            {
                scopesToRemove.Add(model);
            }

            Items.Remove(model);
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        private void OpenQueryHelper()
        {
            if (CurrentItem != null && (services.DialogsProvider?.OpenExpressionHelper(CurrentItem.Expression, out var expression) ?? false))
            {
                CurrentItem.Expression = expression;
            }
        }

        private void OpenQueryBuilder()
        {
            if (CurrentItem != null && (services.DialogsProvider?.OpenExpressionBuilder(out var expression) ?? false))
            {
                CurrentItem.Expression = expression;
            }
        }
    }
}
