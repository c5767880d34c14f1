/*
 * Backs the advanced constraints grid. For the selected rule type it loads constraint rows from an
 * AdvancedRepository and builds the grid columns. It lets the user add, remove, reprioritise and
 * convert rows, and edit their From and To scope expressions. Data changes run inside
 * EditingService.DoInTransaction and queue paired delegates through ExecuteOnCommit: the first
 * updates Items and the selection, and the second puts them back. Scope text is edited in a
 * separate frame held in CurrentScopeFromExpression and CurrentScopeToExpression, and is written
 * back only on submit or focus loss. Initialize must run before a rule type is selected, and
 * UnloadData removes the subscriptions it makes.
 */
using Melnotro.ConstraintsManager.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.CrossProbe;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Models.ViewStates;
using Melnotro.ConstraintsManager.UI.Repositories.Advanced;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using Melnotro.ConstraintsManager.UI.Views.Advanced;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Infrastructure.Commands.Messages;
using Autofac;
using Autofac.Core;
using DevExpress.Xpf.Grid;
using Messages;


namespace Melnotro.ConstraintsManager.UI.ViewModels.Advanced
{

    /// <summary>
    /// Items holds only rows of CurrentRuleType, reloaded from the repository whenever the rule
    /// type changes. Grid selection (CurrentItem), the editor frame text and the rule-data listener
    /// are kept in step through the OnCurrentItemChanging and OnCurrentItemChanged overrides.
    /// </summary>
    public sealed class AdvancedDocumentViewModel : BaseDocumentViewChildViewModel<AdvancedConstraintModel>, IAdvancedDocumentViewModel,
                                                    INavigableObject
    {
        /// <summary>
        /// Rule types listed in the side panel; filled once by the idle-time action queued in
        /// Initialize and exposed through AvailableRuleTypesView.
        /// </summary>
        private readonly ObservableCollectionEx<AdvancedRuleTypeModel> availableRuleTypes = new ObservableCollectionEx<AdvancedRuleTypeModel>();

        /// <summary>
        /// Bound grid columns: the fixed set from defaultSetOfColumns plus the rule-specific
        /// columns that OnCurrentRuleTypeChanged swaps in and out.
        /// </summary>
        public ObservableCollectionEx<ColumnViewModel> Columns { get; } = new ObservableCollectionEx<ColumnViewModel>();

        /// <summary>
        /// Columns that survive every rule-type change; OnCurrentRuleTypeChanged removes any column
        /// not in this list before adding the new rule's columns.
        /// </summary>
        private readonly List<ColumnViewModel> defaultSetOfColumns = new List<ColumnViewModel>();

        /// <summary>
        /// Kept apart from the other default columns so its visibility can follow whether the
        /// current rule type is binary.
        /// </summary>
        private ColumnViewModel toScopeColumn;
        /// <summary>
        /// Violation indicator column; its visibility is recomputed from Items whenever the rule
        /// type or the document violations change.
        /// </summary>
        private ColumnViewModel violationColumnViewModel;
        /// <summary>
        /// Set from the Initialize options; a source for cross-probe options, the sync flag and the
        /// synchronization command, so ExecuteSync needs Initialize to have received an
        /// IMainViewModel.
        /// </summary>
        private IMainViewModel mainViewModel;

        public AdvancedDocumentViewModel(IConstraintDocument document, ILifetimeScope container) : base(document, container)
        {
        }

        #region Commands

        private ICommand openCustomScopeManagerCommand;

        public ICommand OpenCustomScopeManagerCommand
        {
            get
            {
                return openCustomScopeManagerCommand ??
                       (openCustomScopeManagerCommand = new SimpleCommand(OpenCustomScopeManager));
            }
        }

        /// <summary>
        /// Edits the whole custom-scope library in a modal dialog and then reloads the editor
        /// frame, because a scope the current item uses may have been renamed or changed.
        /// </summary>
        private void OpenCustomScopeManager()
        {
            var viewModel = new EditCustomScopeViewModel(Repository.GetCustomScopes(true), Document.DialogsProvider, EditingService, Messenger);
            var window = new EditCustomScopeDialog(viewModel);
            var result = window.ShowDialog();
            ApplyCustomScopeEditChanges(viewModel, result);

            InvalidateCurrentExpression();
        }

        /// <summary>
        /// Changed scopes are collected before the result is checked because both branches need
        /// them. Only a true dialog result commits the changes, additions and removals; false or
        /// null reverts every edited scope model.
        /// </summary>
        private void ApplyCustomScopeEditChanges(EditCustomScopeViewModel viewModel, bool? result)
        {
            var changedItems = viewModel.GetChangedScopeExpressions();

            if (result != null && result.Value)
            {
                ApplyCustomScopeEditChanges(changedItems, viewModel.GetNewScopeExpressions(), viewModel.GetRemovedScopeExpressions());
                return;
            }

            foreach (var model in changedItems)
            {
                model.RevertChanges();
            }
        }

        private ICommand openQueryHelperCommand;

        public ICommand OpenQueryHelperCommand
        {
            get
            {
                return openQueryHelperCommand ?? (openQueryHelperCommand = new RelayCommand<string>(OpenQueryHelper, param => true));
            }
        }


        /// <summary>
        /// From and To keys edit only the editor frame text, which reaches the item later through
        /// submit or focus loss. Any other parameter edits the grid cell's scope directly: FromCell
        /// selects FromScope and every other value ToScope, and the result is applied through the
        /// repository at once.
        /// </summary>
        private void OpenQueryHelper(string param)
        {
            AnalyticsService.TrackFeature(ViewDisplayName, "OpenQueryHelper");

            // Opening and Closed bracket the modal helper so listeners can react while an external
            // editor owns the expression.
            if (param == FromExpressionKey || param == ToExpressionKey)
            {
                RaiseExternalQueryEditorOpening(param);

                if (param == FromExpressionKey)
                {
                    var expression = CurrentScopeFromExpression;
                    // The helper starts from the current text; with no dialogs provider, isChanged
                    // is false and the frame is left as it was.
                    var isChanged = DialogsProvider?.OpenExpressionHelper(CurrentScopeFromExpression, out expression) ?? false;
                    if (isChanged)
                    {
                        CurrentScopeFromExpression = expression;
                    }
                }
                else
                {
                    var expression = CurrentScopeToExpression;
                    var isChanged = DialogsProvider?.OpenExpressionHelper(CurrentScopeToExpression, out expression) ?? false;
                    if (isChanged)
                    {
                        CurrentScopeToExpression = expression;
                    }
                }

                RaiseExternalQueryEditorClosed(param);

                return;
            }

            SetCurrentItemScopeExpressionFromHelper(param == FromCellExpressionKey ? CurrentItem?.FromScope : CurrentItem?.ToScope);
        }


        private ICommand openQueryBuilderCommand;

        public ICommand OpenQueryBuilderCommand
        {
            get { return openQueryBuilderCommand ?? (openQueryBuilderCommand = new RelayCommand<string>(OpenQueryBuilder, param => true)); }
        }

        /// <summary>
        /// Like OpenQueryHelper, but the builder starts from an empty expression, so a confirmed
        /// result replaces the old text instead of editing it.
        /// </summary>
        private void OpenQueryBuilder(string param)
        {
            AnalyticsService.TrackFeature(ViewDisplayName, "OpenQueryBuilder");

            if (param == FromExpressionKey || param == ToExpressionKey)
            {
                RaiseExternalQueryEditorOpening(param);

                var expression = string.Empty;
                var isChanged = DialogsProvider?.OpenExpressionBuilder(out expression) ?? false;
                if (isChanged)
                {
                    if (param == FromExpressionKey)
                    {
                        CurrentScopeFromExpression = expression;
                    }
                    else
                    {
                        CurrentScopeToExpression = expression;
                    }
                }

                RaiseExternalQueryEditorClosed(param);

                return;
            }
            SetCurrentItemScopeExpressionFromBuilder(param == FromCellExpressionKey ? CurrentItem?.FromScope : CurrentItem?.ToScope);
        }

        private ICommand crossProbeCommand;

        public ICommand CrossProbeCommand
        {
            get
            {
                return crossProbeCommand ?? (crossProbeCommand = new RelayCommand<string>(CrossProbe, CanCrossProbe));
            }
        }

        /// <summary>
        /// FromSelected needs the selected part to be a scope expression model; From and To need
        /// non-empty frame text; any other key (a cell value or a column name) only needs to be
        /// non-empty.
        /// </summary>
        private bool CanCrossProbe(string param)
        {
            if (param == FromSelectedExpressionKey)
            {
                return SelectedPart is AdvancedScopeExpressionModel;
            }

            if (param == FromExpressionKey || param == ToExpressionKey)
            {
                return param == FromExpressionKey
                    ? !string.IsNullOrEmpty(CurrentScopeFromExpression)
                    : !string.IsNullOrEmpty(CurrentScopeToExpression);
            }

            return !string.IsNullOrEmpty(param);
        }

        /// <summary>
        /// Turns the parameter into a concrete scope expression and sends it to the data provider.
        /// Managed rows are probed by parsing their scope data, because their expressions come from
        /// the constraint source, not from an edited scope.
        /// </summary>
        private void CrossProbe(string param)
        {
            AnalyticsService.TrackFeature(ViewDisplayName, "CrossProbe");
            RaiseExternalQueryEditorOpening(param);
            try
            {
                if (param == FromSelectedExpressionKey)
                {
                    string expression;
                    if (CurrentItem is ManagedAdvancedConstraintModel)
                    {
                        // A selected part always probes the first scope of a managed row.
                        expression = GetParseExpressionFromManagedRule(true);
                    }
                    else
                    {
                        expression = (SelectedPart as AdvancedScopeExpressionModel)?.Expression;
                        // "Same" and "Not Same" have no meaning by themselves, so they are
                        // resolved against the row's From scope, or "All" when that is missing.
                        expression = ReplacePredefinedExpressions(expression, CurrentItem?.FromScope?.Expression ?? "All");
                    }

                    DataProvider.CrossProbe(expression, CrossProbeOptions);
                }
                else if (param == FromExpressionKey || param == ToExpressionKey)
                {
                    string expression;
                    if (CurrentItem is ManagedAdvancedConstraintModel)
                    {
                        expression = GetParseExpressionFromManagedRule(param == FromExpressionKey);
                    }
                    else
                    {
                        expression = param == ToExpressionKey ? CurrentScopeToExpression : CurrentScopeFromExpression;
                    }

                    // Resolution always uses the From frame text. Example: From "Net1" with To
                    // "Not Same" probes "Not (Net1)".
                    expression = ReplacePredefinedExpressions(expression, CurrentScopeFromExpression);
                    DataProvider.CrossProbe(expression, CrossProbeOptions);
                }
                else
                {
                    // Any other parameter is a cell value or a column's field name;
                    // TryGetRequiredExpression maps it to something the provider can probe.
                    string expression = CurrentItem is ManagedAdvancedConstraintModel
                        ? GetParseExpressionFromManagedRule()
                        : TryGetRequiredExpression(param);

                    DataProvider.CrossProbe(expression, CrossProbeOptions);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                RaiseExternalQueryEditorClosed(param);
            }
        }

        /// <summary>
        /// Maps a cell value to a probe expression. "Same" becomes the row's From expression, or
        /// its To expression when From itself is "Same". "Not Same" wraps the same choice in Not
        /// (...). A column field name falls back to the From expression, and any other text is
        /// returned as is. Example: From "GND" and value "Not Same" gives "Not (GND)"; a missing
        /// scope gives "Not (All)".
        /// </summary>
        private string TryGetRequiredExpression(string expression)
        {

            if (string.Equals(expression, "Same", StringComparison.OrdinalIgnoreCase))
            {
                expression = string.Equals("Same", CurrentItem?.FromScope?.Expression,
                    StringComparison.OrdinalIgnoreCase)
                    ? CurrentItem?.ToScope?.Expression ?? "All"
                    : CurrentItem?.FromScope?.Expression ?? "All";
            }
            else if (string.Equals(expression, "Not Same", StringComparison.OrdinalIgnoreCase))
            {
                expression = string.Equals("Same", CurrentItem?.FromScope?.Expression,
                    StringComparison.OrdinalIgnoreCase)
                    ? $"Not ({CurrentItem?.ToScope?.Expression ?? "All"})"
                    : $"Not ({CurrentItem?.FromScope?.Expression ?? "All"})";
            }
            else if (Columns.Any(x => x.FieldPropertyName == expression))
            {
                return CurrentItem?.FromScope?.Expression ?? "All";
            }

            return expression;
        }

        /// <summary>
        /// For a managed row the From side is parsed from the source's scope data. The To side is
        /// parsed together with the rule data only for binary rules; a unary rule returns an empty
        /// string for it.
        /// </summary>
        private string GetParseExpressionFromManagedRule(bool isFromExpression = true)
        {
            var parser = new ScopeGroupExpressionParser();
            if (isFromExpression) return parser.ParseScopeData(CurrentItem.Source);
            if (CurrentItem.Rule.IsBinaryRule) return parser.ParseSecondScopeData(CurrentItem.Source, CurrentItem.Rule.RuleData);
            return string.Empty;
        }

        private ICommand exportCustomScopesCommand;

        public ICommand ExportCustomScopesCommand
        {
            get
            {
                return exportCustomScopesCommand ?? (exportCustomScopesCommand = new SimpleCommand(ExportCustomScopes));
            }
        }

        private void ExportCustomScopes()
        {
            Repository.ExportCustomScopes();
            AnalyticsService.TrackFeature(ViewDisplayName, "ExportCustomScopes");
        }

        private ICommand importCustomScopesCommand;

        public ICommand ImportCustomScopesCommand
        {
            get
            {
                return importCustomScopesCommand ?? (importCustomScopesCommand = new SimpleCommand(ImportCustomScopes));
            }
        }

        private void ImportCustomScopes()
        {
            Repository.ImportCustomScopes();
            // The library changed on disk, so the in-memory list is rebuilt and the view notified.
            ReloadCustomScopes(true);
            AnalyticsService.TrackFeature(ViewDisplayName, "ImportCustomScopes");
        }

        public ICommand EditConstraintCommand => null;

        private ICommand removeConstraintCommand;
        public ICommand RemoveConstraintCommand
        {
            get
            {
                return removeConstraintCommand ??
                       (removeConstraintCommand = new SimpleCommand(RemoveConstraint,
                           CanRemoveConstraint));
            }
        }

        /// <summary>
        /// Disallows removing with no selection or rule, removing a default rule that does not
        /// allow empty, and removing the empty placeholder row.
        /// </summary>
        private bool CanRemoveConstraint()
        {
            if (CurrentItem == null || CurrentRule == null || CurrentRule.IsDefault && !CurrentRule.AllowEmpty)
            {
                return false;
            }

            return !(CurrentItem is EmptyAdvancedConstraintModel);
        }

        /// <summary>
        /// Asks for confirmation using the row name; declining leaves data and analytics untouched.
        /// </summary>
        private void RemoveConstraint()
        {
            var constraintToRemove = CurrentItem;
            var confirm = Document.DialogsProvider.ShowConfirmDialog(string.Format(Properties.Resources.AdvancedEditor_RemoveRule_Message, constraintToRemove.Name), "Confirm");

            if (!confirm)
            {
                return;
            }

            AnalyticsService.TrackFeature(ViewDisplayName,
                $"RemoveRule.{CurrentRule.GetRuleType()}");
            RemoveConstraintImpl(constraintToRemove);
        }

        /// <summary>
        /// The rule type is captured up front so the queued delegates act on the type that was
        /// current at removal, even if the view has moved on by the time they run.
        /// </summary>
        private void RemoveConstraintImpl(AdvancedConstraintModel constraintToRemove)
        {
            var currentRuleType = CurrentRuleType;
            EditingService.DoInTransaction(() =>
            {
                var deletedModels = new List<AdvancedConstraintModel>();
                if (Repository.Delete(constraintToRemove))
                {
                    deletedModels.Add(constraintToRemove);
                }

                // When the removed row is the last real row of its type, the type's empty
                // placeholder is removed too. FirstOrDefault may add null here, and
                // RefreshOnCommitDelete skips entries without rule data.
                if (!Items.Any(x => x != constraintToRemove && x.Type == currentRuleType.RuleType &&
                                    !(x is EmptyAdvancedConstraintModel)))
                {
                    deletedModels.Add(Items.FirstOrDefault(x => x != constraintToRemove && x.Type == constraintToRemove.Type &&
                                                                x is EmptyAdvancedConstraintModel));
                }

                RefreshOnCommitDelete(deletedModels.ToArray(), currentRuleType);

                // Remaining non-custom rows of this type are renumbered from 1 in their current
                // priority order. Example: priorities 1, 2, 3 with 2 removed become 1, 2.
                var managedRulesForReOrder = Items.Where(x => x != constraintToRemove
                                                              && x.Type == currentRuleType.RuleType
                                                              && !x.IsCustomModel)
                    .OrderBy(x => x.Priority)
                    .ToArray();

                uint i = 1;
                foreach (var rule in managedRulesForReOrder)
                {
                    rule.Priority = i;
                    i++;
                }

                // For managed rows outside the default scope group, other views are told on commit
                // to drop the rule data. The message carries this view as sender, so
                // OnRemoveRuleDataMessage here ignores it.
                if (constraintToRemove.IsManaged)
                {
                    if (constraintToRemove?.Rule != null)
                    {
                        if (!(constraintToRemove.Source?.ScopeGroup.IsDefault ?? false))
                        {
                            var ruleData = constraintToRemove.Rule.RuleData;
                            EditingService.ExecuteOnCommit(this, obj =>
                            {
                                Messenger.Send(new RemoveRuleDataMessage(obj, ruleData));
                            });
                        }
                    }
                }

                // The snapshot is taken before commit so the forward delegate can exclude the
                // removed row, while the reverse delegate rebuilds managed orders from the full
                // original set.
                var currentTypeManagedRules = CurrentTypeManagedRules.ToArray();
                EditingService.ExecuteOnCommit(this,
                    obj =>
                    {
                        Repository.ReCalculateManagedOrders(currentRuleType,
                            currentTypeManagedRules.Where(x => x != constraintToRemove));
                        currentRuleType.ReCalculateRulesCount();
                    },
                    obj =>
                    {
                        Repository.ReCalculateManagedOrders(currentRuleType, currentTypeManagedRules);
                        currentRuleType.ReCalculateRulesCount();
                    });
            });
        }

        /// <summary>
        /// The full item list is captured now so the reverse delegate can restore it exactly. Both
        /// delegates do nothing if the view has since switched to another rule type.
        /// </summary>
        private void RefreshOnCommitDelete(AdvancedConstraintModel[] itemsToRemove, AdvancedRuleTypeModel currentRuleType)
        {
            var oldItemCollection = Items.ToArray();

            EditingService.ExecuteWeakAction(this, obj =>
            {
                if (obj.CurrentRuleType != currentRuleType)
                {
                    return;
                }

                // Rows are matched by rule data rather than by model instance, so removal still
                // finds the rows after Items has been reloaded with new model objects.
                var rulesDataToRemove = itemsToRemove.Where(cm => cm?.Rule?.RuleData != null).Select(cm => cm.Rule.RuleData).ToArray();

                var modelsToRemove = obj.Items.Where(cm => cm?.Rule?.RuleData != null && rulesDataToRemove.Contains(cm.Rule.RuleData)).ToArray();
                // Change events are suppressed during the batch removal; handlers are detached and
                // validation results cleared for each removed row so none stay attached to a row
                // that is gone.
                using (obj.Items.DeclareSuppressChangeEventsBlock())
                {
                    foreach (var constraintModel in modelsToRemove)
                    {
                        obj.Items.Remove(constraintModel);
                        RemoveConstraintHandlers(constraintModel);
                        ValidationService.ClearValidationForConstraint(constraintModel.Source);
                    }
                }

            }, obj =>
            {
                if (obj.CurrentRuleType != currentRuleType)
                {
                    return;
                }

                // Reverse direction: handlers and rule-only validation are restored for the
                // removed rows, the old list is put back and the first real removed row is
                // selected. ConstraintAdded is raised with showEditor false, so no editor opens
                // for a restored row.
                foreach (var constraintModel in itemsToRemove.Where(cm => cm?.Rule?.RuleData != null))
                {
                    AddConstraintHandlers(constraintModel);
                    ValidationService.ValidateConstraint(constraintModel.Source, Validation.Interfaces.ValidationKind.RulesOnly);
                }

                obj.Items.ReplaceAllSuppressChangeEvents(oldItemCollection);
                obj.CurrentItem = itemsToRemove.FirstOrDefault(x => !(x is EmptyAdvancedConstraintModel));
                obj.RaiseConstraintAdded(false);
            });
        }

        private ICommand addConstraintCommand;
        public ICommand AddConstraintCommand
        {
            get
            {
                return addConstraintCommand ??
                       (addConstraintCommand = new SimpleCommand(AddConstraint,
                           CanAddConstraint));
            }
        }

        private bool CanAddConstraint()
        {
            return CurrentRuleType != null;
        }

        /// <summary>
        /// Creates a new constraint of the current rule type and puts it at the top of the list. An
        /// empty placeholder is created for the type when none is present yet, so a type always
        /// keeps one once it has rules.
        /// </summary>
        private void AddConstraint()
        {
            if (CurrentRuleType == null)
            {
                return;
            }

            EditingService.DoInTransaction(() =>
            {
                var newConstraint = Repository.CreateNew(CurrentRuleType);
                Repository.Add(newConstraint);

                EmptyAdvancedConstraintModel highPriorityEmptyConstraint = null;
                if (!Items.Any(x => x.Type == CurrentRuleType.RuleType && x is EmptyAdvancedConstraintModel))
                {
                    highPriorityEmptyConstraint = new EmptyAdvancedConstraintModel(new EmptyConstraintData(), CurrentRuleType.RuleType, EditingService,
                        ValidationService, ViolationService);
                }

                // The new order is the new constraint, the new placeholder if one was made, then
                // all existing rows; ReCalculateOrders numbers rows from that order.
                var oldItemList = new List<AdvancedConstraintModel>(Items);
                var newItemList = new List<AdvancedConstraintModel>();
                newItemList.Add(newConstraint);
                if (highPriorityEmptyConstraint != null)
                {
                    newItemList.Add(highPriorityEmptyConstraint);
                }

                newItemList.AddRange(Items);
                Repository.ReCalculateOrders(newItemList);

                // Rule type and selection are captured now so the reverse delegate restores the
                // selection from before the add, not whatever is selected later.
                var currentRuleType = CurrentRuleType;
                var currentItem = CurrentItem;
                EditingService.ExecuteOnCommit(this,
                    obj =>
                    {
                        obj.Items.ReplaceAllSuppressChangeEvents(newItemList);
                        currentRuleType.ReCalculateRulesCount();
                        obj.CurrentItem = newConstraint;
                        obj.RaiseConstraintAdded(true);
                        // The forward delegate selects the new row and raises ConstraintAdded with
                        // showEditor true; handlers are attached last, and the reverse delegate
                        // detaches them first.
                        AddConstraintHandlers(newConstraint);
                    },
                    obj =>
                    {
                        RemoveConstraintHandlers(newConstraint);
                        obj.Items.ReplaceAllSuppressChangeEvents(oldItemList);
                        currentRuleType.ReCalculateRulesCount();
                        obj.CurrentItem = currentItem;
                    });
            });


            AnalyticsService.TrackFeature(ViewDisplayName, $"CreateRule.{CurrentRule.GetRuleType()}");
        }

        private ICommand addScopeDataCommand;
        public ICommand AddScopeDataCommand
        {
            get
            {
                // Enabled only with scope data and a current rule, since both handlers call
                // CurrentRule without a null check.
                return addScopeDataCommand ??
                       (addScopeDataCommand = new RelayCommand<IScopeData>(AddScopeData, data => data != null && CurrentRule != null));
            }
        }

        private void AddScopeData(IScopeData scopeData)
        {
            CurrentRule.AddCurrentDataScopePart(scopeData);
        }

        private ICommand removeScopeDataCommand;
        public ICommand RemoveScopeDataCommand
        {
            get
            {
                return removeScopeDataCommand ??
                       (removeScopeDataCommand = new RelayCommand<IScopeData>(RemoveScopeData, data => data != null && CurrentRule != null));
            }
        }

        private void RemoveScopeData(IScopeData scopeData)
        {
            CurrentRule.RemoveCurrentDataScopePart(scopeData);
        }

        private ICommand importFromLibraryCommand;

        public ICommand ImportFromLibraryCommand
        {
            get
            {
                return importFromLibraryCommand ?? (importFromLibraryCommand = new RelayCommand<string>(ImportFromLibrary, param => true));
            }
        }

        /// <summary>
        /// Picks a scope from the library for the From or To side. The From side leaves out
        /// context-dependent scopes, so such scopes can only be picked for To.
        /// </summary>
        private void ImportFromLibrary(string param)
        {
            var customScopes = Repository.GetCustomScopes(true).ToList();
            if (param == FromExpressionKey)
            {
                customScopes = customScopes.Where(x => !x.IsContextDependent).ToList();
            }

            // The last constructor argument opens the dialog with the extra flag set, in place of
            // the plain editing form used by OpenCustomScopeManager.
            var viewModel = new EditCustomScopeViewModel(customScopes, Document.DialogsProvider, EditingService, Messenger, true);
            var window = new EditCustomScopeDialog(viewModel);
            var result = window.ShowDialog();
            var currentModel = CurrentItem;

            // Library edits and the scope assignment share one transaction. The scope is assigned
            // only when the dialog returned true, a scope is selected and a row was selected when
            // the dialog opened.
            EditingService.DoInTransaction(() =>
            {
                ApplyCustomScopeEditChanges(viewModel, result);
                var newScope = viewModel.CurrentItem;
                if (newScope != null && currentModel != null && result == true)
                {
                    AnalyticsService.TrackFeature(ViewDisplayName, "ImportFromLibrary");
                    if (param == FromExpressionKey)
                    {
                        currentModel.FromScope = newScope;
                    }
                    else
                    {
                        currentModel.ToScope = newScope;
                    }
                }

                EditingService.ExecuteOnCommit(this, obj => { obj.InvalidateCurrentExpression(); });
            });
        }

        private ICommand exportToLibraryCommand;

        public ICommand ExportToLibraryCommand
        {
            get
            {
                return exportToLibraryCommand ?? (exportToLibraryCommand = new RelayCommand<string>(ExportToLibrary, param => true));
            }
        }

        /// <summary>
        /// Saves the frame's current From or To text as a new named library scope under a generated
        /// unique name. When it is added, the repository replaces matching scope usages with the
        /// named scope.
        /// </summary>
        private void ExportToLibrary(string param)
        {
            var currentElement = CurrentItem;
            var added = OpenCustomScopeManagerWithNewItem(Repository.GenerateUniqueScopeName(), param == FromExpressionKey ? CurrentScopeFromExpression : CurrentScopeToExpression);
            if (added != null)
            {
                AnalyticsService.TrackFeature(ViewDisplayName, "ExportToLibrary");
                Repository.ReplaceScopeToNamedScope(added);
            }

            // Rows are rebuilt by the rule-type refresh, so the previously selected model is gone.
            // The row with the same Name is found in the new list and announced through
            // CurrentItemChanged.
            OnCurrentRuleTypeChanged();
            ReloadCustomScopes(true);
            InvalidateCurrentExpression();

            RaiseCurrentItemChanged(Items.FirstOrDefault(x => x?.Name == currentElement?.Name));
        }

        private ICommand сreateConstraintSetCommand;

        public ICommand СreateConstraintSetCommand
        {
            get
            {
                return сreateConstraintSetCommand ??
                       (сreateConstraintSetCommand =
                           new SimpleCommand(СreateConstraintSet, CanСreateConstraintSet));
            }
        }

        private bool CanСreateConstraintSet()
        {
            var rule = CurrentRule;

            return rule != null && rule.SupportedScopeGroups.Any();
        }

        /// <summary>
        /// Proposes a constraint set from the current rule: a copy of its first rule data and its
        /// first supported group type, with all supported group types offered as alternatives in
        /// the message.
        /// </summary>
        private void СreateConstraintSet()
        {
            if (CurrentRule != null && CurrentRule.SupportedScopeGroups.Any())
            {
                var data = CurrentRule.GetRulesData().FirstOrDefault();
                if (data != null)
                {
                    var groupType = CurrentRule.SupportedScopeGroups.FirstOrDefault();
                    var message = new CreateConstraintSetMessage(this, groupType, data.Copy(true))
                    { AvailableGroupTypes = CurrentRule.SupportedScopeGroups.ToArray() };
                    Messenger.Send(message);
                }
            }
        }

        private ICommand addRuleConstraintSetCommand;

        public ICommand AddRuleConstraintSetCommand
        {
            get
            {
                return addRuleConstraintSetCommand ??
                       (addRuleConstraintSetCommand = new RelayCommand<IConstraintData>(AddRuleConstraintSet));
            }
        }

        /// <summary>
        /// A copy of the rule data is sent, so the receiver works on its own instance, not the one
        /// bound to this row.
        /// </summary>
        private void AddRuleConstraintSet(IConstraintData constraintSet)
        {
            if (CurrentRule?.RuleData != null)
            {
                Messenger.Send(new AddRuleToConstraintSetMessage(this, CurrentRule.RuleData.Copy(true), constraintSet));
            }
        }

        private ICommand clearScopeCommand;
        public ICommand ClearScopeCommand
        {
            get
            {
                return clearScopeCommand ?? (clearScopeCommand = new RelayCommand<string>(ClearScope, param => true));
            }
        }

        /// <summary>
        /// Replaces the chosen scope with a new expression that has the column's name and empty
        /// text. The change runs through InvokeChangeScopeCommand, so the frame update is not
        /// treated as a user edit.
        /// </summary>
        private void ClearScope(string param)
        {
            if (param == FromExpressionKey)
            {
                InvokeChangeScopeCommand(param, () =>
                {
                    EditingService.DoInTransaction(() =>
                    {
                        CurrentItem.FromScope = Repository.CreateNewExpression(Properties.Resources.AdvancedEditor_Scopes_FromColumnName, "");
                        EditingService.ExecuteOnCommit(this,
                            obj =>
                            {
                                obj.UpdateScopeFromViaCurrentItem();
                            });
                    });
                });
                return;
            }

            InvokeChangeScopeCommand(param, () =>
            {
                EditingService.DoInTransaction(() =>
                {
                    CurrentItem.ToScope = Repository.CreateNewExpression(Properties.Resources.AdvancedEditor_Scopes_ToColumnName, "");
                    EditingService.ExecuteOnCommit(this,
                        obj =>
                        {
                            obj.UpdateScopeToViaCurrentItem();
                        });
                });
            });
        }

        private ICommand detachScopeCommand;
        public ICommand DetachScopeCommand
        {
            get
            {
                return detachScopeCommand ?? (detachScopeCommand = new RelayCommand<string>(DetachScope, param => true));
            }
        }

        /// <summary>
        /// Replaces the chosen scope with a new expression object that has the column's name but
        /// keeps the current text. The row then keeps its query without pointing at the scope
        /// object it used before.
        /// </summary>
        private void DetachScope(string param)
        {
            if (param == FromExpressionKey)
            {
                InvokeChangeScopeCommand(param, () =>
                {
                    EditingService.DoInTransaction(() =>
                    {
                        CurrentItem.FromScope = Repository.CreateNewExpression(Properties.Resources.AdvancedEditor_Scopes_FromColumnName, CurrentItem.FromScope.Expression);
                        EditingService.ExecuteOnCommit(this,
                            obj =>
                            {
                                obj.UpdateScopeFromViaCurrentItem();
                            });
                    });
                });
                return;
            }

            InvokeChangeScopeCommand(param, () =>
            {
                EditingService.DoInTransaction(() =>
                {
                    CurrentItem.ToScope = Repository.CreateNewExpression(Properties.Resources.AdvancedEditor_Scopes_ToColumnName, CurrentItem.ToScope.Expression);
                    EditingService.ExecuteOnCommit(this,
                        obj =>
                        {
                            obj.UpdateScopeToViaCurrentItem();
                        });
                });
            });
        }

        /// <summary>
        /// isItemChanging is held for the whole action so CurrentScope*Expression setters do not
        /// rename the frame to Custom and UpdateExpressionFrom/To return at once; the finally block
        /// always clears it.
        /// </summary>
        private void InvokeChangeScopeCommand(string param, Action changeScopeAction)
        {
            RaiseExternalQueryEditorOpening(param);

            isItemChanging = true;
            try
            {
                changeScopeAction();
            }
            finally
            {
                isItemChanging = false;
            }

            RaiseExternalQueryEditorClosed(param);
        }

        private ICommand submitCellExpressionChangesCommand;
        public ICommand SubmitCellExpressionChangesCommand
        {
            get
            {
                return submitCellExpressionChangesCommand ?? (submitCellExpressionChangesCommand = new RelayCommand<string>(SubmitCellExpressionChanges, param => true));
            }
        }

        /// <summary>
        /// Pushes the cell-edited expression of the chosen scope through the repository; any
        /// parameter other than FromScope selects the To scope.
        /// </summary>
        private void SubmitCellExpressionChanges(string param)
        {
            Repository.ApplyExpression(param == FromExpressionKey ? CurrentItem.FromScope : CurrentItem.ToScope);
        }

        private ICommand discardChangesCommand;
        public ICommand DiscardChangesCommand
        {
            get
            {
                return discardChangesCommand ?? (discardChangesCommand = new RelayCommand<string>(DiscardChanges, param => true));
            }
        }

        /// <summary>
        /// Puts the scope's text back from the frame fields, which still hold the value last loaded
        /// from the item.
        /// </summary>
        private void DiscardChanges(string param)
        {
            if (param == FromExpressionKey)
            {
                if (CurrentItem.FromScope != null)
                {
                    CurrentItem.FromScope.Expression = CurrentScopeFromExpression;
                }
            }
            else if (CurrentItem.ToScope != null)
            {
                CurrentItem.ToScope.Expression = CurrentScopeToExpression;
            }
        }

        private ICommand changeNamedExpressionCommand;
        public ICommand ChangeNamedExpressionCommand
        {
            get
            {
                return changeNamedExpressionCommand ??
                       (changeNamedExpressionCommand = new RelayCommand<string>(ChangeNamedExpression, param => true));
            }
        }

        /// <summary>
        /// Re-links the chosen side to the library scope with the same name as the edited named
        /// scope. If no such scope exists a warning is shown and the side keeps its scope. In both
        /// cases the model's pending edits are reverted.
        /// </summary>
        private void ChangeNamedExpression(string param)
        {
            EditingService.DoInTransaction(() =>
            {
                if (param == FromExpressionKey)
                {
                    var changedModel = TryChangeNamedExpression(CurrentItem?.FromScope);

                    if (changedModel != null)
                    {
                        CurrentItem.FromScope = changedModel;
                    }
                }
                else
                {
                    var changedModel = TryChangeNamedExpression(CurrentItem?.ToScope);

                    if (changedModel != null)
                    {
                        CurrentItem.ToScope = changedModel;
                    }
                }

                // The two commit actions are queued in this order, so the scope list is reloaded
                // before the frame is refreshed from the item.
                EditingService.ExecuteOnCommit(this, obj => { obj.ReloadCustomScopes(true); });
                EditingService.ExecuteOnCommit(this, obj => { obj.InvalidateCurrentExpression(); });
            });

            // Name matching is ordinal and case-sensitive; a null model returns null, so the
            // caller leaves that side alone.
            AdvancedScopeExpressionModel TryChangeNamedExpression(AdvancedScopeExpressionModel model)
            {
                if (model == null)
                {
                    return null;
                }

                var changedModel = AvailableCustomScopes.FirstOrDefault(x => string.Equals(x.Name, model.Name));

                if (changedModel == null)
                {
                    Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(Properties.Resources.AdvancedEditor_ChangeNameDialog_Warning_Title,
                        string.Format(Properties.Resources.AdvancedEditor_ChangeNameDialog_Warning_Message, model.Name),
                        DialogButtons.Ok, MessageBoxImage.Warning, DialogButtons.Ok);
                }

                model.RevertChanges();
                return changedModel;
            }
        }

        private ICommand submitExpressionChangesCommand;
        public ICommand SubmitExpressionChangesCommand
        {
            get
            {
                return submitExpressionChangesCommand ?? (submitExpressionChangesCommand = new RelayCommand<string>(SubmitExpressionChanges, param => true));
            }
        }

        /// <summary>
        /// The update is posted at Background priority. It runs after the dispatcher has processed
        /// higher-priority pending work, so the frame text it reads is current.
        /// </summary>
        private void SubmitExpressionChanges(string param)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                (Action)(param == FromExpressionKey ? UpdateExpressionFrom : UpdateExpressionTo));
        }
        #endregion

