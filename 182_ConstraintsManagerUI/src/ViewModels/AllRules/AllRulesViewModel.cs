/*
 * Holds one RuleTypeViewModel per rule kind the document contains, keeps the selected kind across
 * rebuilds, and sends the search text down to every list. It refreshes only the affected list
 * after an undo or redo. It also opens the custom scope dialog and, once the dialog is confirmed,
 * writes the changed, added and removed scopes back through the repository.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;
using ConstraintsManager.UI.Views.Shared;

namespace ConstraintsManager.UI.ViewModels.AllRules
{
    /// <summary>
    /// The all-rules tab: one rule list per kind of rule the document holds (ordered by rule group,
    /// then kind), the search passed to each list, and the document's custom scopes (managed in
    /// the custom scopes dialog, imported and exported).
    /// </summary>
    public sealed class AllRulesViewModel : BaseItemsViewModel<RuleTypeViewModel>, IChildViewModel, ILoadedView
    {
        private readonly IConstraintDocument document;
        private readonly IViewModelBaseServices services;
        /// <summary>
        /// The last search text. Each list keeps its own copy, set by the SearchString setter.
        /// </summary>
        private string searchString;
        private ICommand openCustomScopeManagerCommand;
        private ICommand importCustomScopesCommand;
        private ICommand exportCustomScopesCommand;

        public AllRulesViewModel(IConstraintDocument document, IViewModelBaseServices services)
            : base(services.Messenger, services.UndoManager)
        {
            this.document = document;
            this.services = services;
        }

        public DataDomain Domain => DataDomain.AllRules;

        public override string Title => Resources.ViewModel_AllRules_Title;

        public bool IsLoaded { get; private set; }

        public bool IsShowDefaultValues => false;

        public bool IsShowCustomValueSupported => false;

        public string SearchString
        {
            get => searchString;
            set
            {
                // The lists are updated only when Set reports a change, so assigning the same text
                // again does not touch them.
                if (Set(ref searchString, value))
                {
                    foreach (var item in Items)
                    {
                        item.SearchString = value;
                    }
                }
            }
        }

        /// <summary>
        /// The document's named scope expressions.
        /// </summary>
        public IEnumerable<ScopeExpressionViewModel> AvailableCustomScopes =>
            document.ExpressionScopes.Values.Select(scope => new ScopeExpressionViewModel(scope)
            {
                Used = document.UsedExpressionScopes.Contains(scope)
            }).ToList();

        /// <summary>
        /// Without a feature-support provider the tab is treated as editable.
        /// </summary>
        private bool IsReadOnly => services.FeatureSupportInfoProvider?.IsReadOnlyMode() ?? false;

        /// <summary>
        /// Commands are created on the first read and reused afterwards. Opening the dialog and
        /// importing are disabled in read-only mode.
        /// </summary>
        public ICommand OpenCustomScopeManagerCommand => openCustomScopeManagerCommand ??= new SimpleCommand(OpenCustomScopeManager, () => !IsReadOnly);

        public ICommand ImportCustomScopesCommand => importCustomScopesCommand ??= new SimpleCommand(
            () =>
            {
                services.Repository.CustomExpressions.ImportExpressions(document);
                // Imported scopes can change what the rules show, so every list is redrawn.
                UpdateView();
            },
            () => !IsReadOnly);

        public ICommand ExportCustomScopesCommand => exportCustomScopesCommand ??= new SimpleCommand(
            () => services.Repository.CustomExpressions.ExportExpressions(document));

        /// <summary>
        /// Builds the rule lists the first time the tab is shown.
        /// </summary>
        public void LoadData()
        {
            // Only the first call builds the lists; later calls do nothing until Refresh rebuilds
            // them.
            if (IsLoaded)
            {
                return;
            }

            Initialize();
            PopulateItems();
            CurrentItem = Items.FirstOrDefault();
            IsLoaded = true;
        }

        public void Refresh()
        {
            // Rebuilds all lists from the document. PopulateItems keeps the selected rule kind
            // when it still exists.
            PopulateItems();
        }

        public void Update()
        {
            CurrentItem?.UpdateViews();
        }

        public void UpdateView()
        {
            foreach (var item in Items)
            {
                item.UpdateViews();
            }
        }

        public void UpdateConstraintSetsIfNeeded()
        {
        }

        public void UpdateProperties()
        {
        }

        /// <summary>
        /// Refreshes the rule lists after an undo or redo (the one of the edited kind takes its rules again).
        /// </summary>
        public void RefreshAfterUndo(Contracts.Undo.Context.IModificationContext context)
        {
            // The cases are tested from top to bottom, so a context that matches an earlier
            // pattern is handled there. A multi-rule context refreshes only the current list, a
            // single-rule one refreshes the list of its kind, and anything else redraws every
            // list.
            switch (context)
            {
                case Contracts.Undo.Context.CustomRuleModificationContext customRuleContext:
                    Items.FirstOrDefault(item => item.RuleType == customRuleContext.RuleType)?.UpdateItems();
                    break;
                case Contracts.Undo.Context.MultiUnscopedRuleModificationContext multiContext:
                    CurrentItem?.RefreshViewForUndo(multiContext.RuleIds, false);
                    break;
                case Contracts.Undo.Context.RuleModificationContext ruleContext:
                    Items.FirstOrDefault(item => item.RuleType == ruleContext.RuleType)?.RefreshViewForUndo(new[] { ruleContext.RuleId }, false);
                    break;
                default:
                    UpdateView();
                    break;
            }
        }

        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            // The message always carries LoadedViewType.All, whatever value is passed in.
            Messenger?.Send(new LoadedViewMessage(this, LoadedViewType.All));
        }

        public double? GetSplitterPosition() => services.VisualStateService?.SplitterPosition;

        /// <summary>
        /// One list per rule kind of the document, in rule group order; the current list is kept.
        /// </summary>
        private void PopulateItems()
        {
            // Remembered before Items is cleared, so the same kind can be selected again after the
            // rebuild.
            var currentRuleType = CurrentItem?.RuleType;
            Items.Clear();
            // Sorted by the group the repository gives each kind, then by kind. Example: kinds B
            // and A in group 1 and kind C in group 0 come out as C, A, B.
            foreach (var rules in document.RulesByTypesMap
                         .Select(pair => (group: services.Repository.Rules.GetRuleGroupByType(pair.Key), type: pair.Key, rules: pair.Value))
                         .OrderBy(entry => entry.group)
                         .ThenBy(entry => entry.type))
            {
                Items.Add(new RuleTypeViewModel(document, rules.group, rules.type, rules.rules, services));
            }

            // Falls back to the first list when the kind is gone, and to null when the document
            // has no rules.
            CurrentItem = Items.FirstOrDefault(item => item.RuleType == currentRuleType) ?? Items.FirstOrDefault();
        }

        private void OpenCustomScopeManager()
        {
            var viewModel = new EditCustomScopeViewModel(AvailableCustomScopes, services);
            // Leaving the dialog any way other than confirming it discards all of its edits.
            if (new EditCustomScopeDialog(viewModel).ShowDialog() != true)
            {
                return;
            }

            var added = viewModel.GetNewScopeExpressions().ToArray();
            // Union skips a scope that is both changed and new, so ApplyChanges runs at most once
            // per scope before the data is added.
            foreach (var scope in viewModel.GetChangedScopeExpressions().Union(added))
            {
                scope.ApplyChanges();
            }

            // New scopes are added before removed ones are taken out, and the lists are redrawn
            // after both.
            services.Repository.CustomExpressions.AddExpressionScopes(document, added.Select(item => item.Data).ToArray());
            services.Repository.CustomExpressions.RemoveExpressionScopes(document, viewModel.GetRemovedScopeExpressions().Select(item => item.Data).ToArray());
            UpdateView();
        }
    }
}
