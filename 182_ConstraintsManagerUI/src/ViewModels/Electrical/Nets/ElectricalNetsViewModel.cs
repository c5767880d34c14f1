/*
 * Backs the electrical nets grid, where each row is a net, a net class or another scope, and each
 * column shows that row's rules or its assigned constraint set. Initialize registers the columns
 * and the two-way column/rule-type maps, builds the hierarchy, fills the constraint set list and
 * subscribes to messenger traffic. GetCell then builds and caches one cell view model per row and
 * column. The commands edit the document inside undo transactions and then drop cached cells or
 * refresh, so the grid rebuilds from the updated data. RefreshAfterUndo maps each kind of
 * modification context back to the rows it touched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Undo.ModInfo;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.Undo;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.ConstraintSets;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using ConstraintsManager.UI.ViewModels.Electrical.Nets.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Electrical.Nets.Helpers;
using ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using System.Linq.Expressions;
using System.Windows.Input;
using ConstraintsManager.UI.Enums;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets
{
    public sealed class ElectricalNetsViewModel : BaseHierarchicalConstraintsViewModel<ElectricalNetsItemViewModel>, IElectricalNetsViewModel, IElectricalChildViewModel
    {
        #region Consts and Fields

        /// <summary>
        /// Custom clipboard format name. CopyRuleValue stores serialized rule data under it next to
        /// the plain cell text, and PasteRuleValue looks for it to tell a rule paste from an
        /// ordinary text paste.
        /// </summary>
        private const string ClipboardDataFormat = "CF_ElectricalNetsViewModel";

        private readonly IConstraintDocument document;
        private readonly IIntegrationService integrationService;
        private readonly IAnalyticsService analyticsService;
        private readonly IViewModelBaseServices baseServices;

        /// <summary>
        /// Typed handle on the same collection that is assigned to Items. RefreshAfterUndo uses it
        /// to look up rows by scope.
        /// </summary>
        private readonly ElectricalNetsItemCollection items;

        private ICommand assignConstraintSetCommand;
        private ICollectionView availableConstraintSetsView;
        private ICommand copyRuleValueCommand;
        private ICommand createNewRuleCommand;
        private ICommand createXNetsFromSelectedNetsCommand;
        /// <summary>
        /// Set in Initialize and null before it. GetClosestParent and the rule removal checks
        /// compare against it to recognise rows that only inherit the default net rules.
        /// </summary>
        private IScopeData defaultScope;
        private ICommand pasteRuleValueCommand;
        private ICommand removeRuleCommand;
        private ICommand removeRulesFromScopeCommand;
        private ICommand saveAsConstraintSetCommand;
        private ICommand exportConstraintsCommand;
        private ICommand importConstraintsCommand;
        private ICommand updateSplitterPositionCommand;

        #endregion

        #region Ctor and Fini

        /// <summary>
        /// Choices for the constraint set column. Index 0 is always the Empty entry and the rest
        /// mirror the document's constraint sets, as rebuilt by UpdateConstraintSets.
        /// </summary>
        public ObservableCollection<ElectricalNetsConstraintSetViewModel> ConstraintSets { get; } = new ObservableCollection<ElectricalNetsConstraintSetViewModel>();

        public ElectricalNetsViewModel(IConstraintDocument document, IViewModelBaseServices baseServices, IIntegrationService integrationService, IAnalyticsService analyticsService)
            : base(document, baseServices)
        {
            this.document = document;
            this.integrationService = integrationService;
            this.analyticsService = analyticsService;
            this.baseServices = baseServices;

            // The same instance goes to the field and to the base Items property, so both see the
            // same rows.
            items = new ElectricalNetsItemCollection();
            Items = items;
        }

        #endregion

        #region Properties

        public string Name => Resources.ViewModel_Electrical_Nets_Title;
        public override DataDomain Domain => DataDomain.Electrical;
        public override string Title => Name;

        /// <summary>
        /// Each command property creates its command on first access and then returns that same
        /// instance, so bindings share one object and its can-execute logic.
        /// </summary>
        public ICommand UpdateSplitterPositionCommand => updateSplitterPositionCommand ?? (updateSplitterPositionCommand = new RelayCommand<double>(UpdateSplitterPositionAction));

        public ICommand RemoveRuleCommand => removeRuleCommand ?? (removeRuleCommand = new SimpleCommand(RemoveRule, CanRemoveRule));
        
        public ICommand RemoveRulesFromScopeCommand => removeRulesFromScopeCommand ?? (removeRulesFromScopeCommand = new SimpleCommand(RemoveRulesFromScope, CanRemoveRulesFromScope));

        public ICommand SaveAsConstraintSetCommand => saveAsConstraintSetCommand ?? (saveAsConstraintSetCommand = new SimpleCommand(SaveAsConstraintSet, CanSaveAsConstraintSet));

        public ICommand AssignConstraintSetCommand => assignConstraintSetCommand ?? (assignConstraintSetCommand = new RelayCommand<ElectricalNetsConstraintSetViewModel>(AssignConstraintSet));

        public ICommand CopyRuleValueCommand => copyRuleValueCommand ?? (copyRuleValueCommand = new SimpleCommand(CopyRuleValue, CanCopyRuleValue));
        
        public ICommand PasteRuleValueCommand => pasteRuleValueCommand ?? (pasteRuleValueCommand = new RelayCommand<IInputElement>(PasteRuleValue, CanPasteRuleValue));

        /// <summary>
        /// New rules need a focused row and an editable view. CreateNewRule also checks the column
        /// itself.
        /// </summary>
        public ICommand CreateNewRuleCommand => createNewRuleCommand ?? (createNewRuleCommand = new SimpleCommand(CreateNewRule, () => CurrentItem != null && !IsReadOnly));

        public ICommand CreateXNetsFromSelectedNetsCommand => createXNetsFromSelectedNetsCommand ?? (createXNetsFromSelectedNetsCommand = new SimpleCommand(CreateXNetsFromSelectedNets, CanCreateXNetsFromSelectedNets));

        public ICommand ExportConstraintsCommand => exportConstraintsCommand ?? (exportConstraintsCommand = new SimpleCommand(ExportConstraints, CanExportConstraints));
        public ICommand ImportConstraintsCommand => importConstraintsCommand ?? (importConstraintsCommand = new SimpleCommand(ImportConstraints, CanImportConstraints));

        public ICollectionView AvailableConstraintSets
        {
            get
            {
                if (availableConstraintSetsView != null)
                {
                    return availableConstraintSetsView;
                }

                // GetDefaultView returns the shared default view of ConstraintSets, so this filter
                // also applies to any other binding that uses that default view. The filter keeps
                // the Empty entry (null ConstraintSet) and any set that ConstraintSetHelpers
                // accepts for the current board.
                availableConstraintSetsView = CollectionViewSource.GetDefaultView(ConstraintSets);
                availableConstraintSetsView.Filter = item =>
                    item is ElectricalNetsConstraintSetViewModel set &&
                    (set.ConstraintSet == null || ConstraintSetHelpers.IsValidForBoard(set.ConstraintSet, Repository.BoardInformation, Repository.FeatureSupportInfoProvider));

                return availableConstraintSetsView;
            }
        }

        #endregion

        #region Methods
        
        public override void Initialize(object options = null)
        {
            // The base class must initialize first: Repository, the column registration helpers
            // and the maps used below come from it.
            base.Initialize(options);

            // Cached here so later comparisons do not have to query the repository again.
            defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.Net);

            RegisterRowNumberColumn();
            
            this.RegisterReadOnlyColumn<ElectricalNetsItemViewModel>(model => model.Name, Resources.ViewModel_Rule_Scope, width: 150);

            this.RegisterEnumColumn<ElectricalNetsItemViewModel, ElectricalNetsConstraintSetViewModel>(model => model.ConstraintSet, Resources.ViewModel_Rule_ConstraintSet, width: 140);

            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.RoutingTopology, Resources.ViewModel_Rule_RoutingTopology, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.Impedance, Resources.ViewModel_Rule_Impedance, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.AllLayerSets, Resources.ViewModel_Rule_AllLayerSets, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.MaximumViaCount, Resources.ViewModel_Rule_MaximumViaCount, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.MaxMinLength, Resources.ViewModel_Rule_MaxMinLength, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.MaxStubLength, Resources.ViewModel_Rule_MaxStubLength, width: 140);
            this.RegisterTextColumn<ElectricalNetsItemViewModel, string>(model => model.MaxViaStubLength, Resources.ViewModel_Rule_MaxViaStubLength, width: 140);

            // Lets commands and cells map a grid column's field name to the rule it edits. Columns
            // with no entry here, such as Name and ConstraintSet, hold no rule.
            ColumnToRuleTypeMap.Add("RoutingTopology", RuleType.ElectricalNetsRoutingToplogy);
            ColumnToRuleTypeMap.Add("Impedance", RuleType.MaxMinImpedance);
            ColumnToRuleTypeMap.Add("AllLayerSets", RuleType.ElectricalRouting);
            ColumnToRuleTypeMap.Add("MaximumViaCount", RuleType.MaximumViaCount);
            ColumnToRuleTypeMap.Add("MaxMinLength", RuleType.ElectricalNetsMaxMinLength);
            ColumnToRuleTypeMap.Add("MaxStubLength", RuleType.ElectricalNetsMaxStubLength);
            ColumnToRuleTypeMap.Add("MaxViaStubLength", RuleType.ElectricalNetsMaxViaStubLength);

            // Inverse of the map above. Every pair must stay in step with it, or a column and its
            // rule type will no longer map to each other both ways.
            RuleTypeToColumnMap.Add(RuleType.ElectricalNetsRoutingToplogy, "RoutingTopology");
            RuleTypeToColumnMap.Add(RuleType.MaxMinImpedance, "Impedance");
            RuleTypeToColumnMap.Add(RuleType.ElectricalRouting, "AllLayerSets");
            RuleTypeToColumnMap.Add(RuleType.MaximumViaCount, "MaximumViaCount");
            RuleTypeToColumnMap.Add(RuleType.ElectricalNetsMaxMinLength, "MaxMinLength");
            RuleTypeToColumnMap.Add(RuleType.ElectricalNetsMaxStubLength, "MaxStubLength");
            RuleTypeToColumnMap.Add(RuleType.ElectricalNetsMaxViaStubLength, "MaxViaStubLength");

            // The order below matters: the hierarchy must exist before intersection objects and
            // constraint sets are computed. The true flag skips per-item set updates, which would
            // be wasted on rows that were just built. Messages are subscribed only after the state
            // is complete, and only then are rows and properties announced.
            InitializeColumSizes(Domain, BaseServices.VisualStateService);
            
            FillHierarchy();
            
            UpdateIntersectionObjectList();
            UpdateConstraintSets(true);
            
            SubscribeMessenger();
            
            NotifyRowsChanged();

            UpdateProperties();
        }

        /// <summary>
        /// ConstraintSets is only rebuilt when its size no longer matches the document (see
        /// IsUpdateConstraintSetsNeeded).
        /// </summary>
        public override void UpdateConstraintSetsIfNeeded()
        {
            if (IsUpdateConstraintSetsNeeded())
            {
                UpdateConstraintSets();
            }
        }

        public override void UpdateProperties()
        {
            // Wraps this view as a Nets entity and sends it to the integration layer as a
            // properties-changed notification.
            IConstraintsManagerEntity constraintsManagerEntity = integrationService.ConstructEntityAdapter(ObjectType.Nets, this);
            integrationService.Notify(this, NotificationType.PropertiesChanged, constraintsManagerEntity);
        }
        
        /// <summary>
        /// Returns null for a null child. If the hierarchy search lands only on the default net
        /// scope, the search is run again from the child's net base object, so a rule defined on
        /// that net's own ancestors wins over the default. If GetNetBaseObject returns null, the
        /// default scope is kept.
        /// </summary>
        public IScopeData GetClosestParent(IScopeData childScope, RuleType ruleType)
        {
            if (childScope == null)
            {
                return null;
            }

            IScopeData closestScope = ElectricalNetsHierarchyBuilder.GetClosestParent(document, LogicalHierarchy, childScope, ruleType);
            if (Equals(closestScope, defaultScope))    
            {
                IScopeData netScope = GetNetBaseObject(childScope);
                if (netScope != null)
                {
                    closestScope = ElectricalNetsHierarchyBuilder.GetClosestParent(document, LogicalHierarchy, netScope, ruleType);
                }
            }

            return closestScope;
        }

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            Messenger.Register<ElectricalNetsCellNavigationMessage>(this, OnCellNavigationMessage);
            Messenger.Register<InvalidateElectricalNetConstraintCellsMessage>(this, OnInvalidateConstraintCellsMessage);
            Messenger.Register<InvalidateElectricalNetItemRowsMessage>(this, OnInvalidateElectricalNetsRowsMessage);
            Messenger.Register<InvalidateElectricalNetHierarchyMessage>(this, OnInvalidateElectricalNetsHierarchyMessage);
            Messenger.Register<ApplicationPreferencesChangedMessage>(this, OnApplicationPreferencesChangedMessage);
            Messenger.Register<InvalidateElectricalNetItemMessage>(this, OnInvalidateElectricalNetItemMessage);
            Messenger.Register<ResetConstraintRuleMessage>(this, OnResetConstraintRuleMessage);
            Messenger.Register<SchematicDirectivesChangedMessage>(this, OnSchematicDirectivesChangedMessage);
        }

        /// <summary>
        /// Fast cross-selection only picks plain nets, never classes or other scope types.
        /// </summary>
        protected override bool CanSelectItemByFastCross(ElectricalNetsItemViewModel item)
        {
            return item.ElectricalScopeType == ElectricalScopeType.Net && !item.IsClass;
        }

        private void OnInvalidateElectricalNetsHierarchyMessage(InvalidateElectricalNetHierarchyMessage message)
        {
            InvalidateElectricalObjectHierarchy(message.VisualNode);
        }

        private void OnInvalidateElectricalNetsRowsMessage(InvalidateElectricalNetItemRowsMessage message)
        {
            NotifyRowsChanged();
        }

        private void OnInvalidateConstraintCellsMessage(InvalidateElectricalNetConstraintCellsMessage message)
        {
            RefreshCellsData();
        }

        private void OnCellNavigationMessage(ElectricalNetsCellNavigationMessage message)
        {
            OnCellNavigationMessageInternal(message);
        }
        /// <summary>
        /// Only the device sheet editing preference concerns this grid. Any other option name is
        /// ignored, so each change does not rerun a per-row update.
        /// </summary>
        private void OnApplicationPreferencesChangedMessage(ApplicationPreferencesChangedMessage message)
        {
            if (!string.Equals(message.OptionName, ApplicationPreferencesNames.AllowDeviceSheetEditing))
            {
                return;
            }

            // Every row updates its own editability first; the cells are refreshed after that so
            // they read the new state.
            foreach (ElectricalNetsItemViewModel item in Items)
            {
                item.OnApplicationPreferencesChangedMessage(message);
            }

            RefreshCellsData();
        }

        /// <summary>
        /// The row handlers below forward each message to every row. Each row decides for itself
        /// whether the message concerns it.
        /// </summary>
        private void OnInvalidateElectricalNetItemMessage(InvalidateElectricalNetItemMessage message)
        {
            foreach (ElectricalNetsItemViewModel item in Items)
            {
                item.OnInvalidateElectricalNetItemMessage(message);
            }
        }

        private void OnResetConstraintRuleMessage(ResetConstraintRuleMessage message)
        {
            foreach (ElectricalNetsItemViewModel item in Items)
            {
                item.OnResetConstraintRuleMessage(message);
            }
        }

        /// <summary>
        /// Directive changes can alter row content, so after the per-row update the grid is told
        /// its rows changed.
        /// </summary>
        private void OnSchematicDirectivesChangedMessage(SchematicDirectivesChangedMessage message)
        {
            foreach (ElectricalNetsItemViewModel item in Items)
            {
                item.OnSchematicDirectivesChangedMessage(message);
            }

            NotifyRowsChanged();
        }

        /// <summary>
        /// Rebuilds the constraint set list, including each row's copy, and closes any open inline
        /// editor, which could otherwise keep editing a stale cell.
        /// </summary>
        public override void Refresh()
        {
            UpdateConstraintSets();
            HideInlineEditor();
        }

        protected override void FillHierarchy()
        {
            // Rebuilds the logical tree over items from the document.
            LogicalHierarchy = ElectricalNetsHierarchyBuilder.MakeHierarchy(this, items, document, BaseServices);
            
            // In custom-values-only mode the expansion state is left untouched.
            if (!ShowOnlyCustomValues)
            {
                foreach (ElectricalNetsItemViewModel i in Items)
                {
                    // Once the view has loaded, the expanded state saved by the visual state
                    // service is restored. Before that, only predefined nodes start expanded.
                    i.IsExpanded = IsLoaded ? BaseServices.VisualStateService.GetNodeExpandedState(Domain, i.Scope) : i.IsPredefined;

                    // Runs after IsExpanded is set, so a row under a collapsed parent ends up
                    // collapsed whatever its own state says.
                    i.CollapseIfParentCollapsed();
                }
            }
        }

        /// <summary>
        /// Source for the constraint set combobox cells: the Empty entry plus sets valid for the
        /// current board id, keyed by the view model object and shown through its ToString. GetCell
        /// passes this method as a delegate, so it is evaluated when the cell asks for values, not
        /// when the cell is created.
        /// </summary>
        private IReadOnlyDictionary<object, string> GetSourceValues()
        {
            string currentBoard = Repository.BoardInformation.GetBoardId();

            return ConstraintSets.Where(set =>
                    set.ConstraintSet == null ||
                    ConstraintSetHelpers.IsValidForBoard(set.ConstraintSet, currentBoard, Repository.FeatureSupportInfoProvider))
                .ToDictionary(item => item as object, item => item.ToString());
        }

        /// <summary>
        /// Cells are cached by (row, column), so each position is built once until a command
        /// removes its key or clears the cache. The row is taken from VisibleItems, so keys refer
        /// to visible row positions.
        /// </summary>
        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            Tuple<int, int> keyCell = new Tuple<int, int>(row, column);
            
            if (Cells.TryGetValue(keyCell, out IFastGridCell fastGridCell))
            {
                return fastGridCell;
            }

            ElectricalNetsItemViewModel sourceObject = VisibleItems[row];
            ColumnViewModel gridColumn = Columns[column];
            if (gridColumn.FieldName == "RowNumber")
            {
                RowNumberCellViewModel rowNumberCell = GetRowNumberCellViewModel(sourceObject);
                // Row numbers are shown starting at 1: grid row 0 displays 1 and row 9 displays
                // 10.
                rowNumberCell.RegisterRowNumber(row + 1);
                Cells.Add(keyCell, rowNumberCell);
                return rowNumberCell;
            }
            if (gridColumn.FieldName == "Name")
            {
                ScopeGridCellSourceViewModel cellSource = new ScopeGridCellSourceViewModel(sourceObject);
                // The name cell reports expand and collapse toggles back to this view model
                // through OnExpandedStateChanged.
                cellSource.IsExpandedStateChanged += OnExpandedStateChanged;
                Cells.Add(keyCell, cellSource);
                return cellSource;
            }

            if (gridColumn.FieldName == "ConstraintSet")
            {
                // Constraint set cells get their own converter, the Empty entry as the fallback
                // value, and a read-only flag copied from the view's state when the cell is built.
                ConstraintSetCellValueConverter converter = new ConstraintSetCellValueConverter();
                ConstraintsSetComboboxValueCellViewModel<ElectricalNetsConstraintSetViewModel, ElectricalNetsItemViewModel, ElectricalNetsConstraintSetViewModel> cell =
                    new ConstraintsSetComboboxValueCellViewModel<ElectricalNetsConstraintSetViewModel, ElectricalNetsItemViewModel, ElectricalNetsConstraintSetViewModel>(gridColumn.Expression, sourceObject,
                        ElectricalNetsConstraintSetViewModel.Empty, converter, GetSourceValues)
                    {
                        IsReadOnly = IsReadOnly
                    };

                cell.RegisterAvailableValues(ConstraintSets);
                Cells.Add(keyCell, cell);

                return cell;
            }

            // A column missing from ColumnToRuleTypeMap keeps rule type 0 and falls through to the
            // default branch.
            RuleType ruleType = 0;
            if (gridColumn.FieldName != null && ColumnToRuleTypeMap.TryGetValue(gridColumn.FieldName, out RuleType mappedRuleType))
            {
                ruleType = mappedRuleType;
            }
            ElectricalNetsTextValuesCellViewModel valueCell;
            switch (ruleType)
            {
                // Routing topology and all-layer-set cells are always read-only here, whatever the
                // view's IsReadOnly.
                case RuleType.ElectricalNetsRoutingToplogy:
                    valueCell = BuildElectricalNetsValueCell(sourceObject, ruleType, gridColumn, isReadonlyCondition: model => true);
                    break;

                case RuleType.ElectricalRouting:
                    valueCell = BuildElectricalNetsValueCell(sourceObject, ruleType, gridColumn, isReadonlyCondition: model => true);
                    break;
                
                case RuleType.ElectricalNetsMaxMinLength:
                    // Length and impedance cells also register a validation flag read from the
                    // row, so the cell can show when the row reports an error.
                    valueCell = BuildElectricalNetsValueCell(sourceObject, ruleType, gridColumn, isReadonlyCondition: model => IsReadOnly);
                    valueCell.RegisterValidation(source => source.HasMaxMinLengthValidationError);
                    break;
                
                case RuleType.MaxMinImpedance:
                    valueCell = BuildElectricalNetsValueCell(sourceObject, ruleType, gridColumn, isReadonlyCondition: model => IsReadOnly);
                    valueCell.RegisterValidation(source => source.HasMaxMinImpedanceValidationError);
                    break;
                
                // Other mapped rule columns are editable unless the view as a whole is read-only.
                default:
                    valueCell = BuildElectricalNetsValueCell(sourceObject, ruleType, gridColumn, isReadonlyCondition: model => IsReadOnly);
                    break;
            }
            
            Cells.Add(keyCell, valueCell);
            return valueCell;
        }

        /// <summary>
        /// Shared factory for rule value cells: column expression and converter, the row, the rule
        /// type and the read-only condition.
        /// </summary>
        private ElectricalNetsTextValuesCellViewModel BuildElectricalNetsValueCell(ElectricalNetsItemViewModel sourceObject,
            RuleType ruleType, ColumnViewModel sourceColumn,
            Expression<Func<ElectricalNetsItemViewModel, bool>> isReadonlyCondition = null)
        {
            return new ElectricalNetsTextValuesCellViewModel(sourceColumn.Expression, sourceObject, ruleType, sourceColumn.Converter, isReadonlyCondition);
        }

        private void CopyRuleValue()
        {
            try
            {
                if (CurrentRule == null)
                {
                    return;
                }

                IRuleData rule;

                // An aggregator row holds several rules, so the rule to copy is the one matching
                // the focused column. For example, the focused MaxStubLength column selects the
                // ElectricalNetsMaxStubLength rule.
                if (CurrentRule.RuleType == RuleType.Aggregator)
                {
                    ElectricalNetsRangeAggregationRuleViewModel ruleViewModel = (ElectricalNetsRangeAggregationRuleViewModel)CurrentRule;

                    // Leaves quietly when no valid column is focused.
                    if (!CurrentColumn.HasValue || CurrentColumn.Value < 0 || Columns.Count <= CurrentColumn.Value)
                    {
                        return;
                    }

                    ColumnViewModel column = Columns[CurrentColumn.Value];
                    RuleType ruleType = ColumnToRuleTypeMap[column.FieldName];
                    rule = ruleViewModel.GetRuleByType(ruleType);
                }
                else
                {
                    rule = CurrentRule.GetSourceObject();
                }

                if (rule == null)
                {
                    return;
                }

                // The single rule is wrapped in a constraint set so it can go through the domain's
                // existing constraint set serializer. Paste reverses this with the matching
                // parser.
                Dictionary<RuleType, IRuleData> rules = new Dictionary<RuleType, IRuleData> { { rule.RuleType, rule } };
                IElectricalNetsConstraintSetData constraintSet = Repository.ElectricalDomain.CreateElectricalNetsConstraintSet(string.Empty, rules);
                string constraintSetXml = Repository.ElectricalDomain.GetElectricalNetsConstraintSetAsString(constraintSet);
                // Both the visible cell text and the serialized XML go on the clipboard, so
                // plain-text targets still receive something useful.
                FastGridControl_Clipboard.AddData(GetCellText(CurrentRow, CurrentColumn), new KeyValuePair<string, string>(ClipboardDataFormat, constraintSetXml));
            }
            catch
            {
                // ignored
            }
        }

        private void CreateNewRule()
        {
            // Rejects a missing column, column 0 and any index past the end. Columns with no rule
            // type mapping are rejected below.
            if (!(CurrentColumn > 0 && CurrentColumn < Columns.Count))
            {
                return;
            }
            
            int columnIndex = CurrentColumn.Value;

            IScopeData scope = CurrentItem.Scope;

            ColumnViewModel column = Columns[columnIndex];
            if (!ColumnToRuleTypeMap.TryGetValue(column.FieldName, out RuleType mappedRuleType))
            {
                return;
            }

            // The undo entry is described by the localized rule type, and the description is keyed
            // to the row's scope.
            ModificationContext context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_AddRule, LocalizationHelper.GetLocalizedString(mappedRuleType)),
                new RuleByScopeModificationInfo(Domain, scope),
                mappedRuleType);

            using (UndoManager.StartTransaction(context))
            {
                IRuleData newRule = Repository.Rules.CreateRule(mappedRuleType);
                
                // A non-default scope gets a constraint entry created on demand before the rule is
                // added. The default net scope always writes to the document's default constraint.
                if (!Equals(scope, Repository.Scopes.GetDefaultScope(ScopeType.Net)))
                {
                    if (!document.ElectricalNetsConstraints.TryGetValue(scope, out IElectricalNetsConstraintData constraint))
                    {
                        constraint = Repository.ElectricalDomain.CreateElectricalNetsConstraint(document, scope);
                    }

                    Repository.ElectricalDomain.AddElectricalNetsRule(document, constraint, newRule);
                }
                else
                {
                    IElectricalNetsConstraintData constraint = document.DefaultElectricalNetsConstraint;
                    Repository.ElectricalDomain.AddElectricalNetsRule(document, constraint, newRule);
                }

                // Drops the cached cell for this column in every row, since rows that inherit from
                // this scope may now show a different value. GetCell rebuilds them on the next
                // read.
                for (int i = 0; i < RowCount; i++)
                {
                    Tuple<int, int> cellId = new Tuple<int, int>(i, columnIndex);
                    Cells.Remove(cellId);
                }

                // After the new rule is added, the row's constraint set column is set to the Empty
                // entry.
                CurrentItem.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
                NotifyRefresh();
            }
        }

        private void PasteRuleValue(IInputElement element)
        {
            try
            {
                // Null when the custom format is absent; such a paste falls back to the normal one.
                string constraintSetXml = FastGridControl_Clipboard.GetData(ClipboardDataFormat)?.ToString();

                // Data in the custom format is used only if the domain recognises it as electrical
                // nets rules. Otherwise the paste goes to the standard command.
                if (constraintSetXml != null && Repository.ElectricalDomain.IsElectricalNetsRules(constraintSetXml))
                {
                    IElectricalNetsConstraintSetData constraintSet = Repository.ElectricalDomain.GetElectricalNetsConstraintSetFromString(constraintSetXml);

                    // true means only the pasted rules are applied. The row is not attached to the
                    // wrapper set that carried them.
                    if (!AssignConstraintSetImpl(constraintSet, true))
                    {
                        return;
                    }

                    CurrentItem.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
                    NotifyRefresh();
                }
                else
                {
                    // Ordinary paste, routed to the element that had focus.
                    ApplicationCommands.Paste.Execute(null, element);
                }
            }
            catch
            {
                // ignored
            }
        }

        private bool CanCopyRuleValue()
        {
            return CurrentRule != null;
        }

        /// <summary>
        /// Paste is always enabled, because the fallback path can handle any clipboard content.
        /// </summary>
        private bool CanPasteRuleValue(IInputElement element)
        {
            return true;
        }

        /// <summary>
        /// Combobox entry point. It applies the chosen set fully, not rules only. The Empty entry
        /// carries a null set, which is recorded as a detach.
        /// </summary>
        private void AssignConstraintSet(ElectricalNetsConstraintSetViewModel constraintSet)
        {
            if (!AssignConstraintSetImpl(constraintSet.ConstraintSet, false))
            {
                return;
            }

            NotifyRefresh();
        }

        /// <summary>
        /// Returns false only when there is no selection to act on, which is a single selection
        /// with no current item. Callers skip their refresh in that case.
        /// </summary>
        private bool AssignConstraintSetImpl(IElectricalNetsConstraintSetData constraintSet, bool assignRulesOnly)
        {
            // Analytics for the individual rule edits are suppressed while the whole assignment
            // runs.
            using (analyticsService?.Suppress("EditRules"))
            {
                if (SelectedItems.Count > 1)
                {
                    // The selection is copied first, so the loop below works on a fixed list even
                    // if the assignments change the live selection.
                    var selectedItemsCopy = SelectedItems.ToList();

                    var processedItems = new HashSet<Tuple<int, int>>();
                    IEnumerable<ElectricalNetsItemViewModel> selectedItemLines =
                        selectedItemsCopy.OfType<ElectricalNetsItemViewModel>();
                    IEnumerable<IScopeData> modifiedScopes = 
                        selectedItemLines.Select(item => item.Scope);

                    // A null constraint set produces a detach description instead of naming a set.
                    // All selected scopes go into one undo entry.
                    ConstraintModificationContext context = ConstraintModificationContext.Create(constraintSet != null
                            ? string.Format(Resources.UndoCmdDesc_AssignElectricalNetsConstraintSet, constraintSet.Name)
                            : Resources.UndoCmdDesc_DetachElectricalNetsConstraintSet,
                        Domain, modifiedScopes);

                    using (UndoManager.StartTransaction(context))
                    {
                        foreach (ElectricalNetsItemViewModel item in selectedItemLines)
                        {
                            item.AssignConstraintSet(constraintSet, assignRulesOnly, false);

                            // Rows are looked up in Items. An item not found there is still
                            // assigned, but none of its cells are queued for removal.
                            int itemRow = Items.IndexOf(item);
                            if (itemRow < 0)
                            {
                                continue;
                            }

                            // Every column of the row is queued, because a set change can alter
                            // every rule cell as well as the set cell.
                            for (int column = 0; column < ColumnCount; column++)
                            {
                                processedItems.Add(new Tuple<int, int>(itemRow, column));
                            }
                        }
                    }

                    // Cached cells are dropped only after the transaction has closed and all rows
                    // carry their new values.
                    foreach (var cell in processedItems)
                    {
                        Cells.Remove(cell);
                    }

                    RefreshCellsData();
                }
                else
                {
                    // The single-row path works on CurrentItem, not the selection.
                    if (CurrentItem == null)
                    {
                        return false;
                    }

                    ConstraintModificationContext context = ConstraintModificationContext.Create(constraintSet != null
                            ? string.Format(Resources.UndoCmdDesc_AssignElectricalNetsConstraintSet, constraintSet.Name)
                            : Resources.UndoCmdDesc_DetachElectricalNetsConstraintSet,
                        Domain, CurrentItem.Scope);

                    using (UndoManager.StartTransaction(context))
                    {
                        CurrentItem.AssignConstraintSet(constraintSet, assignRulesOnly);
                    }
                }
            }

            return true;
        }

        private void SaveAsConstraintSet()
        {
            if (CurrentItem == null)
            {
                return;
            }

            // Names are compared case-insensitively, so an existing "Fast" rules out "fast" for
            // the new set.
            HashSet<string> existingNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (IElectricalNetsConstraintSetData item in document.ElectricalNetsConstraintSets)
            {
                existingNames.Add(item.Name);
            }

            // Opens the name dialog by setting CreateConstraintSetViewModel. The two handlers
            // below complete or cancel the save.
            CreateConstraintSetViewModel = new CreateConstraintSetViewModel(existingNames);
            CreateConstraintSetViewModel.CreateConstraint += AddConstraintSet;
            CreateConstraintSetViewModel.CancelOperation += CancelAddConstraintSet;
        }
        
        private void AddConstraintSet(object sender, EventArgs args)
        {
            using (analyticsService?.Suppress("EditRules"))
            {
                // Unsubscribes first, so a second raise of the same dialog event cannot create a
                // duplicate set.
                CreateConstraintSetViewModel.CreateConstraint -= AddConstraintSet;

                string name = CreateConstraintSetViewModel.Name;
                // The new set is built from the current row's effective source rules and stamped
                // with the current board id as its origin, which board validity checks can later
                // use.
                IReadOnlyDictionary<RuleType, IRuleData> sourceRules = CurrentItem.GetSourceRules();
                IElectricalNetsConstraintSetData constraintSet = Repository.ElectricalDomain.CreateElectricalNetsConstraintSet(name, sourceRules);
                constraintSet.OriginBoard = Repository.BoardInformation.GetBoardId();

                ConstraintModificationContext context = ConstraintModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_AddElectricalNetsConstraintSet, constraintSet.Name),
                    Domain, CurrentItem.Scope);

                // Adding the set and attaching the row to it share one undo step.
                using (UndoManager.StartTransaction(context))
                {
                    Repository.ElectricalDomain.AddElectricalNetsConstraintSet(document, constraintSet);

                    CurrentItem.AssignConstraintSet(constraintSet, false);
                }

                // The list is rebuilt so the new set appears as a choice. Clearing the dialog view
                // model then closes the dialog.
                UpdateConstraintSets();
                CreateConstraintSetViewModel = null;
                UpdateProperties();
            }
        }

        /// <summary>
        /// ConstraintSets holds the Empty entry plus one entry per document set. With 3 sets in the
        /// document the expected count is 4, and any other count triggers a rebuild. Only the count
        /// is compared, so a rename that keeps the count is not detected here.
        /// </summary>
        private bool IsUpdateConstraintSetsNeeded()
        {
            return !(ConstraintSets.Count == document.ElectricalNetsConstraintSets.Count + 1);
        }

        private void UpdateConstraintSets(bool isInitialization = false)
        {
            // Old wrappers are dropped and new ones built from the current document list. Empty
            // always comes first.
            ConstraintSets.Clear();
            ConstraintSets.Add(ElectricalNetsConstraintSetViewModel.Empty);
            foreach (IElectricalNetsConstraintSetData item in document.ElectricalNetsConstraintSets)
            {
                ElectricalNetsConstraintSetViewModel set = new ElectricalNetsConstraintSetViewModel(item, BaseServices);
                ConstraintSets.Add(set);
            }

            //Not needed at Initialization
            if (!isInitialization)
            {
                foreach (ElectricalNetsItemViewModel item in Items)
                {
                    item.UpdateConstraintSets();
                }
            }
        }

        private void CancelAddConstraintSet(object sender, EventArgs e)
        {
            if (CreateConstraintSetViewModel == null)
            {
                return;
            }

            CreateConstraintSetViewModel.CancelOperation -= CancelAddConstraintSet;

            CreateConstraintSetViewModel = null;
        }

        private bool CanSaveAsConstraintSet()
        {
            return CurrentItem != null && !IsReadOnly;
        }

        /// <summary>
        /// Only rows that actually override something, and whose source scope is not the default
        /// net scope, are touched. The default scope's own rules stay.
        /// </summary>
        private void RemoveRulesFromScope()
        {
            IScopeData defaultNetScope = Repository.Scopes.GetDefaultScope(ScopeType.Net);

            var modifiedItems = SelectedItems.Where(item => item.HasOverridenRules() && !Equals(item.GetSourceScope(), defaultNetScope)).ToList();
            var modifiedScopes = modifiedItems.Select(item => item.Scope).ToList();

            // Nothing qualifies, so no empty undo entry is recorded.
            if (modifiedScopes.IsEmpty())
            {
                return;
            }

            // A single scope gets a description that names it. Several scopes share a generic
            // description.
            ConstraintModificationContext context = ConstraintModificationContext.Create(
                modifiedScopes.Count == 1
                    ? string.Format(Resources.UndoCmdDesc_RemoveRulesFromScope1, modifiedScopes[0].Name)
                    : Resources.UndoCmdDesc_RemoveRulesFromScope,
                Domain, modifiedScopes);

            using (UndoManager.StartTransaction(context))
            {
                foreach (ElectricalNetsItemViewModel item in modifiedItems)
                {
                    item.RemoveRules();
                }
            }

            // Removing overrides can change which objects intersect, so the intersection list is
            // rebuilt.
            UpdateIntersectionObjectList();
        }

        private bool CanRemoveRulesFromScope()
        {
            if (CurrentItem == null || IsReadOnly)
            {
                return false;
            }

            // Mirrors the filter in RemoveRulesFromScope, so the command is enabled exactly when
            // that method would change something.
            return SelectedItems.Any(item => item.HasOverridenRules() && !Equals(item.GetSourceScope(), Repository.Scopes.GetDefaultScope(ScopeType.Net)));
        }

        private void RemoveRule()
        {
            // Removes ruleType from every selected row that overrides it. A non-optional rule is
            // kept on rows whose source scope is the default scope, so a mandatory default rule
            // cannot be deleted. An optional rule is removed from those rows too.
            void RemoveRuleFromAllItems(RuleType ruleType, bool isRuleOptional)
            {
                List<ElectricalNetsItemViewModel> modifiedItems = SelectedItems.Where(item => item.IsRuleOverriden(ruleType) && (isRuleOptional || !Equals(item.GetSourceScope(), defaultScope))).ToList();
                List<IScopeData> modifiedScopes = modifiedItems.Select(item => item.Scope).ToList();
                if (modifiedScopes.IsEmpty())
                {
                    return;
                }

                ConstraintModificationContext context = ConstraintModificationContext.Create(
                    modifiedScopes.Count == 1
                        ? string.Format(Resources.UndoCmdDesc_RemoveRuleFromScope1, LocalizationHelper.GetLocalizedString(ruleType),
                            modifiedScopes[0].Name)
                        : string.Format(Resources.UndoCmdDesc_RemoveRuleFromScope, LocalizationHelper.GetLocalizedString(ruleType)),
                    Domain, modifiedScopes);

                using (UndoManager.StartTransaction(context))
                {
                    foreach (ElectricalNetsItemViewModel item in modifiedItems)
                    {
                        item.RemoveRule(ruleType);
                    }
                }
            }

            // Aggregator rows resolve the rule type from the focused column, as in CopyRuleValue,
            // and always treat it as optional.
            if (CurrentRule.RuleType == RuleType.Aggregator)
            {
                if (!CurrentColumn.HasValue || CurrentColumn.Value < 0 || Columns.Count <= CurrentColumn.Value)
                {
                    return;
                }

                ColumnViewModel column = Columns[CurrentColumn.Value];
                RuleType ruleType = ColumnToRuleTypeMap[column.FieldName];

                RemoveRuleFromAllItems(ruleType, true);
            }
            else
            {
                // For an ordinary rule, the domain decides whether the rule type is optional.
                RemoveRuleFromAllItems(CurrentRule.RuleType, Repository.ElectricalDomain.IsRuleOptional(CurrentRule.RuleType));
            }

            UpdateIntersectionObjectList();
        }

        /// <summary>
        /// Uses the same column resolution and optional-rule test as RemoveRule, so the command is
        /// enabled only when at least one selected row would change.
        /// </summary>
        private bool CanRemoveRule()
        {
            if (CurrentRule == null || CurrentItem == null || IsReadOnly)
            {
                return false;
            }

            RuleType ruleType = CurrentRule.RuleType;
            bool isRuleOptional;

            if (CurrentRule.RuleType == RuleType.Aggregator)
            {
                if (!CurrentColumn.HasValue || CurrentColumn.Value < 0 || Columns.Count <= CurrentColumn.Value)
                {
                    return false;
                }

                ColumnViewModel column = Columns[CurrentColumn.Value];
                ruleType = ColumnToRuleTypeMap[column.FieldName];
                isRuleOptional = true;
            }
            else
            {
                isRuleOptional = Repository.ElectricalDomain.IsRuleOptional(CurrentRule.RuleType);
            }

            return
                SelectedItems.Any(item => item.IsRuleOverriden(ruleType) && (isRuleOptional || !Equals(item.GetSourceScope(), defaultScope)));
        }

        public void RemoveConstraintSet(ElectricalNetsConstraintSetViewModel constraintSet)
        {
            // The document removal and each row dropping its reference are one undo step, so undo
            // restores both together.
            using (analyticsService?.Suppress("EditRules"))
            {
                // This context takes the domain and a flag, not a scope list, because the removal
                // can affect every row.
                ModificationContext context = ModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_RemoveElectricalNetsConstraintSet, constraintSet.Name),
                    Domain, true);

                using (UndoManager.StartTransaction(context))
                {
                    Repository.ElectricalDomain.RemoveElectricalNetsConstraintSet(document, constraintSet.ConstraintSet);
                    foreach (ElectricalNetsItemViewModel item in Items)
                    {
                        item.TryRemoveConstraintSet(constraintSet.ConstraintSet);
                    }
                }

                UpdateConstraintSets();
                UpdateProperties();
                // Every cached cell is dropped, not only the set column, since rows that used the
                // removed set may show different rule values.
                Cells.Clear();
                NotifyRefresh();
            }
        }

        /// <summary>
        /// An entry for the scope counts even when it holds no rules. HasConstraintsWithRules below
        /// also requires at least one rule.
        /// </summary>
        protected override bool HasConstraint(IScopeData scope)
        {
            return document.ElectricalNetsConstraints.ContainsKey(scope);
        }
        protected override bool HasConstraintsWithRules(IScopeData scope)
        {
            return document.ElectricalNetsConstraints.TryGetValue(scope, out IElectricalNetsConstraintData value) && value.RulesByTypeMap.Count > 0;
        }

        private bool CanCreateXNetsFromSelectedNets()
        {
            // XNet creation starts only from a plain net row. Class rows and other scope types are
            // filtered again when the members are collected.
            return CurrentItem != null && CurrentItem.ScopeType == ScopeType.Net && !CurrentItem.IsClass && !IsReadOnly;
        }

        private void CreateXNetsFromSelectedNets()
        {
            // Source scopes are used, so the names sent are the underlying net names.
            IEnumerable<IScopeData> netSelectedMembers = SelectedItems
                .Where(selectedItem => selectedItem.ScopeType == ScopeType.Net && !selectedItem.IsClass)
                .Select(selectedNetItem => selectedNetItem.GetSourceScope());
            
            // Names are joined with a pipe, for example nets A, B and C become "A|B|C", which is
            // the form GenerateXNets takes.
            string netMembersList = string.Join("|", netSelectedMembers.Select(selectedNetScope => selectedNetScope.Name));

            ScopesModificationContext context = ScopesModificationContext.Create(Resources.UndoCmdDesc_CreateXNets, Domain);
            // All generated xNets are added inside one transaction, so a single undo removes them
            // all.
            using (UndoManager.StartTransaction(context))
            {
                IEnumerable<IConstraintXNetData> xNets = BaseServices.ConstraintObjectsGenerator.GenerateXNets(netMembersList);

                foreach (IConstraintXNetData xNetData in xNets)
                {
                    Repository.Scopes.AddxNetScope(document, xNetData.XNetName, xNetData.NetsNames, xNetData.Nodes);
                }
            }

            // Other views are told that the scope list has changed before this grid refreshes
            // itself.
            Messenger.Send(new ScopesChangedMessage(this));

            NotifyRefresh();
        }
        /// <summary>
        /// Announces through the messenger that the electrical view has loaded. Nothing is sent
        /// when baseServices is null.
        /// </summary>
        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            baseServices?.Messenger.Send(new LoadedViewMessage(this, LoadedViewType.Electrical));
        }

        /// <summary>
        /// Null when no base services are available, in which case the view keeps its default
        /// splitter position.
        /// </summary>
        public double? GetSplitterPosition()
        {
            return baseServices?.VisualStateService.SplitterPosition;
        }

        /// <summary>
        /// Saves the splitter position in the visual state service. Without base services the value
        /// is not saved.
        /// </summary>
        private void UpdateSplitterPositionAction(double position)
        {
            if (baseServices == null)
            {
                return;
            }

            baseServices.VisualStateService.SplitterPosition = position;
        }

        private void ExportConstraints()
        {
            // Each selected row's scope is exported, paired with a null second scope.
            Repository.ConstraintSetImportExportProvider.Export(document, Repository, ConstraintSetType.Electrical, SelectedItems.Select(i => (i.Scope, (IScopeData)null)).ToList(), null);
        }

        private void ImportConstraints()
        {
            // The undo history is cleared before importing. The import itself does not run inside
            // an undo transaction here.
            UndoManager.Reset();
            Repository.ConstraintSetImportExportProvider.Import(document, Repository, Messenger);
            // Imported sets are not in ConstraintSets yet, so the list and the properties are
            // rebuilt afterwards.
            UpdateConstraintSets();
            UpdateProperties();
        }

        private bool CanExportConstraints()
        {
            // Export is possible with a selection or when the document holds at least one
            // constraint set.
            return SelectedItems.Any() || document.HasAnyConstraintSets();
        }

        private bool CanImportConstraints()
        {
            return true;
        }

        /// <summary>
        /// Refreshes only the rows affected by an undone or redone change, depending on the kind of
        /// context.
        /// </summary>
        public void RefreshAfterUndo(IModificationContext context)
        {
            if (context is MultiScopedRuleModificationContext multiContext)
            {
                // Batch edits carry a map from scope to the rule types changed on it. Rows not
                // found are skipped.
                foreach (var scope in multiContext.Scopes)
                {
                    var vm = items.FindByScope(scope.Key);
                    vm?.UpdateViewForRuleType(scope.Value);
                }
            }
            else if (context is ScopedRuleModificationContext ruleContext)
            {
                ElectricalNetsItemViewModel vm = items.FindByScope(ruleContext.Scope);
                if (vm == null)
                {
                    return;
                }

                vm.UpdateViewForRuleType(new[] { ruleContext.RuleType });
            }
            else if (context is ConstraintModificationContext constraintContext)
            {
                // Constraint set changes are matched by scope name and checked against ItemsView,
                // so only rows in the current view are updated.
                var modifiedScopes = new HashSet<string>(constraintContext.Scopes.Select(scope => scope.Name));
                foreach (ElectricalNetsItemViewModel item in ItemsView.Cast<ElectricalNetsItemViewModel>())
                {
                    if (modifiedScopes.Contains(item.Scope.Name))
                    {
                        item?.UpdateViewAfterConstraintSetChanged(constraintContext.IsConstraintSetModified);
                    }
                }
            }
            else if (context is ScopesModificationContext)
            {
                // Scope changes can add or remove rows, so the whole view is rebuilt instead of
                // patching single rows.
                RefreshViewAfterScopesModified();
            }
        }

        /// <summary>
        /// Batch edits in this grid are recorded as a multi-scoped rule context, which the first
        /// branch of RefreshAfterUndo handles.
        /// </summary>
        protected override ModificationContext GetBatchModificationContext()
        {
            return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_ElectricalNets, DataDomain.Electrical);
        }
        #endregion
    }
}