        private ICommand convertSelectedToAdvancedRuleCommand;
        public ICommand ConvertSelectedToAdvancedRuleCommand
        {
            get => convertSelectedToAdvancedRuleCommand ??
                   (convertSelectedToAdvancedRuleCommand =
                       new SimpleCommand(ConvertSelectedToAdvanced, CanConvertSelected));
        }

        /// <summary>
        /// Conversion is offered for any selected row whose source is not in the default scope
        /// group; a row without a source also qualifies.
        /// </summary>
        private bool CanConvertSelected()
        {
            if (CurrentItem != null) return !(CurrentItem.Source?.ScopeGroup.IsDefault ?? false);
            return false;
        }

        private void ConvertSelectedToAdvanced()
        {
            if (SelectedParts == null)
            {
                return;
            }

            ConvertToAdvancedRules(SelectedParts.OfType<AdvancedConstraintModel>().Where(x => x.IsManaged).ToArray());
        }

        /// <summary>
        /// Turns managed rows into advanced rows. Unless isDropped is set, the rows are first moved
        /// to the top of the working list in ascending priority, each inserted at index 0. Example:
        /// [E, a, r1, b, r2] becomes [r2, r1, E, a, b]. Each row that CreateFromManaged accepts is
        /// deleted and its replacement added, priorities are renumbered, and an Items swap is
        /// queued for commit.
        /// </summary>
        public void ConvertToAdvancedRules(IList<AdvancedConstraintModel> sourceModels, bool isDropped = false)
        {
            var rulesToConvert = sourceModels.OfType<ManagedAdvancedConstraintModel>()
                .OrderBy(x => x.Priority)
                .ToArray();

            var currentRuleType = CurrentRuleType;
            var itemsCollection = Items.ToList();
            if (!isDropped)
            {
                foreach (var rule in rulesToConvert)
                {
                    itemsCollection.Remove(rule);
                    itemsCollection.Insert(0, rule);
                }
            }

            var newItems = new List<IConstraintData>();
            EditingService.DoInTransaction(() =>
            {
                for (uint i = 0; i < rulesToConvert.Length; ++i)
                {
                    var rule = rulesToConvert[i];
                    // A null result means the row cannot be converted; it is skipped and stays
                    // managed.
                    var model = Repository.CreateFromManaged(rule, CurrentRuleType);
                    if (model != null)
                    {
                        Repository.Delete(rule);
                        Repository.Add(model);
                        newItems.Add(model.Source);
                        ReCalculatePriorities(itemsCollection, rule, model);
                        var oldItemList = itemsCollection.ToList();
                        var newItemList = new List<AdvancedConstraintModel> { model };
                        newItemList.AddRange(itemsCollection);
                        newItemList.Remove(rule);
                        RefreshOnCommit(newItemList, currentRuleType, rule, oldItemList);
                    }
                }
            });

            OnConstraintsConverted(newItems);
        }

