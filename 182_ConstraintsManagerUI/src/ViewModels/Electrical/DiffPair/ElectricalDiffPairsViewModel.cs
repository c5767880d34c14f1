/*
 * Drives the electrical differential pair constraints grid: it registers the grid columns, maps
 * column field names to rule types, builds the scope hierarchy of row items and creates grid cells
 * on demand, caching them by row and column. Edits go through commands that create or remove
 * rules, copy and paste a rule through the clipboard, and save, assign or remove constraint sets.
 * Each edit runs inside an undo transaction, then removes the affected cached cells so GetCell
 * rebuilds them, and then requests a refresh. Messenger messages are mostly forwarded to every row
 * item, and RefreshAfterUndo updates rows according to the kind of modification context.
 * Initialize must run before the grid asks for cells, because it sets the default scope, the
 * columns, both maps and the constraint set list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.Undo;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.ConstraintSets;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Helpers;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages;
using DevExpress.Mvvm;
using FastWpfGrid;
using ApplicationCommands = System.Windows.Input.ApplicationCommands;
using ICommand = System.Windows.Input.ICommand;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair
{
    /// <summary>
    /// Rows are ElectricalDiffPairsItemViewModel items arranged by the hierarchy builder, and
    /// columns are registered in Initialize, so a column index is only meaningful after that call.
    /// </summary>
    public sealed class ElectricalDiffPairsViewModel : BaseHierarchicalConstraintsViewModel<ElectricalDiffPairsItemViewModel>, IElectricalChildViewModel, 
        IElectricalDiffPairsViewModel, ILoadedView
    {
        /// <summary>
        /// Key for the clipboard entry that CopyRuleValue writes next to the plain cell text;
        /// PasteRuleValue reads it back, and when the entry is missing or not recognised as rules
        /// it falls back to the standard Paste command.
        /// </summary>
        private const string ClipboardDataFormat = "CF_ElectricalDiffPairsViewModel";

        private readonly IConstraintDocument document;
        private readonly IIntegrationService integrationService;
        private readonly IAnalyticsService analyticsService;
        private readonly IViewModelBaseServices baseServices;

        private ICommand updateSplitterPositionCommand;

        /// <summary>
        /// Default diff pair scope, fetched in Initialize and null before then; GetClosestParent,
        /// CanRemoveRule and CanRemoveRulesFromScope compare scopes against it with Equals.
        /// </summary>
        private IScopeData defaultScope;

        /// <summary>
        /// Typed handle to the same collection the base class sees as Items (both are assigned the
        /// one instance in the constructor), kept so RefreshAfterUndo can call FindByScope.
        /// </summary>
        private readonly ElectricalDiffPairsItemCollection items;

        /// <summary>
        /// Always starts with the Empty placeholder followed by one view model per document
        /// constraint set; IsUpdateConstraintSetsNeeded relies on that extra leading entry.
        /// </summary>
        public ObservableCollection<ElectricalDiffPairsConstraintSetViewModel> ConstraintSets { get; } = [];

        public ElectricalDiffPairsViewModel(
            IConstraintDocument document,
            IViewModelBaseServices baseServices,
            IIntegrationService integrationService,
            IAnalyticsService analyticsService) : base(document, baseServices)
        {
            this.document = document;
            this.integrationService = integrationService;
            this.analyticsService = analyticsService;
            this.baseServices = baseServices;

            // A single collection instance is created here and shared through Items, so rows added
            // by the hierarchy builder are visible through both references.
            items = new ElectricalDiffPairsItemCollection();
            Items = items;
        }

        #region Overriden properties

        /// <inheritdoc/>
        public string Name => Resources.ViewModel_Electrical_DiffPairs_Title;

        /// <summary>
        /// Used as the key for column sizes and node expansion state in the visual state service,
        /// and as the domain of every undo context this class creates.
        /// </summary>
        public override DataDomain Domain => DataDomain.ElectricalDiffPairs;

        /// <inheritdoc />
        public override string Title => Name;

        /// <summary>
        /// Created on first read and then reused; the bound double is passed to
        /// UpdateSplitterPositionAction.
        /// </summary>
        public ICommand UpdateSplitterPositionCommand => updateSplitterPositionCommand ??= new RelayCommand<double>(UpdateSplitterPositionAction);

        #endregion

        #region Commands

        /// <summary>
        /// Each command below is built on first access and cached in its field, so bindings always
        /// get the same instance and its can-execute delegate is re-evaluated against the current
        /// item, rule and column.
        /// </summary>
        private ICommand removeRuleCommand;
        /// <summary>
        /// Gets command to remove the scoped rule from the scope (in default scope it reset the overriden value to default one)
        /// </summary>
        public ICommand RemoveRuleCommand
        {
            get { return removeRuleCommand ??= new SimpleCommand(RemoveRule, CanRemoveRule); }
        }

        private ICommand removeRulesFromScopeCommand;
        /// <summary>
        /// Gets command to remove all rules from the selected scope
        /// </summary>
        public ICommand RemoveRulesFromScopeCommand
        {
            get 
            { 
                return removeRulesFromScopeCommand ??= new SimpleCommand(RemoveRulesFromScope, CanRemoveRulesFromScope); 
            }
        }

        private ICommand saveAsConstraintSetCommand;
        /// <summary>
        /// Gets command to create constraint set from the selected scope
        /// </summary>
        public ICommand SaveAsConstraintSetCommand
        {
            get { return saveAsConstraintSetCommand ??= new SimpleCommand(SaveAsConstraintSet, CanSaveAsConstraintSet); }
        }

        private ICommand assignConstraintSetCommand;
        /// <summary>
        /// Gets command to assign electrical differential pair constraint set to the selected scope
        /// </summary>
        public ICommand AssignConstraintSetCommand
        {
            // No can-execute predicate is supplied, so the command is always enabled; the set
            // chosen in the view is passed as the parameter.
            get { return assignConstraintSetCommand ??= new RelayCommand<ElectricalDiffPairsConstraintSetViewModel>(AssignConstraintSet); }
        }

        private ICommand copyRuleValueCommand;
        /// <summary>
        /// Gets command to copy selected rule to the clipboard
        /// </summary>
        public ICommand CopyRuleValueCommand
        {
            get { return copyRuleValueCommand ??= new SimpleCommand(CopyRuleValue, CanCopyRuleValue); }
        }

        private ICommand pasteRuleValueCommand;
        /// <summary>
        /// Gets command to paste copied rule from the clipboard
        /// </summary>
        public ICommand PasteRuleValueCommand
        {
            // The input element is passed through so that, when the clipboard holds no rule data,
            // the standard Paste command can be routed to it.
            get { return pasteRuleValueCommand ??= new RelayCommand<IInputElement>(PasteRuleValue, CanPasteRuleValue); }
        }

        private ICommand createNewRuleCommand;
        /// <summary>
        /// Command to add rule to scope if not available
        /// </summary>
        public ICommand CreateNewRuleCommand
        {
            // Enabled whenever there is a current item; CreateNewRule itself does nothing when the
            // current column has no mapped rule type.
            get { return createNewRuleCommand ??= new SimpleCommand(CreateNewRule, () => CurrentItem != null); }
        }

        private ICommand exportConstraintsCommand;
        /// <summary>
        /// Gets command to export electrical diff pair constraint sets to the file
        /// </summary>
        public ICommand ExportConstraintsCommand
        {
            // Enabled when rows are selected or the document already holds constraint sets.
            get { return exportConstraintsCommand ??= new SimpleCommand(ExportConstraints, CanExportConstraints); }
        }

        private ICommand importConstraintsCommand;
        /// <summary>
        /// Gets command to import electrical diff pair constraint sets from the file
        /// </summary>
        public ICommand ImportConstraintsCommand
        {
            // CanImportConstraints always returns true, so import is always enabled.
            get { return importConstraintsCommand ??= new SimpleCommand(ImportConstraints, CanImportConstraints); }
        }

        #endregion

        #region Available constraint sets

        private ICollectionView availableConstraintSetsView;
        /// <summary>
        /// Gets collection of available constraint sets
        /// </summary>
        public ICollectionView AvailableConstraintSets
        {
            get
            {
                if (availableConstraintSetsView != null)
                {
                    return availableConstraintSetsView;
                }

                // The default view of ConstraintSets is the same view WPF hands to other bindings
                // of that collection, so the filter set here also applies to them.
                availableConstraintSetsView = CollectionViewSource.GetDefaultView(ConstraintSets);
                availableConstraintSetsView.Filter = item =>
                {
                    if (item is not ElectricalDiffPairsConstraintSetViewModel constraintSet)
                    {
                        return false;
                    }

                    // Entries with no underlying set, such as the Empty placeholder, always pass;
                    // real sets pass only when valid for the current board and feature support.
                    return constraintSet.ConstraintSet == null ||
                           constraintSet.ConstraintSet.IsValidForBoard(Repository.BoardInformation, Repository.FeatureSupportInfoProvider);
                };

                return availableConstraintSetsView;
            }
        }

        #endregion

        /// <inheritdoc />
        public override void Initialize(object options = null)
        {
            base.Initialize(options);

            // The default scope is looked up before any columns or hierarchy are built, because
            // later checks compare against it.
            defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.DiffPair);

            // Columns are added in registration order, which fixes their indexes: row number is
            // column 0, so CreateNewRule skips index 0 and GetCell resolves every index through
            // Columns.
            RegisterRowNumberColumn();

            this.RegisterReadOnlyColumn<ElectricalDiffPairsItemViewModel>(model => model.Name,
                Resources.ViewModel_Rule_Scope, null, 150);

            this.RegisterEnumColumn<ElectricalDiffPairsItemViewModel, ElectricalDiffPairsConstraintSetViewModel>(model => model.ConstraintSet,
                Resources.ViewModel_Rule_ConstraintSet);

            this.RegisterEnumColumn<ElectricalDiffPairsItemViewModel, string>(model=>model.Impedance, Resources.ViewModel_Impedance);

            this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.PreferredGap,
                Resources.ViewModel_Rule_PreferredGap, isBestFit: false);

            this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.PreferredWidth,
                Resources.ViewModel_Rule_PreferredWidth, isBestFit: false);

            this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.MaxUncoupledLength,
                Resources.ViewModel_Rule_MaxUncoupledLength, isBestFit: false);

            this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.Tolerance,
                Resources.ViewModel_Rule_Tolerance, isBestFit: false);

            // Several columns map to one rule type: PreferredGap, PreferredWidth and
            // MaxUncoupledLength all resolve to DifferentialPairsRuleAggregation, so copy, remove
            // and validation on those columns act on the aggregation rule. The map is cleared
            // first so a repeated Initialize starts from an empty map.
            ColumnToRuleTypeMap.Clear();
            ColumnToRuleTypeMap.Add("Impedance", RuleType.DifferentialPairsRoutingDifferentialMaxImpedanceRule);
            ColumnToRuleTypeMap.Add("PreferredGap", RuleType.DifferentialPairsRuleAggregation);
            ColumnToRuleTypeMap.Add("PreferredWidth", RuleType.DifferentialPairsRuleAggregation);
            ColumnToRuleTypeMap.Add("MaxUncoupledLength", RuleType.DifferentialPairsRuleAggregation);
            ColumnToRuleTypeMap.Add("Tolerance", RuleType.DifferentialPairsRoutingArrayUncoupledLengthRule);

            // The reverse map keeps one column per rule type: the aggregation rule maps to
            // PreferredWidth and the uncoupled length rule maps to Tolerance, even though other
            // columns share those types.
            RuleTypeToColumnMap.Clear();
            RuleTypeToColumnMap.Add(RuleType.DifferentialPairsRoutingDifferentialMaxImpedanceRule, "Impedance");
            RuleTypeToColumnMap.Add(RuleType.DifferentialPairsRuleAggregation, "PreferredWidth");
            RuleTypeToColumnMap.Add(RuleType.DifferentialPairsRoutingArrayUncoupledLengthRule, "Tolerance");

            // The phase columns exist only when the helper reports phase matching as available;
            // both map to the same uncoupled length rule as Tolerance, and the reverse map is left
            // unchanged, so that rule type still maps to Tolerance.
            if (DXPHelper.IsPCBRulesDiffpairPhaseMatchingAvailable())
            {
                this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.PhaseTolerance,
                    Resources.ViewModel_Rule_DynamicPhaseTolerance, isBestFit: false);
                this.RegisterTextColumn<ElectricalDiffPairsItemViewModel, string>(model => model.PhaseDistance,
                    Resources.ViewModel_Rule_MatchingDistance, isBestFit: false);

                ColumnToRuleTypeMap.Add("PhaseTolerance", RuleType.DifferentialPairsRoutingArrayUncoupledLengthRule);
                ColumnToRuleTypeMap.Add("PhaseDistance", RuleType.DifferentialPairsRoutingArrayUncoupledLengthRule);
            }

            // Sizes are applied after every column, including the optional phase columns, has been
            // registered.
            InitializeColumSizes(Domain, BaseServices.VisualStateService);

            // Order matters here: the hierarchy must exist before the intersection list and
            // constraint sets are filled, initialization skips pushing sets into items, and
            // messenger handlers are attached only once the data is in place.
            FillHierarchy();
            UpdateIntersectionObjectList();
            UpdateConstraintSets(isInitialization: true);
            SubscribeMessenger();

            NotifyRowsChanged();
        }

        /// <summary>
        /// Method used to update constraint sets
        /// </summary>
        public override void UpdateConstraintSetsIfNeeded()
        {
            // Only a difference in count triggers a rebuild: with 3 document sets the list must
            // hold 4 entries, and any other count rebuilds it.
            if (IsUpdateConstraintSetsNeeded())
            {
                UpdateConstraintSets(isInitialization: false);
            }
        }

        /// <inheritdoc />
        public override void UpdateProperties()
        {
            // The integration service gets an adapter that wraps this view model as an electrical
            // diff pair object and is then told it changed.
            IConstraintsManagerEntity propertyEntity = integrationService.ConstructEntityAdapter(Contracts.Integration.IPP.ObjectType.ElectricalDiffPair, this);
            integrationService.Notify(this, NotificationType.Changed, propertyEntity);
        }

        /// <inheritdoc />
        public IScopeData GetClosestParent(IScopeData childScope, RuleType ruleType)
        {
            // A null child has no parent, so null is returned without consulting the hierarchy.
            if (childScope == null)
            {
                return null;
            }

            // When the nearest parent found is the default scope, the search is repeated from the
            // net-based object of the child; if no such object exists, the default scope stays the
            // result.
            var result = ElectricalDiffPairsHierarchyBuilder.GetClosestParent(document, LogicalHierarchy, childScope, ruleType);
            if (Equals(result, defaultScope))
            {
                IScopeData defaultElectricalDiffPairHierarchyNodeData = GetNetBaseObject(childScope);
                if (defaultElectricalDiffPairHierarchyNodeData != null)
                {
                    result = ElectricalDiffPairsHierarchyBuilder.GetClosestParent(document, LogicalHierarchy, defaultElectricalDiffPairHierarchyNodeData, ruleType);
                }
            }

            return result;
        }

        #region ExportConstraints
        private bool CanExportConstraints()
        {
            // Export needs either selected rows or existing constraint sets in the document.
            return SelectedItems.Any() || document.HasAnyConstraintSets();
        }

        private void ExportConstraints()
        {
            List<(IScopeData, IScopeData)> netPairsForExport;
            // Each selected scope is exported as a pair whose second scope is always null.
            netPairsForExport = SelectedItems.Select(i => (i.Scope, (IScopeData)null)).ToList();

            Repository.ConstraintSetImportExportProvider.Export(document, Repository, ConstraintSetType.ElectricalDiffPair, netPairsForExport);
        }
        #endregion ExportConstraints

        #region ImportConstraints
        private bool CanImportConstraints()
        {
            return true;
        }

        private void ImportConstraints()
        {
            // Undo history is cleared before importing, so no step taken before the import can be
            // undone afterwards; afterwards the set list is rebuilt with a push to items and the
            // property panel is notified.
            UndoManager.Reset();
            Repository.ConstraintSetImportExportProvider.Import(document, Repository, Messenger);
            UpdateConstraintSets(isInitialization: false);
            UpdateProperties();
        }
        #endregion ImportConstraints

        /// <inheritdoc />
        protected override void FillHierarchy()
        {
            // The hierarchy is rebuilt from scratch each time; when only custom values are shown,
            // expansion is left as the builder set it.
            LogicalHierarchy = ElectricalDiffPairsHierarchyBuilder.MakeHierarchy(this, items, document, BaseServices);

            if (ShowOnlyCustomValues)
            {
                return;
            }

            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                // Once the view has loaded, the saved expansion state for the scope is used;
                // before that only predefined items start expanded. CollapseIfParentCollapsed then
                // runs for each item to account for collapsed parents.
                item.IsExpanded = IsLoaded ? BaseServices.VisualStateService.GetNodeExpandedState(Domain, item.Scope) : item.IsPredefined;
                item.CollapseIfParentCollapsed();
            }
        }

        /// <inheritdoc />
        protected override void SubscribeMessenger()
        {
            // Base subscriptions come first; each handler below is registered against this
            // instance for one message type.
            base.SubscribeMessenger();

            Messenger.Register<ElectricalDiffPairsCellNavigationMessage>(this, OnCellNavigationMessage);
            Messenger.Register<InvalidateElectricalDiffPairConstraintCellsMessage>(this, OnInvalidateConstraintCellsMessage);
            Messenger.Register<InvalidateElectricalDiffPairItemRowsMessage>(this, OnInvalidateElectricalDiffPairsRowsMessage);
            Messenger.Register<InvalidateElectricalDiffPairHierarchyMessage>(this, OnInvalidateElectricalHierarchyMessage);
            Messenger.Register<ApplicationPreferencesChangedMessage>(this, OnApplicationPreferencesChangedMessage);
            Messenger.Register<InvalidateElectricalDiffPairItemMessage>(this, OnInvalidateElectricalDiffPairItemMessage);
            Messenger.Register<ResetConstraintRuleMessage>(this, OnResetConstraintRuleMessage);
            Messenger.Register<SchematicDirectivesChangedMessage>(this, OnSchematicDirectivesChangedMessage);
        }

        /// <inheritdoc />
        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            // Cells are cached per row and column and reused on every call; callers that change
            // data must remove the affected positions (a column in CreateNewRule, whole rows in
            // AssignConstraintSetImpl, everything in RemoveConstraintSet) or the grid keeps
            // showing stale cells.
            Tuple<int, int> cellPosition = new Tuple<int, int>(row, column);
            if (Cells.TryGetValue(cellPosition, out var existingCell))
            {
                return existingCell;
            }

            // The row index addresses VisibleItems, so it follows the currently visible rows
            // rather than the full Items list.
            var item = VisibleItems[row];
            var sourceColumn = Columns[column];

            // RowNumber
            if (sourceColumn.FieldName == nameof(RowNumber))
            {
                var numberCell = GetRowNumberCellViewModel(item);
                // Row numbers are shown one-based: grid row 0 is labelled 1.
                numberCell.RegisterRowNumber(row + 1);
                Cells.Add(cellPosition, numberCell);

                return numberCell;
            }

            if (sourceColumn.FieldName == nameof(Name))
            {
                var nameCell = new ScopeGridCellSourceViewModel(item);
                // The scope cell reports expand and collapse through this handler, which lets the
                // grid react to tree changes.
                nameCell.IsExpandedStateChanged += OnExpandedStateChanged;
                Cells.Add(cellPosition, nameCell);

                return nameCell;
            }

            // Constraints
            if (sourceColumn.FieldName == nameof(ElectricalDiffPairsItemViewModel.ConstraintSet))
            {
                // Combobox cell for the constraint set column, with Empty as its empty value and
                // GetSourceValues supplying the board-valid choices; IsReadOnly is copied once at
                // creation, so a cached cell keeps that value until it is removed.
                ConstraintSetCellValueConverter converter = new ConstraintSetCellValueConverter();
                var cellProvider = new ConstraintsSetComboboxValueCellViewModel<ElectricalDiffPairsConstraintSetViewModel, ElectricalDiffPairsItemViewModel, ElectricalDiffPairsConstraintSetViewModel>(sourceColumn.Expression, item,
                    ElectricalDiffPairsConstraintSetViewModel.Empty,
                    converter, GetSourceValues)
                {
                    IsReadOnly = IsReadOnly,
                };

                cellProvider.RegisterAvailableValues(ConstraintSets);
                Cells.Add(cellPosition, cellProvider);
                return cellProvider;
            }
            
            // Columns without a map entry get RuleType.Undefined; the Name, row number and
            // constraint set columns never reach this point.
            RuleType mappedRuleType = RuleType.Undefined;
            if (sourceColumn.FieldName != null && ColumnToRuleTypeMap.TryGetValue(sourceColumn.FieldName, out RuleType orRuleType))
            {
                mappedRuleType = orRuleType;
            }

            // The read-only lambda ignores its item and reads this view model's IsReadOnly each
            // time it is evaluated.
            var textCell = BuildElectricalDiffPairsValueCell(item, mappedRuleType, sourceColumn, _ => IsReadOnly);
            switch (sourceColumn.FieldName)
            {
                case nameof(ElectricalDiffPairsItemViewModel.PreferredWidth):
                case nameof(ElectricalDiffPairsItemViewModel.PreferredGap):
                {
                    // Width and gap cells show a validation error only when the aggregation rule
                    // is overridden on that row and the item reports a validation error.
                    textCell.RegisterValidation(source => source.IsRuleOverriden(mappedRuleType) && source.HasValidationError);
                    break;
                }
            }

            Cells.Add(cellPosition, textCell);
            return textCell;
        }

        private ElectricalDiffPairsTextValuesCellViewModel BuildElectricalDiffPairsValueCell(ElectricalDiffPairsItemViewModel sourceObject,
            RuleType ruleType, ColumnViewModel sourceColumn, Expression<Func<ElectricalDiffPairsItemViewModel, bool>> isReadonlyCondition = null)
        {
            // Thin factory that passes the column expression and converter together with the rule
            // type to the text cell.
            return new ElectricalDiffPairsTextValuesCellViewModel(sourceColumn.Expression, sourceObject, ruleType, sourceColumn.Converter, isReadonlyCondition);
        }

        /// <inheritdoc cref="BaseHierarchicalConstraintsViewModel{TItem}.CanSelectItemByFastCross"/>
        protected override bool CanSelectItemByFastCross(ElectricalDiffPairsItemViewModel item)
        {
            // Fast cross selection is limited to real diff pair rows; class rows and rows of other
            // scope types are excluded.
            return item.ElectricalScopeType == ElectricalScopeType.DiffPair && !item.IsClass;
        }

        #region Messages

        private void OnInvalidateElectricalHierarchyMessage(InvalidateElectricalDiffPairHierarchyMessage message)
        {
            InvalidateElectricalObjectHierarchy(message.VisualNode);
        }

        private void OnInvalidateElectricalDiffPairsRowsMessage(InvalidateElectricalDiffPairItemRowsMessage message)
        {
            NotifyRowsChanged();
        }

        /// <summary>
        /// Cached cells are kept; only their data is refreshed.
        /// </summary>
        private void OnInvalidateConstraintCellsMessage(InvalidateElectricalDiffPairConstraintCellsMessage message)
        {
            RefreshCellsData();
        }

        private void OnCellNavigationMessage(ElectricalDiffPairsCellNavigationMessage message)
        {
            OnCellNavigationMessageInternal(message);
        }

        private void OnApplicationPreferencesChangedMessage(ApplicationPreferencesChangedMessage message)
        {
            // Only the AllowDeviceSheetEditing option is handled; every other preference change is
            // ignored.
            if (!string.Equals(message.OptionName, "AllowDeviceSheetEditing"))
            {
                return;
            }

            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                item.OnApplicationPreferencesChangedMessage(message);
            }

            // After each item has handled the change, cell data is refreshed once.
            RefreshCellsData();
        }

        /// <summary>
        /// Forwarded to every item; unlike the schematic directives handler, no row notification
        /// follows.
        /// </summary>
        private void OnInvalidateElectricalDiffPairItemMessage(InvalidateElectricalDiffPairItemMessage message)
        {
            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                item.OnInvalidateElectricalDiffPairItemMessage(message);
            }
        }

        private void OnResetConstraintRuleMessage(ResetConstraintRuleMessage message)
        {
            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                item.OnResetConstraintRuleMessage(message);
            }
        }

        private void OnSchematicDirectivesChangedMessage(SchematicDirectivesChangedMessage message)
        {
            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                item.OnSchematicDirectivesChangedMessage(message);
            }
            // Rows are renotified once after all items have handled the directives change.
            NotifyRowsChanged();
        }
        #endregion

        private IReadOnlyDictionary<object, string> GetSourceValues()
        {
            // Uses the board id string form of the validity check, while the filter in
            // AvailableConstraintSets passes the board information object.
            string currentBoard = Repository.BoardInformation.GetBoardId();

            // Keys are the set view model instances and values their display text, so two sets
            // with the same name still produce separate entries.
            return this.ConstraintSets.Where(set => set.ConstraintSet == null || set.ConstraintSet.IsValidForBoard(currentBoard, Repository.FeatureSupportInfoProvider))
                .ToDictionary<ElectricalDiffPairsConstraintSetViewModel, object, string>(
                    item => item, item => item.ToString());
        }

        private void CreateNewRule()
        {
            // Requires a current column above 0, which excludes the row number column, and within
            // range of Columns; otherwise nothing happens.
            if (CurrentColumn is > 0 and var currentColumn && currentColumn < Columns.Count)
            {
                var sourceScope = CurrentItem.Scope;
                var sourceColumn = Columns[currentColumn];

                // Columns without a rule type, such as Name or the constraint set column, leave
                // the scope unchanged.
                if (!ColumnToRuleTypeMap.TryGetValue(sourceColumn.FieldName, out var ruleType))
                {
                    return;
                }
                var ruleData = new RuleByScopeModificationInfo(Domain, sourceScope);
                var ruleName = LocalizationHelper.GetLocalizedString(ruleType);
                var context = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_AddRule, ruleName),
                    ruleData,
                    ruleType);

                // Everything up to the refresh is one undo step: the rule is created and added to
                // the constraint of the scope, which for the default scope is the document default
                // constraint and otherwise the existing one or a newly created one.
                using (UndoManager.StartTransaction(context))
                {
                    var rule = Repository.Rules.CreateRule(ruleType);

                    IElectricalDiffPairsConstraintData constraint;
                    if (Equals(sourceScope, Repository.Scopes.GetDefaultScope(ScopeType.DiffPair)))
                    {
                        constraint = document.DefaultElectricalDiffPairsConstraint;
                    }
                    else
                    {
                        if (!document.ElectricalDiffPairsConstraints.TryGetValue(sourceScope, out constraint))
                        {
                            constraint = Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, sourceScope);
                        }
                    }
                    Repository.ElectricalDomain.AddElectricalDiffPairsRule(document, constraint, rule);

                    // Clear invalidated rows
                    for (int row = 0; row < RowCount; row++)
                    {
                        Tuple<int, int> cellPosition = new Tuple<int, int>(row, currentColumn);
                        Cells.Remove(cellPosition);
                    }

                    // After adding a rule directly, the row shows the Empty constraint set instead
                    // of any previously assigned set.
                    CurrentItem.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;

                    NotifyRefresh();
                }
            }
        }

        private void CopyRuleValue()
        {
            try
            {
                // Any exception in this method, including a column missing from
                // ColumnToRuleTypeMap, is swallowed by the empty catch and nothing is copied.
                if (CurrentRule == null)
                    return;

                var rulesByType = new Dictionary<RuleType, IRuleData>();
                // Aggregator rules bundle several rule types, so the concrete rule is picked
                // through the current column: on PreferredGap the map gives
                // DifferentialPairsRuleAggregation, and that rule is taken from the aggregation.
                if (CurrentRule.RuleType == RuleType.Aggregator)
                {
                    var aggregationRule = (CurrentRule as ElectricalDiffPairsRangeAggregationRuleViewModel);

                    if (!CurrentColumn.HasValue || CurrentColumn < 0 || Columns.Count <= CurrentColumn)
                        return;

                    var sourceColumn = Columns[CurrentColumn.Value];
                    var ruleType = ColumnToRuleTypeMap[sourceColumn.FieldName];


                    IRuleData aggregationSourceRuleObject = aggregationRule.GetRuleByType(ruleType);

                    if (aggregationSourceRuleObject == null)
                        return;

                    rulesByType = new Dictionary<RuleType, IRuleData>
                    {
                        { aggregationSourceRuleObject.RuleType, aggregationSourceRuleObject },
                    };
                }
                else
                {
                    var sourceRuleObject = CurrentRule.GetSourceObject();

                    if (sourceRuleObject == null)
                        return;

                    rulesByType = new Dictionary<RuleType, IRuleData>
                    {
                        { sourceRuleObject.RuleType, sourceRuleObject },
                    };
                }

                // The single rule is wrapped in an unnamed temporary constraint set purely to
                // serialise it; the clipboard then holds both the visible cell text and that
                // serialised string under the custom format.
                IElectricalDiffPairsConstraintSetData tempConstraintSet = Repository.ElectricalDomain.CreateElectricalDiffPairsConstraintSet(String.Empty, rulesByType);
                string textToCopy = Repository.ElectricalDomain.GetElectricalDiffPairsConstraintSetAsString(tempConstraintSet);
                FastGridControl_Clipboard.AddData(GetCellText(CurrentRow, CurrentColumn), [new KeyValuePair<string, string>(ClipboardDataFormat, textToCopy)]);
            }
            catch
            { }
        }

        private void PasteRuleValue(IInputElement element)
        {
            try
            {
                // Clipboard data is applied as a constraint set with rules only, and only when the
                // domain recognises it as diff pair rules; otherwise the normal Paste command goes
                // to the element. Exceptions are swallowed by the catch below.
                string clipboardData = (FastGridControl_Clipboard.GetData(ClipboardDataFormat))?.ToString();
                if (clipboardData != null && Repository.ElectricalDomain.IsElectricalDiffPairsRules(clipboardData))
                {
                    IElectricalDiffPairsConstraintSetData constraintSet = Repository.ElectricalDomain.GetElectricalDiffPairsConstraintSetFromString(clipboardData);
                    var success = AssignConstraintSetImpl(constraintSet, true);
                    if (!success)
                    {
                        return;
                    }

                    // After a successful paste the row shows the Empty constraint set, as it does
                    // after CreateNewRule.
                    CurrentItem.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;

                    NotifyRefresh();
                }
                else
                {
                    ApplicationCommands.Paste.Execute(null, element);
                }
            }
            catch
            { }
        }

        private void AssignConstraintSet(ElectricalDiffPairsConstraintSetViewModel constraintSet)
        {
            // The analytics suppression lasts until the method returns; with no analytics service
            // the using variable is null and nothing is disposed.
            using var scope = analyticsService?.Suppress("EditRules");

            var success = AssignConstraintSetImpl(constraintSet.ConstraintSet, false);
            if (!success)
            {
                return;
            }

            NotifyRefresh();
        }

        private bool AssignConstraintSetImpl(IElectricalDiffPairsConstraintSetData constraintSet, bool assignRulesOnly)
        {
            // With several rows selected, all assignments share one undo step, then every column
            // of each affected row is dropped from the cell cache and cell data is refreshed; a
            // row not found in Items has no cells removed.
            if (SelectedItems.Count > 1)
            {
                List<ElectricalDiffPairsItemViewModel> selectedItems = SelectedItems.ToList();
                HashSet<Tuple<int, int>> cellPositionsToRemove = new HashSet<Tuple<int, int>>();
                var electricalItems = selectedItems.OfType<ElectricalDiffPairsItemViewModel>();
                var scopes = electricalItems.Select(item => item.Scope);
                // The undo description names the set when one is given and uses the detach text
                // when the set is null.
                var dataModificationContext = ConstraintModificationContext.Create(
                    constraintSet != null
                        ? string.Format(Resources.UndoCmdDesc_AssignElectricalDiffPairsConstraintSet, constraintSet.Name)
                        : Resources.UndoCmdDesc_DetachElectricalDiffPairsConstraintSet,
                    Domain,
                    scopes);
                using (UndoManager.StartTransaction(dataModificationContext))
                {
                    foreach (ElectricalDiffPairsItemViewModel item in electricalItems)
                    {
                        item.AssignConstraintSet(constraintSet, assignRulesOnly, false);

                        // Clear invalidated rows
                        var rowNumber = Items.IndexOf(item);
                        if (rowNumber >= 0)
                        {
                            for (int column = 0; column < ColumnCount; column++)
                            {
                                cellPositionsToRemove.Add(new Tuple<int, int>(rowNumber, column));
                            }
                        }
                    }
                }

                foreach (Tuple<int, int> cellPosition in cellPositionsToRemove)
                {
                    Cells.Remove(cellPosition);
                }

                RefreshCellsData();
            }
            else
            {
                // With one or no selected row, the current item is the target; without it false is
                // returned so callers skip their refresh.
                if (CurrentItem == null)
                {
                    return false;
                }

                var dataModificationContext = ConstraintModificationContext.Create(
                    constraintSet != null
                        ? string.Format(Resources.UndoCmdDesc_AssignElectricalDiffPairsConstraintSet, constraintSet.Name)
                        : Resources.UndoCmdDesc_DetachElectricalDiffPairsConstraintSet,
                    Domain,
                    CurrentItem.Scope,
                    false);

                using (UndoManager.StartTransaction(dataModificationContext))
                {
                    CurrentItem.AssignConstraintSet(constraintSet, assignRulesOnly);
                }
            }

            // Both branches that reach here report success; only a missing current item yields
            // false.
            return true;
        }

        /// <summary>
        /// Refreshes the view model
        /// </summary>
        public override void Refresh()
        {
            // Rebuilds the constraint set list and pushes it to every item before hiding any
            // inline editor.
            UpdateConstraintSets(isInitialization: false);
            HideInlineEditor(refreshState: false);
        }

        private bool IsUpdateConstraintSetsNeeded()
        {
            // The extra 1 accounts for the Empty placeholder that UpdateConstraintSets always
            // inserts first.
            return ConstraintSets.Count != document.ElectricalDiffPairsConstraintSets.Count + 1;
        }

        private void UpdateConstraintSets(bool isInitialization = false)
        {
            // The list is rebuilt with new view model instances each time; during initialization
            // items are not told, because they do not read the list yet.
            ConstraintSets.Clear();

            ConstraintSets.Add(ElectricalDiffPairsConstraintSetViewModel.Empty);
            foreach (IElectricalDiffPairsConstraintSetData constraintSet in document.ElectricalDiffPairsConstraintSets)
            {
                ElectricalDiffPairsConstraintSetViewModel constraintSetViewModel = new ElectricalDiffPairsConstraintSetViewModel(constraintSet, BaseServices);
                ConstraintSets.Add(constraintSetViewModel);
            }

            if (isInitialization)
            {
                return;
            }

            foreach (ElectricalDiffPairsItemViewModel item in Items)
            {
                item.UpdateConstraintSets();
            }
        }

        private void CancelAddConstraintSet(object sender, EventArgs e)
        {
            // Detaches the cancel handler and discards the dialog view model so the create dialog
            // is no longer shown.
            if (CreateConstraintSetViewModel != null)
            {
                CreateConstraintSetViewModel.CancelOperation -= CancelAddConstraintSet;
                CreateConstraintSetViewModel = null;
            }
        }

        private bool CanSaveAsConstraintSet()
        {
            return CurrentItem != null;
        }

        private void RemoveRulesFromScope()
        {
            // Removes every overridden rule of the current scope, then refreshes the intersection
            // object list, as RemoveRule does.
            CurrentItem.RemoveRules();
            UpdateIntersectionObjectList();
        }

        private bool CanRemoveRulesFromScope()
        {
            // Offered only when the current item has overridden rules and its source scope is not
            // the default scope.
            return CurrentItem != null && CurrentItem.HasOverridenRules() && !Equals(CurrentItem.GetSourceScope(), defaultScope);
        }

        private void RemoveRule()
        {
            
            // For aggregator rules the column decides which inner rule type is removed; an invalid
            // column leaves everything unchanged.
            if (CurrentRule.RuleType == RuleType.Aggregator)
            {
                if (CurrentColumn is not { } col || col < 0 || Columns.Count <= col)
                {
                    return;
                }

                var sourceColumn = Columns[col];
                var ruleType = ColumnToRuleTypeMap[sourceColumn.FieldName];
                CurrentItem.RemoveRule(ruleType);
            }
            else
            {
                CurrentItem.RemoveRule(CurrentRule.RuleType);
            }

            UpdateIntersectionObjectList();
        }

        private bool CanRemoveRule()
        {
            if (CurrentRule == null || CurrentItem == null)
            {
                return false;
            }

            // Optional rule types can always be removed, whatever the scope.
            if (Repository.ElectricalDomain.IsRuleOptional(CurrentRule.RuleType))
            {
                return true;
            }

            if (CurrentRule.RuleType == RuleType.Aggregator)
            {
                if (CurrentColumn is not { } col || col < 0 || Columns.Count <= col)
                {
                    return false;
                }

                var sourceColumn = Columns[col];
                RuleType ruleType = ColumnToRuleTypeMap[sourceColumn.FieldName];
                // On predefined scopes the aggregation rule behind the gap, width and uncoupled
                // length columns cannot be removed; other aggregated types can be if overridden.
                if (CurrentItem.Scope.IsPredefined && ruleType == RuleType.DifferentialPairsRuleAggregation)
                {
                    return false;
                }

                return CurrentItem.IsRuleOverriden(ruleType);
            }

            // Other rules must be overridden and must not come from the default scope.
            return CurrentItem.IsRuleOverriden(CurrentRule.RuleType) && !Equals(CurrentItem.GetSourceScope(), defaultScope);
        }

        private void SaveAsConstraintSet()
        {
            var selectedItem = CurrentItem;

            if (selectedItem is null)
            {
                return;
            }

            // Existing names are compared case-insensitively, so an existing "Set1" also blocks
            // "SET1".
            var restrictedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (IElectricalDiffPairsConstraintSetData existingSet in document.ElectricalDiffPairsConstraintSets)
            {
                restrictedNames.Add(existingSet.Name);
            }

            // Creating the dialog view model is what opens it; the handlers below complete or
            // cancel the save.
            CreateConstraintSetViewModel = new CreateConstraintSetViewModel(restrictedNames);
            CreateConstraintSetViewModel.CreateConstraint += AddConstraintSet;
            CreateConstraintSetViewModel.CancelOperation += CancelAddConstraintSet;
        }

        private void AddConstraintSet(object sender, EventArgs args)
        {
            using var scope = analyticsService?.Suppress("EditRules");
                
            // The create handler detaches itself first so it runs once per dialog.
            CreateConstraintSetViewModel.CreateConstraint -= AddConstraintSet;

            string constraintSetName = CreateConstraintSetViewModel.Name;
            // The new set takes the current item's source rules and records the current board id
            // as its origin; adding it to the document and assigning it to the item form one undo
            // step.
            IReadOnlyDictionary<RuleType, IRuleData> rules = CurrentItem.GetSourceRules();
            var constraintSet = Repository.ElectricalDomain.CreateElectricalDiffPairsConstraintSet(constraintSetName, rules);
            constraintSet.OriginBoard = Repository.BoardInformation.GetBoardId();
            var dataModificationContext = ConstraintModificationContext.Create(string.Format(Resources.UndoCmdDesc_AddElectricalDiffPairsConstraintSet, constraintSet.Name),
                Domain, CurrentItem.Scope, false);
            using (UndoManager.StartTransaction(dataModificationContext))
            {
                Repository.ElectricalDomain.AddElectricalDiffPairsConstraintSet(document, constraintSet);
                CurrentItem.AssignConstraintSet(constraintSet);
            }

            // After the transaction the set list is rebuilt, the dialog is dropped and the
            // property panel is notified.
            UpdateConstraintSets();
            CreateConstraintSetViewModel = null;
            UpdateProperties();
        }

        private bool CanCopyRuleValue()
        {
            return CurrentRule != null;
        }

        private bool CanPasteRuleValue(IInputElement element)
        {
            // Paste is always enabled; PasteRuleValue decides between rule data and the standard
            // paste.
            return true;
        }

        public void RemoveConstraintSet(ElectricalDiffPairsConstraintSetViewModel constraintSet)
        {
            using var scope = analyticsService?.Suppress("EditRules");

            var dataModificationContext = ModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_RemoveElectricalDiffPairsConstraintSet, constraintSet.Name),
                Domain, true);
            // Removing the set from the document and detaching it from every item that uses it
            // form one undo step.
            using (UndoManager.StartTransaction(dataModificationContext))
            {
                Repository.ElectricalDomain.RemoveElectricalDiffPairsConstraintSet(document, constraintSet.ConstraintSet);
                foreach (ElectricalDiffPairsItemViewModel item in Items)
                {
                    item.TryRemoveConstraintSet(constraintSet.ConstraintSet);
                }
            }

            UpdateConstraintSets();
            UpdateProperties();
            // The whole cell cache is cleared because any row's constraint set cell may have shown
            // the removed set.
            Cells.Clear();
            NotifyRefresh();
        }

        protected override bool HasConstraint(IScopeData scope)
        {
            // True as soon as the scope has a constraint entry, even one with no rules;
            // HasConstraintsWithRules also needs at least one rule.
            return document.ElectricalDiffPairsConstraints.ContainsKey(scope);
        }

        protected override bool HasConstraintsWithRules(IScopeData scope)
        {
            return document.ElectricalDiffPairsConstraints.TryGetValue(scope, out var constraint)
                && constraint.RulesByTypeMap.Count > 0;
        }

        /// <summary>
        /// Sends message that electrical diff pair view model has been loaded
        /// </summary>
        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            // Sends the loaded message with the Electrical view type; nothing is sent when
            // baseServices is null.
            baseServices?.Messenger.Send(new LoadedViewMessage(this, LoadedViewType.Electrical));
        }

        /// <summary>
        /// Gets saved splitter position for scope details
        /// </summary>
        public double? GetSplitterPosition()
        {
            // Returns null when baseServices is missing, so callers must handle having no saved
            // position.
            return baseServices?.VisualStateService.SplitterPosition;
        }

        private void UpdateSplitterPositionAction(double position)
        {
            if (baseServices == null)
            {
                return;
            }

            baseServices.VisualStateService.SplitterPosition = position;
        }

        /// <summary>
        /// Refreshes view model values, that are not bound to the ModificationContext (e.g. combobox ordering)
        /// </summary>
        public void RefreshAfterUndo(IModificationContext context)
        {
            // Cases are tested from top to bottom and the first matching context type wins;
            // unmatched context types change nothing.
            switch (context)
            {
                case MultiScopedRuleModificationContext multiScopeSelectionRuleUndoState:
                {
                    // Each recorded scope is refreshed only for its own rule types; scopes without
                    // a matching item are skipped.
                    foreach ((IScopeData key, ISet<RuleType> value) in multiScopeSelectionRuleUndoState.Scopes)
                    {
                        ElectricalDiffPairsItemViewModel pinPair = items.FindByScope(key);
                        pinPair?.UpdateViewForRuleType(value);
                    }

                    break;
                }
                case ScopedRuleModificationContext scopedRuleModificationContext:
                {
                    var item = items.FindByScope(scopedRuleModificationContext.Scope);
                    if (item == null)
                    {
                        return;
                    }

                    item.UpdateViewForRuleType(new[] { scopedRuleModificationContext.RuleType });
                    break;
                }
                case ConstraintModificationContext constraintModificationContext:
                {
                    // Rows are matched by scope name rather than by reference, so every row in
                    // ItemsView whose scope shares a recorded name is refreshed.
                    var scopeNames = new HashSet<string>(constraintModificationContext.Scopes.Select(scope => scope.Name));
                    foreach (ElectricalDiffPairsItemViewModel item in ItemsView.Cast<ElectricalDiffPairsItemViewModel>())
                    {
                        if (!scopeNames.Contains(item.Scope.Name))
                        {
                            continue;
                        }

                        item?.UpdateViewAfterConstraintSetChanged(constraintModificationContext.IsConstraintSetModified);
                    }

                    break;
                }
                case ScopesModificationContext:
                    // Scope changes alter the row set itself, so a scope-level refresh is used
                    // instead of per-item updates.
                    RefreshViewAfterScopesModified();
                    break;
            }
        }

        protected override ModificationContext GetBatchModificationContext()
        {
            // Batch edits in this domain are recorded as a multi-scope rule context, which
            // RefreshAfterUndo replays per scope and rule type.
            return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_ElectricalPinPairs, DataDomain.ElectricalDiffPairs);
        }
    }
}
