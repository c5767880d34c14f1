/*
 * Edits one of a rule's two object-matching queries, picked by the key passed in:
 * ScopeExpressionKey selects the first query and ScopeExpression2Key the second. With any other
 * key, the name and text read as null, the query counts as valid, and the setters write nothing to
 * the rule. A query is either plain text on the rule or a link to a named expression in the
 * document's scope library. ScopeExpression holds the link and ScopeExpressionValue the text, and
 * each setter writes through the repository inside an undo transaction. The commands open the
 * library, helper and builder dialogs, cross-probe the query, clear or detach the link, or export
 * the text as a new library entry, after which the bound properties are announced again.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.CrossProbe;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.ObjectsSelect;
using ConstraintsManager.UI.ViewModels.Shared;
using ConstraintsManager.UI.Views.Shared;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ConstraintsManager.UI.ViewModels.Common.ScopeExpressions
{
    public class RuleScopeExpressionViewModel : ViewModelBase, IRuleScopeExpressionViewModel
    {
        /// <summary>
        /// Key that binds an instance to the rule's first query; every branch below compares
        /// scopeExpressionKey with this key or ScopeExpression2Key using ordinal string equality.
        /// </summary>
        public static string ScopeExpressionKey { get; } = "Expression";

        public static string ScopeExpression2Key { get; } = "Expression2";

        private readonly string scopeExpressionKey;

        private readonly IRuleData ruleData;

        private readonly IConstraintDocument document;

        /// <summary>
        /// Backing field that InitScopeExpressions writes directly, so loading an existing link
        /// opens no undo transaction and makes no repository write.
        /// </summary>
        private ScopeExpressionViewModel scopeExpression;

        private readonly IViewModelBaseServices services;
        /// <summary>
        /// Each command field stays null until its property is first read, and is then reused.
        /// </summary>
        private ICommand detachScopeCommand;

        private ICommand importFromLibraryCommand;

        private ICommand openQueryHelperCommand;

        private ICommand openQueryBuilderCommand;

        private ICommand crossProbeCommand;

        private ICommand clearScopeCommand;

        private ICommand exportToLibraryCommand;

        /// <summary>
        /// Starts false and is set by the RefreshErrors call in the constructor.
        /// </summary>
        private bool expressionValid;

        private IRuleInfoProvider RuleInfoProvider { get; }
        /// <summary>
        /// Loads any existing link before computing ExpressionValid, so the view starts with the
        /// rule's current state and nothing is written back to the rule.
        /// </summary>
        public RuleScopeExpressionViewModel(string scopeExpressionKey, IRuleData ruleData, IViewModelBaseServices services, IConstraintDocument document, 
            IRuleInfoProvider ruleInfoProvider) : base(services.Messenger, services.UndoManager)
        {
            this.scopeExpressionKey = scopeExpressionKey;
            this.ruleData = ruleData;
            this.document = document;
            this.services = services;

            RuleInfoProvider = ruleInfoProvider;
            
            InitScopeExpressions();

            RefreshErrors();
        }

        public bool ExpressionValid
        {
            get { return expressionValid; }
            set
            {
                // Skips the notification when the value is unchanged, so repeated RefreshErrors
                // calls raise nothing.
                if (value == expressionValid)
                    return;

                expressionValid = value;
                OnPropertyChanged(nameof(ExpressionValid));
            }
        }

        public void RefreshErrors()
        {
            ExpressionValid = ValidateScopeExpression();
        }

        /// <summary>
        /// Validates the linked expression's text when the rule has a link for this key, and the
        /// rule's plain text otherwise. For the first key with ExpressionScopeData null,
        /// ruleData.ScopeExpressionValue is checked. Any unknown key counts as valid.
        /// </summary>
        private bool ValidateScopeExpression()
        {
            if (scopeExpressionKey == ScopeExpressionKey)
                return Repository.Rules.ValidateScopeExpression(ruleData.ExpressionScopeData?.Expression ?? ruleData.ScopeExpressionValue);

            if (scopeExpressionKey == ScopeExpression2Key)
                return Repository.Rules.ValidateScopeExpression(ruleData.ExpressionScopeData2?.Expression ?? ruleData.ScopeExpression2Value);

            return true;
        }

        public IRepository Repository => services.Repository;

        private IAdvancedDomainRepository AdvancedRepository => Repository.AdvancedDomain;

        private IDialogsProvider DialogsProvider => services.DialogsProvider;

        /// <summary>
        /// Null when the source board is not an IPCB_Board, because of the as cast.
        /// </summary>
        public IPCB_Board PcbBoard => Repository.DataProvider.GetSourceBoard() as IPCB_Board;

        /// <summary>
        /// Read again on every call, so each command's CanExecute follows the current mode.
        /// </summary>
        public bool IsReadOnly => services.FeatureSupportInfoProvider.IsReadOnlyMode();        

        public ScopeExpressionViewModel ScopeExpression
        {
            get => scopeExpression;
            set
            {
                // The link is written to the rule only when Set reports a change. A null value
                // passes null data, removing the link through the same repository call. The undo
                // text formats the value through ToString, which gives its Name.
                if (Set(ref scopeExpression, value, nameof(ScopeExpression)))
                {
                    if (scopeExpressionKey == ScopeExpressionKey)
                        using (UndoManager.StartTransaction(RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_RuleScopeExpression, value), RuleInfoProvider?.GetRuleInfo(),
                            ruleData.RuleType, ruleData.AutoId)))
                            AdvancedRepository.SetRuleExpressionScopeData(ruleData, value?.Data, document);

                    if (scopeExpressionKey == ScopeExpression2Key)
                        using (UndoManager.StartTransaction(RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_RuleScope2Expression, value), RuleInfoProvider?.GetRuleInfo(),
                            ruleData.RuleType, ruleData.AutoId)))
                            AdvancedRepository.SetRuleExpressionScopeData2(ruleData, value?.Data, document);

                    // The name, text and HasLinkedScopeExpression depend on the link, so they are
                    // announced along with it.
                    UpdateScopeExpressionProperties();
                }
            }
        }

        /// <summary>
        /// Returns the linked expression's name, or the localized default label for the key when
        /// there is no link.
        /// </summary>
        public string ScopeExpressionName
        {
            get
            {
                if (ScopeExpression != null)
                    return ScopeExpression.Name;

                if (scopeExpressionKey == ScopeExpressionKey)
                    return Resources.ViewModel_Rule_ObjectMatch;

                if (scopeExpressionKey == ScopeExpression2Key)
                    return Resources.ViewModel_Rule_ObjectMatch2;

                return null;
            }
        }

        public string ScopeExpressionValue
        {
            // Linked text wins over the rule's plain text. With a link whose Expression is
            // "InNet('GND')", that text is shown whatever the plain value holds.
            get => ScopeExpression?.Expression ?? 
                (scopeExpressionKey == ScopeExpressionKey ? ruleData.ScopeExpressionValue :
                scopeExpressionKey == ScopeExpression2Key ? ruleData.ScopeExpression2Value : null);
            // Always writes the rule's plain value, even while a link exists, and has no equality
            // check, so every assignment opens an undo transaction, raises a change and
            // revalidates.
            set
            {
                if (scopeExpressionKey == ScopeExpressionKey)
                    using (UndoManager.StartTransaction(RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_RuleScopeExpression, value), RuleInfoProvider?.GetRuleInfo(),
                        ruleData.RuleType, ruleData.AutoId)))
                        Repository.Rules.SetRuleScopeExpressionValue(ruleData, value);

                if (scopeExpressionKey == ScopeExpression2Key)
                    using (UndoManager.StartTransaction(RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_RuleScope2Expression, value), RuleInfoProvider?.GetRuleInfo(),
                        ruleData.RuleType, ruleData.AutoId)))
                        Repository.Rules.SetRuleScopeExpression2Value(ruleData, value);

                OnPropertyChanged(nameof(ScopeExpressionValue));
                RefreshErrors();
            }
        }

        public bool HasLinkedScopeExpression => ScopeExpression != null;

        /// <summary>
        /// Each command is disabled in read-only mode, and every handler ignores its string
        /// parameter.
        /// </summary>
        public ICommand DetachScopeCommand =>
            detachScopeCommand ?? (detachScopeCommand = new RelayCommand<string>(DetachScope, param => !IsReadOnly));

        public ICommand ImportFromLibraryCommand =>
            importFromLibraryCommand ?? (importFromLibraryCommand = new RelayCommand<string>(ImportFromLibrary, param => !IsReadOnly));

        public ICommand OpenQueryHelperCommand =>
            openQueryHelperCommand ?? (openQueryHelperCommand = new RelayCommand<string>(OpenQueryHelper, param => !IsReadOnly));

        public ICommand OpenQueryBuilderCommand =>
            openQueryBuilderCommand ?? (openQueryBuilderCommand = new RelayCommand<string>(OpenQueryBuilder, param => !IsReadOnly));

        /// <summary>
        /// Cross-probing does not modify the rule, so it stays enabled in read-only mode.
        /// </summary>
        public ICommand CrossProbeCommand =>
            crossProbeCommand ?? (crossProbeCommand = new RelayCommand<string>(CrossProbe, param => true));

        public ICommand ClearScopeCommand =>
            clearScopeCommand ?? (clearScopeCommand = new RelayCommand<string>(ClearScope, param => !IsReadOnly));

        public ICommand ExportToLibraryCommand =>
            exportToLibraryCommand ?? (exportToLibraryCommand = new RelayCommand<string>(ExportToLibrary, param => !IsReadOnly));

        private void DetachScope(string param)
        {
            DetachScopeExpression();
        }

        private void ImportFromLibrary(string param)
        {
            // Opens the library in selection mode. The rule is linked only when the dialog returns
            // true and an item is selected, so a false or null result changes nothing.
            var viewModel = GetEditCustomScopeViewModel(isSelectionMode: true);
            var result = new EditCustomScopeDialog(viewModel).ShowDialog();

            var selectedItem = viewModel.CurrentItem;
            if (selectedItem != null && result == true)
            {
                ScopeExpression = selectedItem;
            }
        }

        private void OpenQueryHelper(string param)
        {
            // The helper is seeded with the current text, and the result is applied only when the
            // helper returns true.
            if (DialogsProvider.OpenExpressionHelper(ScopeExpressionValue, out string expression))
            {
                ScopeExpressionValue = expression;
            }
        }

        private void OpenQueryBuilder(string param)
        {
            // The builder starts empty and replaces the text only when it returns true.
            if (DialogsProvider.OpenExpressionBuilder(out string expression))
            {
                ScopeExpressionValue = expression;
            }
        }

        private void CrossProbe(string param)
        {
            try
            {
                // The resolved query is only probed; the rule's stored value is left as it is.
                var expression = ReplacePredefinedExpressions(ScopeExpressionValue, ruleData.ExpressionScopeData?.Expression ?? ruleData.ScopeExpressionValue);
                Repository.CrossProbe.CrossProbe(expression, Repository.CrossProbe.GetCrossProbeOptions());
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Turns the keywords Same and Not Same, matched case-insensitively, into a real query
        /// built from firstExpression; for example, with firstExpression "InNet('GND')", Not Same
        /// becomes "Not (InNet('GND'))". Here firstExpression is the rule's first object-matching
        /// query.
        /// </summary>
        private string ReplacePredefinedExpressions(string currentExpression, string firstExpression)
        {
            if (string.Equals(currentExpression, "Same", StringComparison.OrdinalIgnoreCase))
            {
                currentExpression = firstExpression;
            }

            if (string.Equals(currentExpression, "Not Same", StringComparison.OrdinalIgnoreCase))
            {
                currentExpression = "Not (" + firstExpression + ")";
            }
            // Any other text, including null, is returned unchanged, since string.Equals with a
            // null argument is false here.
            return currentExpression;
        }

        private void ClearScope(string param)
        {
            // Detaching comes first so the emptied plain text is not hidden behind the linked
            // text. This takes two undo transactions: one for the detach and one for the clear.
            DetachScopeExpression();
            ScopeExpressionValue = string.Empty;
        }

        private void ExportToLibrary(string param)
        {
            // Existing names are compared case-insensitively, so a name differing only in case
            // counts as taken.
            var expressionNames = new HashSet<string>(document.ExpressionScopes.Keys, StringComparer.OrdinalIgnoreCase);
            var newExpressionName = StringHelpers.GenerateUniqueName("Custom Scope", expressionNames, "{0}_{1}");
            if (TryExportScopeExpression(newExpressionName, ScopeExpressionValue, out ScopeExpressionViewModel newItem))
            {
                if (newItem != null)
                {
                    // Replaces the rule's plain scope with a link to the new library data,
                    // re-reads the rule's link into the backing field, and tells other views that
                    // the expression list changed.
                    Repository.Scopes.ReplaceScopeToLinkedScope(document, newItem.Data);

                    UpdateScopeExpression();
                    Messenger.Send(new ExpressionListChangedMessage(this, true));
                }
            }
        }

        private bool TryExportScopeExpression(string newExpressionName, string newExpression, out ScopeExpressionViewModel newItem)
        {
            // The new expression is added to the dialog's list before it opens, so the user can
            // rename or edit it there. Only a true result applies the dialog's edits, additions
            // and removals. A null name becomes an empty string.
            var viewModel = GetEditCustomScopeViewModel(false);

            var expressionData = Repository.CustomExpressions.CreateExpressionScopeData(newExpressionName ?? string.Empty, newExpression);

            newItem = new ScopeExpressionViewModel(expressionData);

            viewModel.AddExpression(newItem);

            var result = new EditCustomScopeDialog(viewModel).ShowDialog();
            if (result == true)
            {
                ApplyCustomScopeEditChanges(viewModel);

                return true;
            }
            return false;
        }

        private EditCustomScopeViewModel GetEditCustomScopeViewModel(bool isSelectionMode = false)
        {
            return new EditCustomScopeViewModel(GetExistingScopeExpressionViewModels(), services, isSelectionMode);
        }

        /// <summary>
        /// ToArray builds fresh wrappers on every call, each flagged Used when the document lists
        /// its data as used.
        /// </summary>
        private IEnumerable<ScopeExpressionViewModel> GetExistingScopeExpressionViewModels()
        {
            return document.ExpressionScopes.Select(expressionScopeKeyValue => new ScopeExpressionViewModel(expressionScopeKeyValue.Value)
            {
                Used = document.UsedExpressionScopes.Contains(expressionScopeKeyValue.Value)
            }).ToArray();
        }

        public void DetachScopeExpression()
        {
            // The text must be captured first, because once the link is cleared the getter falls
            // back to the rule's plain value and the linked text would be lost.
            var expressionValue = ScopeExpressionValue;
            ScopeExpression = null;
            ScopeExpressionValue = expressionValue;
            // Announced even when ScopeExpression was already null, since Set reports no change
            // and raises nothing in that case.
            UpdateScopeExpressionProperties();
            Messenger.Send(new ExpressionListChangedMessage(this, true));
        }

        private void ApplyCustomScopeEditChanges(EditCustomScopeViewModel viewModel)
        {
            // Name and text edits are copied onto the data of changed and new items before new
            // items are added to the document and removed ones taken out. Union compares by
            // wrapped data, so an item in both lists is applied only once.
            var editedItemsList = viewModel.GetChangedScopeExpressions();
            var newItemsList = viewModel.GetNewScopeExpressions().ToArray();
            var removedItemsList = viewModel.GetRemovedScopeExpressions().ToArray();

            foreach (var scopeExpressionItem in editedItemsList.Union(newItemsList))
            {
                scopeExpressionItem.ApplyChanges();
            }

            Repository.CustomExpressions.AddExpressionScopes(document, newItemsList.Select(item => item.Data).ToArray());
            Repository.CustomExpressions.RemoveExpressionScopes(document, removedItemsList.Select(item => item.Data).ToArray());
        }

        public void UpdateScopeExpression()
        {
            InitScopeExpressions();
            UpdateScopeExpressionProperties();
        }

        /// <summary>
        /// The field is written only when the rule has linked data for this key; otherwise it keeps
        /// its current value.
        /// </summary>
        private void InitScopeExpressions()
        {
            if (scopeExpressionKey == ScopeExpressionKey && ruleData.ExpressionScopeData != null)
            {
                scopeExpression = new ScopeExpressionViewModel(ruleData.ExpressionScopeData);
            }

            if (scopeExpressionKey == ScopeExpression2Key && ruleData.ExpressionScopeData2 != null)
            {
                scopeExpression = new ScopeExpressionViewModel(ruleData.ExpressionScopeData2);
            }
        }

        private void UpdateScopeExpressionProperties()
        {
            OnPropertyChanged(nameof(ScopeExpression));
            OnPropertyChanged(nameof(HasLinkedScopeExpression));
            OnPropertyChanged(nameof(ScopeExpressionName));
            OnPropertyChanged(nameof(ScopeExpressionValue));
        }
    }
}