        /// <summary>
        /// Priority equals the row's index in the working list, with empty placeholders skipped but
        /// still counted. Example: [E, r, b, c] gives the converted model priority 1 and rows b and
        /// c priorities 2 and 3.
        /// </summary>
        private void ReCalculatePriorities(List<AdvancedConstraintModel> itemsCollection,
            ManagedAdvancedConstraintModel model, AdvancedConstraintModel newConstraint)
        {
            for (int i = 0; i < itemsCollection.Count; i++)
            {
                var item = itemsCollection[i];

                if (item is EmptyAdvancedConstraintModel)
                {
                    continue;
                }

                if (item == model)
                {
                    newConstraint.Priority = (uint)i;
                    continue;
                }

                item.Priority = (uint)i;
            }
        }

        private ICommand convertSelectedToBasicRuleCommand;
        public ICommand ConvertSelectedToBasicRuleCommand
        {
            get => convertSelectedToBasicRuleCommand ??
                   (convertSelectedToBasicRuleCommand =
                       new SimpleCommand(ConvertSelectedToBasic, CanConvertSelected));
        }

        /// <summary>
        /// Only non-managed selected rows are passed on; AnalyzeModelForBasicMigration rejects the
        /// whole batch if a managed row gets through.
        /// </summary>
        private void ConvertSelectedToBasic()
        {
            if (SelectedParts == null)
            {
                return;
            }

            ConvertToBasicRules(SelectedParts.OfType<AdvancedConstraintModel>().Where(x => !x.IsManaged).ToArray());
        }

        /// <summary>
        /// Asks the data provider, inside one batch, how each advanced row would migrate to basic
        /// rules. A missing rule type, an empty or null input, or any row without rule data or
        /// already managed gives the failure sentinel. The first row that fails stops the loop and
        /// returns the sentinel, and the finally block still ends the batch.
        /// </summary>
        private Dictionary<AdvancedConstraintModel, RuleMigrationResult> AnalyzeModelForBasicMigration(IList<AdvancedConstraintModel> models)
        {
            if (CurrentRuleType == null || models == null || !models.Any() ||
                models.Any(x => x?.Rule?.RuleData == null || x.IsManaged))
            {
                return GetEmptyBasicMigrationResult();
            }

            var result = new Dictionary<AdvancedConstraintModel, RuleMigrationResult>();

            Document.DataProvider.BeginBatchMigration();
            try
            {
                foreach (var cm in models)
                {
                    // The copy keeps the original name and records the row's scope expressions, so
                    // the migration result can be matched back to the source row.
                    var rule = cm.Rule.RuleData.Copy(true);
                    rule.Name = cm.Rule.RuleData.Name;
                    rule.OriginalScopeExpression1 = cm.FromScope.Expression;
                    if (rule.IsBinaryRule)
                    {
                        var toScopeExpression = cm.ToScope.Expression;
                        // A default named To scope may use the Same keywords. "Not Same" is
                        // replaced before "Same" so the shorter pattern does not break the longer
                        // one. Example: From "Net1" and To "Not Same" gives "Not (Net1)".
                        if (cm.ToScope.IsNamedExpression && cm.ToScope.IsDefault)
                        {
                            var fromScopeExpression = cm.FromScope.Expression ?? string.Empty;
                            toScopeExpression = cm.ToScope.Expression ?? string.Empty;
                            var reNotSame = new Regex("Not Same", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                            toScopeExpression = reNotSame.Replace(toScopeExpression, "Not (" + fromScopeExpression + ")");

                            var reSame = new Regex("Same", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                            toScopeExpression = reSame.Replace(toScopeExpression, fromScopeExpression ?? "");
                        }

                        rule.OriginalScopeExpression2 = toScopeExpression;
                    }

                    var migrationResult = Document.DataProvider.GetBasicMigrationResult(Document, rule);

                    if (migrationResult == RuleMigrationResult.FailResult)
                    {
                        return GetEmptyBasicMigrationResult();
                    }

                    result.Add(cm, migrationResult);
                }
            }
            finally
            {
                Document.DataProvider.EndBatchMigration();
            }


            return result;
        }

        /// <summary>
        /// A one-entry map whose value is FailResult; callers only need it to fail the
        /// Any(FailResult) check in ConvertToBasicRules.
        /// </summary>
        private Dictionary<AdvancedConstraintModel, RuleMigrationResult> GetEmptyBasicMigrationResult()
        {
            return new Dictionary<AdvancedConstraintModel, RuleMigrationResult>
                {{new EmptyAdvancedConstraintModel(), RuleMigrationResult.FailResult}};
        }

        /// <summary>
        /// Returns false after the error dialog or when the user declines, reloading rows from the
        /// repository in both cases. Returns true only after the changes are saved and
        /// ConstraintsConverted is raised with the new constraint sets.
        /// </summary>
        public bool ConvertToBasicRules(IList<AdvancedConstraintModel> sourceModels)
        {
            var modelToMigrationResult = AnalyzeModelForBasicMigration(sourceModels);
            if (modelToMigrationResult.Any(x => x.Value == RuleMigrationResult.FailResult))
            {
                Document.DialogsProvider.ShowErrorDialog(Properties.Resources.AdvancedEditor_MigrationError_Message, Properties.Resources.Dialog_ConvertToBasic_Title);
                ReloadData();
                return false;
            }

            if (!ShowMigrationToBasicConfirmationDialog(modelToMigrationResult)) //NOTE: Show конфирм here
            {
                ReloadData();
                return false;
            }

            var newModels = SaveMigrationToBasicChanges(sourceModels, modelToMigrationResult);
            OnConstraintsConverted(newModels);
            return true;
        }

        /// <summary>
        /// Shows the total number of source rules and resulting rules. The stronger message is used
        /// when any result rule goes to the default set with a rule type the default set already
        /// has.
        /// </summary>
        private bool ShowMigrationToBasicConfirmationDialog(Dictionary<AdvancedConstraintModel, RuleMigrationResult> modelToMigrationResult)
        {
            var sourceCount = modelToMigrationResult.Sum(x => x.Value.SourceRulesCount);
            var resultCount = modelToMigrationResult.Sum(x => x.Value.ResultRulesCount);
            string message = string.Format(Properties.Resources.AdvancedEditor_MigrationConfirm_Message,
                sourceCount, resultCount, Environment.NewLine);

            if (modelToMigrationResult.Any(x => x.Value.ResultData.ContainsKey(Document.DefaultSet)))
            {
                var defaultRuleTypes =
                    Document.DefaultSet.Rules.Select(x => x.RuleType).ToArray();

                if (
                    modelToMigrationResult.Where(x => x.Value.ResultData.ContainsKey(Document.DefaultSet))
                        .SelectMany(x => x.Value.ResultData[Document.DefaultSet])
                        .Any(rule => defaultRuleTypes.Contains(rule.RuleType)))
                {
                    message = string.Format(Properties.Resources.AdvancedEditor_MigrationWithDefaultConfirm_Message,
                        sourceCount, resultCount, Environment.NewLine);
                }
            }

            return Document.DialogsProvider.ShowConfirmDialog(message, Properties.Resources.Dialog_ConvertToBasic_Title);
        }

        /// <summary>
        /// Applies the migration inside one transaction: each source row is deleted, then the
        /// result's basic scopes, scope groups and rules are added. Names of the converted rows are
        /// left out of the taken-name set, so their rules may reuse those names.
        /// </summary>
        private List<IConstraintData> SaveMigrationToBasicChanges(
            IEnumerable<AdvancedConstraintModel> sourceModels,
            Dictionary<AdvancedConstraintModel, RuleMigrationResult> modelToMigrationResult)
        {
            var currentRuleType = CurrentRuleType;
            var itemsCollection = Items.ToList();
            var newItems = new List<IConstraintData>();

            var excludedNames = sourceModels.Select(x => x.Name).ToArray();
            var ruleNames = new HashSet<string>(Document.AllRulesFlatList.Select(x => x.Name)
                .Where(x => !excludedNames.Contains(x)));
            EditingService.DoInTransaction(() =>
            {
                var createdConstraintSets = new HashSet<IConstraintData>();
                foreach (var migrationInfo in modelToMigrationResult)
                {
                    var model = migrationInfo.Key;
                    var migrationResult = migrationInfo.Value;
                    Repository.Delete(model);

                    foreach (var scopeData in migrationResult.ScopePartsData)
                    {
                        Repository.AddBasicScope(scopeData);
                    }

                    foreach (var scopeGroupData in migrationResult.ScopeGroupData)
                    {
                        Repository.AddScopeGroup(scopeGroupData);
                    }

                    foreach (var ruleData in migrationResult.ResultData)
                    {
                        var constraintSet = ruleData.Key;
                        foreach (var rule in ruleData.Value)
                        {
                            // A name already taken is made unique unless the rule is a mirror
                            // copy; each final name is recorded so later rules in the same batch
                            // avoid it too.
                            if (ruleNames.Contains(rule.Name) && !rule.IsMirrorCopy)
                            {
                                rule.Name = DocumentDefaultsService.GenerateUniqueRuleName(rule.Name, ruleNames);
                            }

                            ruleNames.Add(rule.Name);
                            Repository.AddRuleToBasicConstraint(constraintSet, rule);
                        }

                        // A result constraint set is added to the document only if it is new, is
                        // not the default set, and was not already added for an earlier row in
                        // this batch.
                        if (!Document.Constraints.Contains(constraintSet) && constraintSet != Document.DefaultSet &&
                            !createdConstraintSets.Contains(constraintSet))
                        {
                            Repository.AddBasicConstraint(constraintSet);
                            createdConstraintSets.Add(constraintSet);
                        }

                        newItems.Add(constraintSet);
                    }

                    // Each row queues its own Items swap built from the list as it was before the
                    // transaction, with only that row removed.
                    var oldItemList = itemsCollection.ToList();
                    var newItemList = itemsCollection.ToList();
                    newItemList.Remove(model);
                    RefreshOnCommit(newItemList, currentRuleType, model, oldItemList);
                }
            });
            return newItems;
        }

        /// <summary>
        /// The forward delegate swaps in the new list, recounts rules, tells other views that the
        /// converted row's rule data is gone unless it was in the default scope group, and
        /// refreshes. The reverse delegate restores the old list and refreshes.
        /// </summary>
        private void RefreshOnCommit(List<AdvancedConstraintModel> newItemList, AdvancedRuleTypeModel currentRuleType,
            AdvancedConstraintModel model, List<AdvancedConstraintModel> oldItemList)
        {
            EditingService.ExecuteOnCommit(this,
                obj =>
                {
                    obj.Items.ReplaceAllSuppressChangeEvents(newItemList);
                    currentRuleType.ReCalculateRulesCount();
                    if (model?.Rule != null)
                    {
                        if (!(model.Source?.ScopeGroup.IsDefault ?? false))
                        {
                            Messenger.Send(new RemoveRuleDataMessage(obj, model.Rule.RuleData));
                        }
                    }
                    obj.RefreshData();
                },
                obj =>
                {
                    obj.Items.ReplaceAllSuppressChangeEvents(oldItemList);
                    currentRuleType.ReCalculateRulesCount();
                    obj.RefreshData();
                });
        }

        /// <summary>
        /// Reacts to rule data removed by another view. Messages from this view are ignored because
        /// this view has already updated its list, and so are messages for other rule types.
        /// </summary>
        private void OnRemoveRuleDataMessage(RemoveRuleDataMessage message)
        {
            if (message.Sender == this || CurrentRuleType == null || message.RuleData == null)
            {
                return;
            }

            if (message.RuleData.RuleType != CurrentRuleType.RuleType)
            {
                return;
            }

            CurrentRuleType.ReCalculateRulesCount();
            RefreshData();
        }

        #region AvailableRuleTypes

        private ICommand navigateToBasicRuleCommand;
        public ICommand NavigateToBasicRuleCommand
        {
            get => navigateToBasicRuleCommand ??
                   (navigateToBasicRuleCommand =
                       new SimpleCommand(NavigateToBasicRule, CanNavigateToBasicRule));
        }

        /// <summary>
        /// Moves to the basic view with an identity filter on the current rule's data.
        /// </summary>
        private void NavigateToBasicRule()
        {
            var identityName = CurrentRule.RuleData.Identity.ToString();
            NavigationService.NavigateToRule($"Identity={identityName}");
        }

        private bool CanNavigateToBasicRule()
        {
            return CurrentItem != null && CurrentRule?.RuleData != null;
        }

        private IVisualStatesService visualStatesService;

        public IVisualStatesService VisualStatesService =>
            visualStatesService ?? (visualStatesService = Container.Resolve<IVisualStatesService>());

        #endregion AvailableRuleTypes

        private BaseRule currentRule;

        /// <summary>
        /// Moves the property-change listener from the old rule data to the new one; only
        /// BaseRuleData instances get a listener. The two derived properties are re-raised because
        /// both depend on the current rule.
        /// </summary>
        public BaseRule CurrentRule
        {
            get { return currentRule; }
            set
            {
                var oldRuleData = currentRule?.RuleData as Implementation.Rules.BaseRuleData;
                if (oldRuleData != null)
                {
                    EditingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, oldRuleData,
                        CurrentRuleDataPropertiesChangedHandler);
                }

                Set(ref currentRule, value);

                var newRuleData = currentRule?.RuleData as Implementation.Rules.BaseRuleData;
                if (newRuleData != null)
                {
                    EditingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, newRuleData,
                        CurrentRuleDataPropertiesChangedHandler);
                }

                OnPropertyChanged("AvailableConstraintSetsByCurrentRule");
                OnPropertyChanged("IsSimpleRule");
            }
        }

        private void CurrentRuleDataPropertiesChangedHandler(IObjectPropertiesChangeMessage message)
        {
            RaiseRuleDataPropertiesChanged(message);
        }

        private AdvancedRuleTypeModel currentSelectedAvailableRule;

        public AdvancedRuleTypeModel CurrentRuleType
        {
            get { return currentSelectedAvailableRule; }
            set
            {
                SetAndRun(ref currentSelectedAvailableRule, value, OnCurrentRuleTypeChanged);
            }
        }

        /// <summary>
        /// Rebuilds the columns for the new type inside a BeginUpdateColumns/EndUpdateColumns pair.
        /// Rule-specific columns are removed, the default set is kept, the To column is shown only
        /// for binary types, and the new rule's columns are added. Rows are then reloaded, and the
        /// violation column is shown only if a loaded row has violations. toScopeColumn and
        /// violationColumnViewModel come from Initialize, so it must have run.
        /// </summary>
        private void OnCurrentRuleTypeChanged()
        {
            SearchByColumnModel = null;

            RaiseBeginUpdateColumns();
            if (CurrentRuleType != null)
            {
                var defaultRules = defaultSetOfColumns;
                toScopeColumn.IsVisible = CurrentRuleType.IsBinaryRule;

                foreach (var columnViewModel in Columns.Where(x => !defaultRules.Contains(x)).ToArray())
                {
                    Columns.Remove(columnViewModel);
                }

                Columns.AddRange(ColumnSetManager.BuildGridColumnsForRule(CurrentRuleType?.Key));
            }
            else
            {
                foreach (var columnViewModel in Columns.Where(x => !defaultSetOfColumns.Contains(x)).ToArray())
                {
                    Columns.Remove(columnViewModel);
                }
            }

            RaiseEndUpdateColumns();

            ReloadData();

            violationColumnViewModel.IsVisible = Items.Any(x => x.HasConstraintViolations);
        }

        /// <summary>
        /// A full reload that also clears the selection. Handlers are detached before the clear and
        /// attached after the add, so each row has one RuleChanged subscription. ItemsView is
        /// refreshed after the change events are suppressed so the grid filter runs again.
        /// </summary>
        private void ReloadData()
        {
            RefreshData(() =>
            {
                CurrentItem = null;

                using (Items.DeclareSuppressChangeEventsBlock())
                {
                    Items.ForEach(RemoveConstraintHandlers);
                    Items.Clear();
                    if (CurrentRuleType != null)
                    {
                        var items = Repository.GetItems(CurrentRuleType);


                        Items.AddRange(items);
                        Items.ForEach(AddConstraintHandlers);
                    }
                }

                ItemsView.Refresh();
            });
        }

        private ICollectionView availableRuleTypesView;
        /// <summary>
        /// Created on first use and reused afterwards.
        /// </summary>
        public ICollectionView AvailableRuleTypesView => availableRuleTypesView ?? (availableRuleTypesView = GetAvailableRuleTypesCollectionView());

        private RuleTypeDropHandlerModel ruleTypeDropHandler;
        public RuleTypeDropHandlerModel RuleTypeDropHandler
        {
            get { return ruleTypeDropHandler; }
            private set { Set(ref ruleTypeDropHandler, value); }
        }

        /// <summary>
        /// Search is a case-insensitive substring match over all rule values, or over one column
        /// when a search-by-column is set. Empty placeholder rows and objects that are not
        /// constraint rows always pass.
        /// </summary>
        public bool OnFilter(object obj)
        {
            var rule = obj as AdvancedConstraintModel;
            if (rule != null)
            {
                if (string.IsNullOrEmpty(SearchString) || obj is EmptyAdvancedConstraintModel)
                {
                    return true;
                }

                var searchStringToLower = SearchString.ToLower();
                if (SearchByColumnModel == null)
                {
                    return rule.GetRuleValues().ToLower().Contains(searchStringToLower);
                }

                return rule.GetRuleValue(SearchByColumnModel.PropertyKey)
                    .ToLower().Contains(searchStringToLower);
            }

            return true;
        }



        /// <summary>
        /// Recounts every rule type, then selects the Clearance type, or none if it is absent; the
        /// setter reloads columns and rows.
        /// </summary>
        public override void Reload()
        {
            foreach (var availableRule in availableRuleTypes)
            {
                availableRule.ReCalculateRulesCount();
            }

            CurrentRuleType = availableRuleTypes.FirstOrDefault(x => x.RuleType == RuleType.Clearance);
        }

        /// <summary>
        /// Reloads rows but keeps the selection: after the reload, the row whose Source equals the
        /// old selection's Source is selected again, if there is one.
        /// </summary>
        private void RefreshData()
        {
            RefreshData(() =>
            {
                var oldCurrentItem = CurrentItem;
                CurrentItem = null;
                using (Items.DeclareSuppressChangeEventsBlock())
                {
                    Items.ForEach(RemoveConstraintHandlers);
                    Items.Clear();
                    if (CurrentRuleType != null)
                    {
                        Items.AddRange(Repository.GetItems(CurrentRuleType));

                        Items.ForEach(AddConstraintHandlers);
                    }
                }

                if (oldCurrentItem?.Source != null)
                {
                    CurrentItem = Items.FirstOrDefault(x => Equals(x.Source, oldCurrentItem.Source));
                }
            });
        }

        /// <summary>
        /// Each row's rules drop their cached display values and convert before the base class is
        /// told the unit system changed.
        /// </summary>
        public override void ChangeUnitSystem()
        {
            foreach (var item in Items)
            {
                foreach (var rule in ((AdvancedConstraintModel)item).Rules)
                {
                    rule.ResetDisplayValues();
                    rule.OnChangeUnitSystem();
                }
            }

            OnUnitSystemChanged();
        }

        /// <summary>
        /// Removes the subscriptions made in Initialize and OnViewSelectedStateChanged and detaches
        /// row handlers before the rows are cleared.
        /// </summary>
        public override void UnloadData()
        {
            if (RuleTypeDropHandler != null)
            {
                RuleTypeDropHandler.OnDrop -= OnDropRulesTypes;
            }

            ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
            ViolationService.OnDocumentViolationResultsChanged -= OnDocumentViolationResultsChanged;
            NavigationService.OnRuleNavigation -= RuleNavigationHandler;
            NavigationService.OnConstraintNavigation -= ConstraintNavigationHandler;
            Messenger?.Unregister<RemoveRuleDataMessage>(this, OnRemoveRuleDataMessage);
            Messenger?.Unregister<SearchByColumnMessage>(this, OnSearchByColumnMessage);
            Items.ForEach(RemoveConstraintHandlers);
            CurrentItem = null;
            Items.Clear();
        }

        /// <summary>
        /// Nothing to do when there are no violations and the column is already hidden. Otherwise
        /// visibility is recomputed from the current rows, and CurrentItem is assigned again
        /// afterwards so the selection is the same as before the column update.
        /// </summary>
        private void OnDocumentViolationResultsChanged(object sender, EventArgs e)
        {
            if (!ViolationService.HasViolations && !violationColumnViewModel.IsVisible)
            {
                return;
            }

            var tempCurrentModel = CurrentItem;
            RaiseBeginUpdateColumns();
            try
            {
                violationColumnViewModel.IsVisible = Items.Any(x => x.HasConstraintViolations);
            }
            finally
            {
                RaiseEndUpdateColumns();
            }
            CurrentItem = tempCurrentModel;
        }

        private void OnDocumentValidationResultsChanged(object sender, Validation.Interfaces.ValidationEventArgs e)
        {
            ValidationConclusion = e.ValidationBrief?.Conclusions;
            NotifyValidationPropertiesPanel();
        }

        /// <summary>
        /// This is the shared default view of the collection. Rule types are grouped by class,
        /// ordered by Position, and filtered by the search string.
        /// </summary>
        private ICollectionView GetAvailableRuleTypesCollectionView()
        {
            var view = CollectionViewSource.GetDefaultView(availableRuleTypes);
            view.GroupDescriptions.Add(new PropertyGroupDescription("RuleClassType"));
            view.SortDescriptions.Add(new SortDescription("Position", ListSortDirection.Ascending));
            view.Filter += AvailableRuleTypesFilter;

            return view;
        }

        /// <summary>
        /// The first selection picks the Clearance type and loads the custom scopes. Later
        /// selections only bring managed rules up to date with changes made elsewhere.
        /// </summary>
        public override void NotifyViewSelected()
        {
            base.NotifyViewSelected();
            if (!IsLoaded)
            {
                CurrentRuleType = availableRuleTypes.FirstOrDefault(x => x.RuleType == RuleType.Clearance);

                ReloadCustomScopes(false);
                IsLoaded = true;
            }
            else
            {
                UpdateManagedRules();
            }
        }

        public override string ViewDisplayName => "Advanced";

        public override ConstraintsViewType ViewType => ConstraintsViewType.Advanced;

        public override Abstractions.Integrations.IppIntegrations.ObjectType GetNotificationObjectType()
        {
            return Abstractions.Integrations.IppIntegrations.ObjectType.Advanced;
        }

        public AdvancedViewStates ViewStates => VisualStatesService.AdvancedViewStates;

        public override string AnaliticDisplayName => this.ViewDisplayName;

        /// <summary>
        /// Column-search messages are handled only while this view is selected.
        /// </summary>
        protected override void OnViewSelectedStateChanged()
        {
            if (IsSelected)
            {
                Messenger?.Register<SearchByColumnMessage>(this, OnSearchByColumnMessage);
            }
            else
            {
                Messenger?.Unregister<SearchByColumnMessage>(this, OnSearchByColumnMessage);
            }
        }

        public new AdvancedRepository Repository => base.Repository as AdvancedRepository;

        public IDialogsProvider DialogsProvider => Document?.DialogsProvider;

        public IDataProvider DataProvider => Document?.DataProvider;

        public IHelpWidgetService HelpWidgetService => VisualStatesService.GetWidgetService();

        /// <summary>
        /// Detaches from the outgoing row before the selection changes, so the old row no longer
        /// drives the editor frame.
        /// </summary>
        protected override void OnCurrentItemChanging()
        {
            if (CurrentItem != null)
            {
                UnsubscribeOnCurrentItemPropertyChanged(CurrentItem);
            }
        }

        /// <summary>
        /// Loads the rule and the frame text from the new row with isItemChanging set, so the
        /// loaded text does not rename the frame to Custom. A null selection blanks all four frame
        /// fields.
        /// </summary>
        protected override void OnCurrentItemChanged()
        {
            if (CurrentItem != null)
            {
                isItemChanging = true;

                try
                {
                    CurrentRule = CurrentItem.Rule;
                    InvalidateCurrentExpression();
                    SubscribeOnCurrentItemPropertyChanged(CurrentItem);
                }
                finally
                {
                    isItemChanging = false;
                }
            }
            else
            {
                CurrentScopeFromExpression = string.Empty;
                CurrentScopeToExpression = string.Empty;
                CurrentScopeFromName = string.Empty;
                CurrentScopeToName = string.Empty;
            }

            OnPropertyChanged(nameof(IsEmptySelectionMode));
            OnPropertyChanged(nameof(IsCurrentRuleManaged));
            base.OnCurrentItemChanged();
        }

        private void SubscribeOnCurrentItemPropertyChanged(AdvancedConstraintModel constraintModel)
        {
            constraintModel.PropertyChanged += OnCurrentItemPropertyChanged;
            constraintModel.FromScopePropertyChanged += OnCurrentItemFromScopePropertyChanged;
            constraintModel.ToScopePropertyChanged += OnCurrentItemToScopePropertyChanged;
        }

        private void UnsubscribeOnCurrentItemPropertyChanged(AdvancedConstraintModel constraintModel)
        {
            constraintModel.PropertyChanged -= OnCurrentItemPropertyChanged;
            constraintModel.FromScopePropertyChanged -= OnCurrentItemFromScopePropertyChanged;
            constraintModel.ToScopePropertyChanged -= OnCurrentItemToScopePropertyChanged;
        }

        /// <summary>
        /// Copies the row's From or To scope into the frame when the row reports that the scope
        /// changed, and returns early if that scope is now null. UpdateScopes then re-raises all
        /// four frame properties, whatever property name the row reported.
        /// </summary>
        private void OnCurrentItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CurrentItem != null)
            {
                switch (e.PropertyName)
                {
                    case FromExpressionKey:
                    {
                        if (CurrentItem.FromScope == null)
                        {
                            return;
                        }

                        UpdateScopeFromViaCurrentItem();
                        break;
                    }
                    case ToExpressionKey:
                    {
                        if (CurrentItem.ToScope == null)
                        {
                            return;
                        }

                        CurrentScopeToName = CurrentItem.ToScope.Name;
                        CurrentScopeToExpression = CurrentItem.ToScope.Expression;
                        break;
                    }
                }
            }

            UpdateScopes();
        }

        /// <summary>
        /// Only Expression changes are copied; the sender is the row's From scope model.
        /// </summary>
        private void OnCurrentItemFromScopePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var scope = (AdvancedScopeExpressionModel)sender;

            if (args.PropertyName == "Expression")
            {
                CurrentScopeFromExpression = scope.Expression;
            }
        }

        private void OnCurrentItemToScopePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var scope = (AdvancedScopeExpressionModel)sender;
            if (args.PropertyName == "Expression")
            {
                CurrentScopeToExpression = scope.Expression;
            }
        }

        /// <summary>
        /// Frame name shown once the text has been edited by hand and no longer matches a named
        /// scope.
        /// </summary>
        private const string CustomExpressionName = "Custom";

        /// <summary>
        /// These keys are command parameters from the view and also the property names the row
        /// raises for scope changes, and the field names of the From and To columns.
        /// </summary>
        public const string FromExpressionKey = "FromScope";
        public const string ToExpressionKey = "ToScope";
        /// <summary>
        /// Parameter marking a grid-cell edit of the From scope, as opposed to the editor frame.
        /// </summary>
        public const string FromCellExpressionKey = "FromCell";
        public const string FromSelectedExpressionKey = "FromSelected";

        private string currentScopeFromName;

        public string CurrentScopeFromName
        {
            get { return currentScopeFromName; }
            set { Set(ref currentScopeFromName, value); }
        }

        /// <summary>
        /// Frame copy of the From expression; writing it does not change the row. Any write outside
        /// isItemChanging sets the name to Custom, marking the text as a hand edit.
        /// </summary>
        private string currentScopeFromExpression;

        public string CurrentScopeFromExpression
        {
            get { return currentScopeFromExpression; }
            set
            {
                SetAndRun(ref currentScopeFromExpression, value,
                    () =>
                    {
                        if (!isItemChanging)
                        {
                            CurrentScopeFromName = CustomExpressionName;
                        }
                    });
            }
        }

        private string currentScopeToName;

        public string CurrentScopeToName
        {
            get { return currentScopeToName; }
            set { Set(ref currentScopeToName, value); }
        }

        /// <summary>
        /// Shared guard for programmatic updates. While it is set, frame writes keep their names,
        /// and UpdateExpressionFrom and UpdateExpressionTo return without running again.
        /// </summary>
        private bool isItemChanging;
        private string currentScopeToExpression;

        public string CurrentScopeToExpression
        {
            get { return currentScopeToExpression; }
            set
            {
                SetAndRun(ref currentScopeToExpression, value, () =>
                {
                    if (!isItemChanging)
                    {
                        CurrentScopeToName = CustomExpressionName;
                    }
                });
            }
        }

        /// <summary>
        /// Builds a new collection instead of editing the old one, so bindings get a single
        /// property change.
        /// </summary>
        private void ReloadCustomScopes(bool notifyView)
        {
            AvailableCustomScopes =
                new ObservableCollection<AdvancedScopeExpressionModel>(Repository.GetCustomScopes(true));

            if (notifyView)
            {
                NotifyViewChanged();
            }
        }

        /// <summary>
        /// "Same" becomes the first expression and "Not Same" becomes Not (first); matching ignores
        /// case and any other text is returned unchanged. Example: ("not same", "A") gives "Not
        /// (A)".
        /// </summary>
        private string ReplacePredefinedExpressions(string currentExpression, string firstExpression)
        {
            if (string.Equals(currentExpression, "Same", StringComparison.OrdinalIgnoreCase))
            {
                currentExpression = firstExpression;
            }

            if (string.Equals(currentExpression, "Not Same", StringComparison.OrdinalIgnoreCase))
            {
                currentExpression = $"Not ({firstExpression})";
            }

            return currentExpression;
        }

        private bool isFromFrameFocused;
        /// <summary>
        /// Losing focus with frame text that differs from the row commits the edit. The field is
        /// cleared before UpdateExpressionFrom runs, so a nested set to false caused by its dialogs
        /// returns at the equality check.
        /// </summary>
        public bool IsFromFrameFocused
        {
            get { return isFromFrameFocused; }
            set
            {
                if (isFromFrameFocused == value)
                {
                    return;
                }

                if (CurrentItem != null && isFromFrameFocused && !value)
                {
                    if (!string.Equals(CurrentScopeFromExpression, CurrentItem?.FromScope?.Expression))
                    {
                        isFromFrameFocused = false;
                        UpdateExpressionFrom();
                        return;
                    }
                }

                isFromFrameFocused = value;
            }
        }

        /// <summary>
        /// A row that is not a named expression gets the frame text directly. For a named scope the
        /// user chooses: Discard reloads the frame from the row, Replace overwrites the named
        /// scope, and CreateNew saves the text as a new library scope and points the row at it,
        /// reloading the frame if nothing was added.
        /// </summary>
        public void UpdateExpressionFrom()
        {
            if (isItemChanging)
            {
                return;
            }

            isItemChanging = true;
            try
            {
                if (!CurrentItem.FromScope.IsNamedExpression)
                {
                    Repository.SetExpression(CurrentItem.FromScope, CurrentScopeFromExpression);
                    return;
                }

                var answer = DialogsProvider?.OpenQueryExistDialog(!CurrentItem.FromScope.IsDefault);

                switch (answer)
                {
                    case ModifiedQueryActions.Discard:
                        UpdateScopeFromViaCurrentItem();
                        break;
                    case ModifiedQueryActions.Replace:
                        Repository.SetExpression(CurrentItem.FromScope, CurrentScopeFromExpression);
                        break;
                    case ModifiedQueryActions.CreateNew:

                        AdvancedScopeExpressionModel addedItem = OpenCustomScopeManagerWithNewItem(Repository.GenerateUniqueScopeName(), CurrentScopeFromExpression);
                        if (addedItem != null)
                        {

                            // Name is set before expression; with isItemChanging held, the
                            // expression write does not turn the name back into Custom.
                            CurrentItem.SetFromScope(addedItem);
                            CurrentScopeFromName = addedItem.Name;
                            CurrentScopeFromExpression = addedItem.Expression;
                        }
                        else
                        {
                            UpdateScopeFromViaCurrentItem();
                        }
                        break;
                }
            }
            finally
            {
                isItemChanging = false;
            }
        }

        private void UpdateScopeFromViaCurrentItem()
        {
            CurrentScopeFromName = CurrentItem.FromScope.Name;
            CurrentScopeFromExpression = CurrentItem.FromScope.Expression;
        }

        private void UpdateScopeToViaCurrentItem()
        {
            CurrentScopeToName = CurrentItem.ToScope.Name;
            CurrentScopeToExpression = CurrentItem.ToScope.Expression;
        }

        private bool isToFrameFocused;
        public bool IsToFrameFocused
        {
            get { return isToFrameFocused; }
            set
            {
                if (isToFrameFocused == value)
                {
                    return;
                }

                if (CurrentItem != null && isToFrameFocused && !value)
                {
                    if (!string.Equals(CurrentScopeToExpression, CurrentItem?.ToScope?.Expression))
                    {
                        isToFrameFocused = false;
                        UpdateExpressionTo();
                        return;
                    }
                }

                isToFrameFocused = value;
            }
        }

        /// <summary>
        /// Same flow as UpdateExpressionFrom for the To side; without a dialogs provider the answer
        /// is Discard, which reloads the frame from the row.
        /// </summary>
        public void UpdateExpressionTo()
        {
            if (isItemChanging)
            {
                return;
            }

            isItemChanging = true;
            try
            {
                if (!CurrentItem.ToScope.IsNamedExpression)
                {
                    Repository.SetExpression(CurrentItem.ToScope, CurrentScopeToExpression);
                    return;
                }

                var answer = DialogsProvider?.OpenQueryExistDialog(!CurrentItem.ToScope.IsDefault) ??
                             ModifiedQueryActions.Discard;

                switch (answer)
                {
                    case ModifiedQueryActions.Discard:
                        UpdateScopeToViaCurrentItem();
                        break;
                    case ModifiedQueryActions.Replace:
                        Repository.SetExpression(CurrentItem.ToScope, CurrentScopeToExpression);
                        break;
                    case ModifiedQueryActions.CreateNew:

                        AdvancedScopeExpressionModel addedItem = OpenCustomScopeManagerWithNewItem(Repository.GenerateUniqueScopeName(), CurrentScopeToExpression);
                        if (addedItem != null)
                        {

                            CurrentItem.SetToScope(addedItem);
                            CurrentScopeToName = addedItem.Name;
                            CurrentScopeToExpression = addedItem.Expression;
                        }
                        else
                        {
                            CurrentScopeToName = CurrentItem.ToScope.Name;
                            CurrentScopeToExpression = CurrentItem.ToScope.Expression;
                        }
                        break;
                }
            }
            finally
            {
                isItemChanging = false;
            }
        }

        /// <summary>
        /// Edits a scope model directly with the helper and applies the result through the
        /// repository only when the helper reports a change.
        /// </summary>
        private void SetCurrentItemScopeExpressionFromHelper(AdvancedScopeExpressionModel model)
        {
            if (model == null)
            {
                return;
            }

            var expression = model.Expression;
            var isChanged = DialogsProvider?.OpenExpressionHelper(model.Expression, out expression) ?? false;

            if (isChanged)
            {
                model.Expression = expression;
                Repository.ApplyExpression(model);
            }
        }

        private void SetCurrentItemScopeExpressionFromBuilder(AdvancedScopeExpressionModel model)
        {
            if (model == null)
            {
                return;
            }

            var expression = string.Empty;
            var isChanged = DialogsProvider?.OpenExpressionBuilder(out expression) ?? false;

            if (isChanged)
            {
                model.Expression = expression;
                Repository.ApplyExpression(model);
            }
        }

        /// <summary>
        /// Raises change notifications for all four frame properties without changing their values,
        /// so bindings read them again.
        /// </summary>
        public void UpdateScopes()
        {
            OnPropertyChanged(nameof(CurrentScopeFromExpression));
            OnPropertyChanged(nameof(CurrentScopeFromName));
            OnPropertyChanged(nameof(CurrentScopeToExpression));
            OnPropertyChanged(nameof(CurrentScopeToName));
        }

        /// <summary>
        /// Expression is written before name for each side, so a Custom name set by the expression
        /// setter is then replaced by the scope's real name. A null selection leaves the frame as
        /// it is.
        /// </summary>
        private void InvalidateCurrentExpression()
        {
            if (CurrentItem != null)
            {
                CurrentScopeFromExpression = CurrentItem.FromScope?.Expression;
                CurrentScopeFromName = CurrentItem.FromScope?.Name;
                CurrentScopeToExpression = CurrentItem.ToScope?.Expression;
                CurrentScopeToName = CurrentItem.ToScope?.Name;
            }
        }

        private bool isAvailableConstraintSetsByCurrentRule;
        public bool IsAvailableConstraintSetsByCurrentRule
        {
            get { return isAvailableConstraintSetsByCurrentRule; }
            set { Set(ref isAvailableConstraintSetsByCurrentRule, value); }
        }

        /// <summary>
        /// Reading this property also updates IsAvailableConstraintSetsByCurrentRule: false with no
        /// rule, otherwise whether any set matches the rule's supported group types.
        /// </summary>
        public IConstraintSetData[] AvailableConstraintSetsByCurrentRule
        {
            get
            {
                if (CurrentRule == null)
                {
                    IsAvailableConstraintSetsByCurrentRule = false;
                    return null;
                }

                var constraintSets = Document.GetConstraintSetsByGroupTypes(CurrentRule.SupportedScopeGroups);
                IsAvailableConstraintSetsByCurrentRule = constraintSets.Any();
                return constraintSets;
            }
        }

        public event EventHandler<ConstraintsConvertedEventArgs> ConstraintsConverted;

        private void OnConstraintsConverted(IEnumerable<IConstraintData> models)
        {
            ConstraintsConverted?.Invoke(this, new ConstraintsConvertedEventArgs(models));
        }

        public CrossProbeOptions CrossProbeOptions => mainViewModel?.CrossProbeOptions;

        public bool IsSyncRequired => mainViewModel?.IsSyncRequired ?? false;

        public bool IsSimpleRule => CurrentRule?.IsSimple ?? false;

        private object selectedPart;
        public object SelectedPart
        {
            get { return selectedPart; }
            set { Set(ref selectedPart, value); }
        }

        public IList SelectedParts { get; set; }

        /// <summary>
        /// The document's scopes are copied into observable collections once, on first read.
        /// </summary>
        private IReadOnlyDictionary<ScopeType, ObservableCollectionEx<IScopeData>> availableScopes;
        public IReadOnlyDictionary<ScopeType, ObservableCollectionEx<IScopeData>> AvailableScopes =>
            availableScopes ?? (availableScopes = Document.AvailableScopes.ToDictionary(x => x.Key,
                x => new ObservableCollectionEx<IScopeData>(x.Value)));

        public IReadOnlyList<IScopeData> AvailableScopesList => Document.AllAvailableScopes;

        private ObservableCollection<AdvancedScopeExpressionModel> availableCustomScopes;
        public ObservableCollection<AdvancedScopeExpressionModel> AvailableCustomScopes
        {
            get { return availableCustomScopes; }
            private set { Set(ref availableCustomScopes, value); }
        }

        /// <summary>
        /// A row counts as managed by its own flag; with no selection the result is false.
        /// </summary>
        public bool IsCurrentRuleManaged => CurrentItem?.IsManaged ?? false;

        /// <summary>
        /// True with no selection or with the empty placeholder row selected.
        /// </summary>
        public bool IsEmptySelectionMode => CurrentItem == null || CurrentItem is EmptyAdvancedConstraintModel;

        #region PCBFeatures
        public event EventHandler<EventArgs> BeginUpdateData;

        private void RaiseBeginUpdateData()
        {
            BeginUpdateData?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> EndUpdateData;

        private void RaiseEndUpdateData()
        {
            EndUpdateData?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<ConstraintAddedEventArgs> ConstraintAdded;

        private void RaiseConstraintAdded(bool showEditor)
        {
            ConstraintAdded?.Invoke(this, new ConstraintAddedEventArgs { ShowEditor = showEditor });
        }

        public event EventHandler<RulesDataPropertiesChangedEventArgs> RuleDataPropertiesChanged;
        private void RaiseRuleDataPropertiesChanged(IObjectPropertiesChangeMessage message)
        {
            RuleDataPropertiesChanged?.Invoke(this, new RulesDataPropertiesChangedEventArgs(message));
        }
        #endregion PCBFeatures


        #region Events
        public event EventHandler<EventArgs> BeginUpdateColumns;
        public event EventHandler<EventArgs> EndUpdateColumns;

        private void RaiseBeginUpdateColumns()
        {
            BeginUpdateColumns?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseEndUpdateColumns()
        {
            EndUpdateColumns?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<string> ExternalQueryEditorOpening;
        public event EventHandler<string> ExternalQueryEditorClosed;

        private void RaiseExternalQueryEditorOpening(string direction)
        {
            ExternalQueryEditorOpening?.Invoke(this, direction);
        }

        private void RaiseExternalQueryEditorClosed(string direction)
        {
            ExternalQueryEditorClosed?.Invoke(this, direction);
        }

        public event EventHandler<CurrentModelChangedEventArgs> CurrentItemChanged;

        private void RaiseCurrentItemChanged(AdvancedConstraintModel model)
        {
            CurrentItemChanged?.Invoke(this, new CurrentModelChangedEventArgs(model));
        }
        #endregion

        #region Handlers

        #region RuleHandlers

        /// <summary>
        /// Any rule change on a row is reported with no message.
        /// </summary>
        private void RuleChangedHandler(object sender, RuleChangedEventArgs arg)
        {
            RaiseRuleDataPropertiesChanged(null);
        }

        private void AddConstraintHandlers(AdvancedConstraintModel model)
        {
            model.RuleChanged += RuleChangedHandler;
        }

        private void RemoveConstraintHandlers(AdvancedConstraintModel model)
        {
            model.RuleChanged -= RuleChangedHandler;
        }
        #endregion RuleHandlers

        /// <summary>
        /// Case-insensitive match of the rule type name against the search string; null names count
        /// as empty, and anything that is not a rule type passes.
        /// </summary>
        private bool AvailableRuleTypesFilter(object obj)
        {
            var x = obj as AdvancedRuleTypeModel;
            if (x != null)
            {
                if (!string.IsNullOrEmpty(SearchString))
                {
                    return (x.Name?.ToLower() ?? string.Empty).Contains(LowerSearchString);
                }

                return true;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Managed rows of the loaded rule type in ascending priority; evaluated again on every
        /// read.
        /// </summary>
        private IEnumerable<ManagedAdvancedConstraintModel> CurrentTypeManagedRules
        {
            get { return Items.OfType<ManagedAdvancedConstraintModel>().OrderBy(x => x.Priority); }
        }

        /// <summary>
        /// Applies the given priorities inside one transaction. The commit reloads rows only if the
        /// same rule type is still shown.
        /// </summary>
        public void ReassignPriorities(IEnumerable<Tuple<AdvancedConstraintModel, uint>> priorities)
        {
            EditingService.DoInTransaction(() =>
            {
                foreach (var priorityInfo in priorities)
                {
                    var model = priorityInfo.Item1;
                    var constraintPriority = priorityInfo.Item2;
                    model.Priority = constraintPriority;
                }

                var ruleType = CurrentRuleType;
                EditingService.ExecuteOnCommit(this,
                    obj =>
                    {
                        if (obj.CurrentRuleType == ruleType)
                        {
                            obj.RefreshData();
                        }
                    });
            });
        }

        /// <summary>
        /// Opens the library editor with a new named expression already added under the given name
        /// and text, with nulls treated as empty. Returns the new item only if a scope with its
        /// name is in the custom-scope list after the dialog's changes are applied, otherwise null.
        /// </summary>
        private AdvancedScopeExpressionModel OpenCustomScopeManagerWithNewItem(string newExpressionName, string newExpression)
        {
            AnalyticsService.TrackFeature(ViewDisplayName, "OpenCustomScopeManagerWithNewItem");

            var viewModel = new EditCustomScopeViewModel(Repository.GetCustomScopes(true), Document.DialogsProvider, EditingService, Messenger);
            var newScopeData = new ExpressionScopeData(newExpressionName ?? string.Empty, newExpression ?? string.Empty, true, false, false)
            { IsNamedExpression = true };
            var newItem = new AdvancedScopeExpressionModel(newScopeData, EditingService);

            viewModel.AddExpression(newItem);
            var window = new EditCustomScopeDialog(viewModel);
            var result = window.ShowDialog();
            ApplyCustomScopeEditChanges(viewModel, result);
            if(availableCustomScopes.Any(x => x.Name == newItem.Name))
                return newItem;
            return null;

        }

        /// <summary>
        /// Applies changed scopes and queues, for every loaded row, a commit-time sync of both its
        /// scopes; this is queued once per changed scope. Added scopes are applied and registered
        /// unless their name is taken. Removed scopes are reverted and removed. If any removed
        /// scope was in use, rows are rebuilt and the current row is announced again.
        /// </summary>
        private void ApplyCustomScopeEditChanges(IEnumerable<AdvancedScopeExpressionModel> changedItems,IEnumerable<AdvancedScopeExpressionModel> addedItems, IEnumerable<AdvancedScopeExpressionModel> removedItems)
        {
            EditingService.DoInTransaction(() =>
            {
                foreach (var sc in changedItems)
                {
                    sc.ApplyChanges();
                    foreach (var cm in Items)
                    {
                        EditingService.ExecuteOnCommit(cm, m =>
                        {
                            m.FromScope?.SynchronizeChanges();
                            m.ToScope?.SynchronizeChanges();
                        });
                    }
                }

                // Taken names are the names of kept library scopes, using the edited name for
                // changed ones, plus all changed names. Added names join the set, so duplicates
                // among added scopes are skipped. Example: library A, B; B removed; A renamed C;
                // adding B and C keeps only B.
                var modelsToExclude = Document.CustomScopes.Where(cs => !removedItems.Any(m => m.Data == cs))
                    .Select(cs => changedItems.FirstOrDefault(m => m.Data == cs)?.Name ?? cs.Name).Concat(changedItems.Select(m=>m.Name)).ToHashSet();
                foreach (var added in addedItems)
                {
                    if (!modelsToExclude.Contains(added.Name))
                    {
                        added.ApplyChanges();
                        Repository.AddCustomScope(added);
                        modelsToExclude.Add(added.Name);
                    }
                }

                var used = false;
                foreach (var removed in removedItems)
                {
                    if (removed.Used)
                    {
                        used = true;
                    }

                    removed.RevertChanges();
                    Repository.RemoveCustomScope(removed);
                }

                if (used)
                {
                    var currentModel = CurrentItem;
                    OnCurrentRuleTypeChanged();
                    RaiseCurrentItemChanged(currentModel);
                }

                EditingService.ExecuteOnCommit(this, obj =>
                {
                    obj.ReloadCustomScopes(true);
                });
            });
        }

        /// <summary>
        /// Each message replaces the column search criteria with a new model.
        /// </summary>
        private void OnSearchByColumnMessage(SearchByColumnMessage message)
        {
            SearchByColumnModel = new SearchByColumnModel();
            SearchByColumnModel.ColumnName = message.ColumnName;
            SearchByColumnModel.PropertyKey = message.ColumnKey;
        }

        /// <summary>
        /// Saves each rule type's order within its group after a drag, then refreshes the view so
        /// the sort order updates. ToDictionary needs each RuleType to appear once.
        /// </summary>
        private void OnDropRulesTypes(object sender, EventArgs e)
        {
            ViewStates.SetRuleTypesPositions(availableRuleTypes.ToDictionary(model => model.RuleType,
                model => model.OrderInGroup));
            AvailableRuleTypesView.Refresh();
        }

        public void ExecuteSync()
        {
            mainViewModel.SynchronizationCommand.Execute(null);
        }

        /// <summary>
        /// Wires the services and builds the default columns at once. Rule types, saved positions,
        /// custom scopes and the default columns themselves are loaded later at ApplicationIdle
        /// priority. If there is no current Application, that deferred load does not run.
        /// </summary>
        public override void Initialize(object options = null)
        {
            mainViewModel = options as IMainViewModel;
            RuleTypeDropHandler = new RuleTypeDropHandlerModel();
            RuleTypeDropHandler.OnDrop += OnDropRulesTypes;
            ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
            ViolationService.OnDocumentViolationResultsChanged += OnDocumentViolationResultsChanged;

            Messenger?.Register<RemoveRuleDataMessage>(this, OnRemoveRuleDataMessage);
            Messenger?.Register<SearchByColumnMessage>(this, OnSearchByColumnMessage);

            defaultSetOfColumns.Add(ColumnSetManager.BuildCustomColumn("GroupName", null, false, 0, 100, false, FixedStyle.None, true));
            defaultSetOfColumns.Add(ColumnSetManager.BuildCustomColumn("Priority", null, true, 0, 55, true, FixedStyle.None, true));
            defaultSetOfColumns.Add(ColumnSetManager.BuildCustomColumn("Name", null, true, 1, 155, false, FixedStyle.None, false));
            defaultSetOfColumns.Add(ColumnSetManager.BuildCustomColumn(FromExpressionKey, Properties.Resources.AdvancedEditor_Scopes_FromColumnName, true, 2, 185, false, FixedStyle.None, false));
            // Violation column is marked as a system column and listed with the defaults, so
            // rule-type changes never remove it.
            violationColumnViewModel = ColumnSetManager.BuildCustomColumn("HasConstraintViolations", string.Empty, false, 999, 34, true, FixedStyle.Right, true);
            violationColumnViewModel.IsSystem = true;
            defaultSetOfColumns.Add(violationColumnViewModel);
            toScopeColumn = ColumnSetManager.BuildCustomColumn(ToExpressionKey, Properties.Resources.AdvancedEditor_Scopes_ToColumnName, true, 3, 185, false, FixedStyle.None, false);
            defaultSetOfColumns.Add(toScopeColumn);

            NavigationService.OnConstraintNavigation += ConstraintNavigationHandler;
            NavigationService.OnRuleNavigation += RuleNavigationHandler;

            Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.ApplicationIdle,
                (Action)(() =>
                {
                    using (availableRuleTypes.DeclareSuppressChangeEventsBlock())
                    {
                        var ruleTypes = Repository.GetRuleTypes();
                        // Saved positions override each type's order in its group; types missing
                        // from the saved state keep their own order. On first use the current
                        // orders are saved instead.
                        if (ViewStates.IsRuleClassPositionsInitialized())
                        {
                            var savedPositions = ViewStates.GetRuleTypesPositions();
                            foreach (var ruleType in ruleTypes)
                            {
                                if(savedPositions.ContainsKey(ruleType.RuleType))
                                    ruleType.OrderInGroup = savedPositions[ruleType.RuleType];
                                availableRuleTypes.Add(ruleType);
                            }
                        }
                        else
                        {
                            availableRuleTypes.AddRange(ruleTypes);
                            ViewStates.SetRuleTypesPositions(ruleTypes.ToDictionary(model => model.RuleType,
                                    model => model.OrderInGroup));
                        }  
                    }

                    ReloadCustomScopes(false);

                    RaiseBeginUpdateColumns();
                    try
                    {
                        Columns.AddRange(defaultSetOfColumns);
                    }
                    finally
                    {
                        RaiseEndUpdateColumns();
                    }
                }));

            Items.ForEach(AddConstraintHandlers);
        }

        /// <summary>
        /// Updates managed rows in place for the current type without reloading them, then recounts
        /// every rule type later at Background priority. Afterwards the row with the previous
        /// selection's Source is selected again.
        /// </summary>
        private void UpdateManagedRules()
        {
            if (CurrentRuleType != null)
            {
                var currentItem = CurrentItem;
                RefreshData(() =>
                {
                    using (Items.DeclareSuppressChangeEventsBlock())
                    {
                        Repository.UpdateManagedRules(Items, CurrentRuleType.RuleType);
                    }

                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                    {
                        foreach (var availableRule in availableRuleTypes)
                        {
                            availableRule.ReCalculateRulesCount();
                        }
                    }));
                });


                if (currentItem?.Source != null)
                {
                    CurrentItem = Items.FirstOrDefault(x => Equals(x.Source, currentItem.Source));
                }
            }
        }

        /// <summary>
        /// Every data refresh is wrapped in BeginUpdateData and EndUpdateData; the finally block
        /// sends the end event even if the refresh throws.
        /// </summary>
        private void RefreshData(Action refreshAction)
        {
            RaiseBeginUpdateData();
            try
            {
                refreshAction?.Invoke();
            }
            finally
            {
                RaiseEndUpdateData();
            }
        }

        /// <summary>
        /// Only navigation aimed at the advanced view is handled. The rule type is the one matching
        /// the rule data's type or whose key equals the rule name, and the row is the one whose
        /// source contains that rule data; without rule data the selection is cleared.
        /// </summary>
        private void RuleNavigationHandler(object sender, NavigateToRuleEventArgs args)
        {
            if (args.ViewType != ConstraintsViewType.Advanced)
            {
                return;
            }

            CurrentRuleType =
                availableRuleTypes.FirstOrDefault(
                    t => args.RuleData != null && args.RuleData.RuleType == t.RuleType ||
                         string.Equals(t.Key, args.RuleName));
            CurrentItem = args.RuleData != null
                ? Items.FirstOrDefault(c => c.Source?.Rules.Contains(args.RuleData) == true)
                : null;
        }

        /// <summary>
        /// Finds the constraint by scope group name ignoring case, switches to its first rule's
        /// type, then selects the row whose Name matches exactly, which is case-sensitive. A
        /// constraint with no rules changes nothing.
        /// </summary>
        private void ConstraintNavigationHandler(object sender, NavigateToConstraintEventArgs args)
        {
            if (args.ViewType != ConstraintsViewType.Advanced)
            {
                return;
            }

            var constraint = Document.Constraints.FirstOrDefault(x =>
                string.Equals(x.ScopeGroup.Name, args.ConstraintName, StringComparison.OrdinalIgnoreCase));

            var rule = constraint?.Rules.FirstOrDefault();
            if (rule == null)
            {
                return;
            }

            CurrentRuleType =
                availableRuleTypes.FirstOrDefault(x => x.RuleType == rule.RuleType);
            CurrentItem =
                Items.FirstOrDefault(x => string.Equals(x.Name, args.ConstraintName));
        }

        /// <summary>
        /// Captures the rule type, Undefined when none is selected, and the selected row's source,
        /// so Navigate can return to this spot.
        /// </summary>
        public NavigationObject GetNavigationObject()
        {
            return new AdvancedDocumentViewModelNavigationObject(
                this.CurrentRuleType?.RuleType ?? RuleType.Undefined,
                this.CurrentItem?.Source);
        }

        /// <summary>
        /// Undefined keeps the current rule type. The row is found by reference equality of its
        /// source; with no source the selection is cleared. Any other NavigationObject type fails
        /// the cast.
        /// </summary>
        public void Navigate(NavigationObject navigationObject)
        {
            var target = (AdvancedDocumentViewModelNavigationObject)navigationObject;

            if (target.RuleType != RuleType.Undefined)
            {
                CurrentRuleType = availableRuleTypes.FirstOrDefault(t => t.RuleType == target.RuleType);
            }

            CurrentItem = target.ConstraintData != null
                ? Items.FirstOrDefault(i => i.Source == target.ConstraintData)
                : null;
        }

        private class AdvancedDocumentViewModelNavigationObject : NavigationObject
        {
            public AdvancedDocumentViewModelNavigationObject(RuleType ruleType, IConstraintData constraintData)
            {
                RuleType = ruleType;
                ConstraintData = constraintData;
            }

            public RuleType RuleType { get; }
            public IConstraintData ConstraintData { get; }
        }
    }
}
