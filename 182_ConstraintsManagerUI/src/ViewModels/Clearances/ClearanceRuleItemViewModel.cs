/*
 * Presents one clearance-matrix cell as an editable grid. Its rows are object clearance types and
 * its per-layer data comes from ClearanceViewModel rules held in scopeToRuleMap, where this object
 * itself stands in for the all-layers entry. Edits go from property setters and commands into
 * repository calls inside undo transactions. They come back out as property-change notifications,
 * ValueChanged/RuleUpdated events and InvalidateClearanceCellsMessage messages. While IsProjection
 * is true the cell only mirrors inherited data, and the first edit copies or clones rules into the
 * document so the scope owns them. Constraint sets can be assigned, or edited inside a compound
 * undo transaction against a cloned snapshot and then saved or cancelled. The constructor runs
 * Initialize, whose projection step reads the layer models built by the layer step before it.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces.DataModels;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Attributes.Validation;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.Services;
using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;
using ConstraintsManager.UI.ViewModels.Clearances.Messages;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters;
using ConstraintsManager.UI.Views.Common;
using DevExpress.Mvvm.POCO;
using FastWpfGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using ElectricalClearanceItemViewModel = ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.ClearanceItemViewModel;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    /// Represent an instance of a table within the ClearanceMatrixView for managing Clearance Rule items.
    /// </summary>
    public sealed class ClearanceRuleItemViewModel : BaseGridColumnSource<ClearanceRuleItemScopeViewModel>, IClearanceRuleAggregationViewModel
    {
        #region Static Fields

        /// <summary>
        /// The six object types that become grid rows, in this row order. InitializeClearanceTable
        /// builds one row item per entry, and SetOverriddenState uses the array as both axes of the
        /// type-by-type matrix (6 x 6 = 36 pairs). Plane is not a row; it is appended only where
        /// inherited values or overridden flags must cover every pair.
        /// </summary>
        private static readonly ObjectClearanceType[] ObjectClearanceTypesMap =
            {
                ObjectClearanceType.Track,
                ObjectClearanceType.SmdPad,
                ObjectClearanceType.ThPad,
                ObjectClearanceType.Via,
                ObjectClearanceType.Copper,
                ObjectClearanceType.Power
            };

        /// <summary>
        /// Property names that OnClearancePropertyChanged reacts to; a change of any other property
        /// from a child rule is ignored. The set ignores case, so a notification named
        /// "minimumvalue" still counts as MinimumValue.
        /// </summary>
        private static readonly HashSet<string> TrackableProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            nameof(MinimumValue),
            nameof(MinimumCreepageValue),
            nameof(IsCreepage),
            nameof(IsZAxisClearance),
            nameof(ZAxisClearanceValue)
        };

        #endregion

        #region Fields

        /// <summary>
        /// Document whose clearance constraints, constraint sets and physical constraints this cell
        /// reads and changes through the repository.
        /// </summary>
        private readonly IConstraintDocument document;
        /// <summary>
        /// Matrix row item that owns this cell. Its Scope is the row scope, its source object is
        /// ConstraintData, and projection registration is removed from it once the cell gets its
        /// own rules.
        /// </summary>
        private readonly ClearanceItemViewModel clearanceConstraint;
        private readonly IViewModelBaseServices baseServices;
        /// <summary>
        /// Column scope of this cell; passed with ConstraintData to most repository calls to
        /// identify which rules of the constraint belong to this cell.
        /// </summary>
        private readonly IScopeData scope;

        /// <summary>
        /// Aggregate minimum range over every layer rule. MinimumValue shows it and
        /// HasValidationError tests it. UpdateMinimumValues rebuilds it and SetMinimumValue
        /// collapses it to a single value.
        /// </summary>
        private RangeLengthValueViewModel MinRange { get; } = new RangeLengthValueViewModel();

        /// <summary>
        /// Two-way map between layer models and their rules, kept in step by
        /// AddScopedRuleLayerViewModel and RemoveScopedRuleLayerViewModel. The all-layers model
        /// maps to this object, whose GetRuleData returns null, so loops that need document data
        /// skip it either by that null or by comparing with allLayersModel.
        /// </summary>
        private readonly Dictionary<LayerViewModel, IClearanceViewModel> scopeToRuleMap = new Dictionary<LayerViewModel, IClearanceViewModel>();
        private readonly Dictionary<IClearanceViewModel, LayerViewModel> ruleToScopeMap = new Dictionary<IClearanceViewModel, LayerViewModel>();
        /// <summary>
        /// Layer models for every signal and predefined board layer, keyed by layer data and filled
        /// once by InitializeLayers; AddScopedRuleLayer and GetClearanceRuleByLayer look layers up
        /// here.
        /// </summary>
        private readonly Dictionary<ILayerData, LayerViewModel> allLayersMap = new Dictionary<ILayerData, LayerViewModel>();
        /// <summary>
        /// Layer models that RegisterClearanceRule had to create for layer data missing from
        /// allLayersMap. OnRuleUpdated removes those layers from the cell and empties this map.
        /// </summary>
        private readonly Dictionary<ILayerData, LayerViewModel> tempLayersMap = new Dictionary<ILayerData, LayerViewModel>();
        /// <summary>
        /// One row item per object type, created lazily by InitializeClearanceTable when the first
        /// rule is registered; RegisterClearanceForTableProjection indexes it directly, so it must
        /// be filled first.
        /// </summary>
        private readonly Dictionary<ObjectClearanceType, ClearanceRuleItemScopeViewModel> clearanceObjectTypes = new Dictionary<ObjectClearanceType, ClearanceRuleItemScopeViewModel>();
        /// <summary>
        /// Maps each value column to the object type compared against the row's type. The name
        /// column has no entry, which GetClearanceTypeByColumn reports as null.
        /// </summary>
        private readonly Dictionary<IGridColumn, ObjectClearanceType> columnToClearanceTypeMap = new Dictionary<IGridColumn, ObjectClearanceType>();

        /// <summary>
        /// Clone of the assigned set taken when set editing starts; CancelEditConstraintSet
        /// rebuilds the rules from it, and null means no edit is in progress.
        /// </summary>
        private IClearanceConstraintSetData constraintSetSnapshot;

        /// <summary>
        /// Row and column scopes given by RegisterRuleAddress. RegisterClearanceRule,
        /// CreateRulesFromDefaultConstraint and OnClearanceItemValueChanged read it, so it is
        /// expected to be registered before rules are.
        /// </summary>
        private ClearanceRuleAddress ruleAddress;
        /// <summary>
        /// Constraint this cell inherits from. Reset-to-default reads values from it (falling back
        /// to the owning constraint), UpdateProjectionInfo describes it, and navigation jumps to
        /// it.
        /// </summary>
        private IClearanceConstraintData projectionSource;
        /// <summary>
        /// Starts at the Empty sentinel, which every IsConstraintSetAssigned-style check treats as
        /// no set assigned.
        /// </summary>
        private ClearanceConstraintSetViewModel constraintSet = ClearanceConstraintSetViewModel.Empty;
        private CreepageViewModel creepageViewModel;
        private ZAxisClearanceViewModel zAxisClearanceViewModel;

        private LayerViewModel allLayersModel;
        private LayerViewModel innerLayersModel;
        private LayerViewModel outerLayersModel;

        /// <summary>
        /// Matrix-level selection. It starts empty rather than null so Any and Where work before
        /// the first selection arrives.
        /// </summary>
        private IFastGridCellAddress[] currentCells = Array.Empty<IFastGridCellAddress>();

        /// <summary>
        /// Raised while values are written in bulk (SetInnerAndOuterValues, BeginUpdate/EndUpdate)
        /// so OnClearancePropertyChanged ignores each intermediate child change.
        /// </summary>
        private bool suppressEvents;
        /// <summary>
        /// When set, EndBatchUpdate sends a cell invalidation after the batch ends.
        /// </summary>
        private bool invalidationOfClearanceCellsRequired;

        private IFastGridCellAddress currentCell;

        private IClearanceViewModel currentItem;
        private string projectionSourceDescription;
        private string projectionSourceTypeDescription;
        private bool isLockedByProjectionSource;
        private bool isEditingConstraintSet;
        private LayerViewModel currentSubScope;
        private LayerViewModel subScopeToAdd;
        private ICollectionView availableLayersView;
        private ICollectionView usedLayersView;
        private bool isInAddingMode;
        private bool isProjection;
        private ICollection<(IScopeData, IScopeData)> scopes;
        /// <summary>
        /// -1 means nothing is picked in the add-layer list; reset to it after adding or
        /// cancelling.
        /// </summary>
        private int subScopeIndex = -1;

        /// <summary>
        /// Column 0, the type-name column, stays frozen while the grid scrolls horizontally.
        /// </summary>
        private readonly HashSet<int> frozenColumns = new HashSet<int> { 0 };
        private ICommand startEditConstraintSetCommand;
        private ICommand saveConstraintSetCommand;
        private ICommand cancelEditConstraintSetCommand;
        private ICommand removeSubScopeCommand;
        private ICommand navigateToProjectionSourceCommand;
        private ICommand addScopedRulesCommand;
        private ICommand cancelAddScopedRuleCommand;
        private ICommand resetToDefaultRuleItemCommand;

        #endregion

        #region Constructors

        public ClearanceRuleItemViewModel(IConstraintDocument document, IScopeData scope, ClearanceItemViewModel clearanceConstraint,
            IViewModelBaseServices baseServices
            )
            : base(baseServices.Messenger, baseServices.UndoManager, baseServices.FeatureSupportInfoProvider)
        {
            this.document = document;
            this.baseServices = baseServices;
            this.clearanceConstraint = clearanceConstraint;
            this.scope = scope;
            // Read-only mode is fixed at construction; IsRuleEditable, CanAssignConstraintSet and
            // CanRemoveSubScope all read it.
            IsReadOnly = baseServices.FeatureSupportInfoProvider.IsReadOnlyMode();

            // Builds layers, constraint sets, the all-layers projection entry and grid columns.
            // Rule rows appear later, when the first RegisterClearanceRule call runs
            // InitializeClearanceTable.
            Initialize();
        }

        public static bool IsTrackableProperty(string propertyName)
        {
            // Lets callers apply the same filter OnClearancePropertyChanged uses before forwarding
            // a change.
            return TrackableProperties.Contains(propertyName);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// RuleUpdated is forwarded from the current item's ValueChanged through OnRuleUpdated;
        /// ValueChanged is raised here after value edits, and ConstraintSetChanged after set
        /// assignment or cancellation.
        /// </summary>
        public event EventHandler RuleUpdated;
        public event EventHandler ConstraintSetChanged;
        public event EventHandler ValueChanged;

        #endregion

        private IRepository Repository => baseServices.Repository;
        private IClearanceDomainRepository ClearanceRepository => Repository.ClearanceDomain;

        public ObservableCollectionEx<LayerViewModel> UsedLayers { get; } = new ObservableCollectionEx<LayerViewModel>();

        public ObservableCollectionEx<LayerViewModel> AvailableLayers { get; } = new ObservableCollectionEx<LayerViewModel>();

        public ObservableCollectionEx<ClearanceConstraintSetViewModel> AvailableConstraintSets { get; } = new ObservableCollectionEx<ClearanceConstraintSetViewModel>();

        public ObservableCollectionEx<object> VisibleConstraintSets { get; } = new ObservableCollectionEx<object>();

        /// <summary>
        /// The old item is unsubscribed before the swap and the new one subscribed after, so only
        /// the current item's ValueChanged reaches OnRuleUpdated. The value is dereferenced, so it
        /// must not be null, and each selection turns the item's advanced mode off.
        /// </summary>
        public IClearanceViewModel CurrentClearanceItem
        {
            get => currentItem;
            set
            {
                OnCurrentItemChanging();
                Set(ref currentItem, value);
                value.IsAdvancedMode = false;
                OnCurrentItemChanged();
            }
        }

        public bool IsCombinedResetToDefaultInProgress { get; set; }

        /// <summary>
        /// A set can be changed only when the base allows it, the current set (if any) is valid for
        /// this board, and the row scope is not the All scope.
        /// </summary>
        public override bool CanChangeConstraintSet => base.CanChangeConstraintSet && ConstraintSet is
        { } constraintSetViewModel && constraintSetViewModel.ConstraintSet.IsValidForBoard(Repository.BoardInformation,
            Repository.FeatureSupportInfoProvider) && ConstraintData.Scope.ScopeType != ScopeType.All;

        /// <summary>
        /// Assignment is blocked in read-only mode and for the All row scope.
        /// </summary>
        public bool CanAssignConstraintSet => !IsReadOnly && ConstraintData.Scope.ScopeType != ScopeType.All;

        /// <summary>
        /// True when either end of the aggregate range is negative. For example, From = -1 mil
        /// gives true even if To is 10 mil.
        /// </summary>
        public bool HasValidationError => MinRange.From < LengthValue.Zero || MinRange.To < LengthValue.Zero;

        /// <summary>
        /// Displays the range string across all layer rules. Setting it from a binding goes through
        /// SetClearanceMinimumValue as a non-external call, so the matrix cells are invalidated
        /// too.
        /// </summary>
        [XmlExportOrdinal(2)]
        [XmlImportOrdinal(2)]
        [RuleValue(ConstraintValueType.Length, 0, 200, nameof(ConstraintsManager.UI.Properties.Resources.ViewModel_Clearances_Table_Min), nameof(ConstraintsManager.UI.Properties.Resources.ViewModel_ValidationError_Mil_0_200_MinClearance), "0")]
        public string MinimumValue
        {
            get => MinRange.GetRangeValue();
            set => SetClearanceMinimumValue(value, false);
        }

        /// <summary>
        /// Applies a typed value under one undo transaction. A batch string with two or more values
        /// is spread across the predefined layers, and a batch with one value is applied as a plain
        /// value. A batch that yields no values changes nothing, but events are still raised.
        /// </summary>
        public void SetClearanceMinimumValue(string value, bool isExternalCall)
        {
            using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, clearanceConstraint.Name, scope.Name, value), DataDomain.Electrical,
                clearanceConstraint.Scope, scope)))
            {
                if (RuleFormatterHelper.IsBatchValues(value))
                {
                    var values = RuleFormatterHelper.GetBatchValues(value);

                    if (values.Count >= 2)
                        SetInnerAndOuterValues(values);
                    if (values.Count == 1)
                        SetMinimumValue(values[0]);
                }
                else
                {
                    SetMinimumValue(value);
                }
            }

            // External callers handle invalidation themselves. Otherwise a global row scope
            // invalidates every cell of this rule, and other scopes limit invalidation to the row
            // scope.
            if (!isExternalCall)
                Messenger.Send(clearanceConstraint.ScopeType == ScopeType.Global
                    ? new InvalidateClearanceCellsMessage(this)
                    : new InvalidateClearanceCellsMessage(this, clearanceConstraint.Scope));

            ValueChanged?.Invoke(this, EventArgs.Empty);

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));
        }

        /// <summary>
        /// Walks every mapped layer, the all-layers model included, and pushes the value into the
        /// rules that inherit from this cell.
        /// </summary>
        private void UpdateInheritedClearanceRules(LengthValue value)
        {
            foreach (var (_, layerViewModel) in ruleToScopeMap)
            {
                UpdateInheritedClearanceRuleByLayer(value, layerViewModel);
            }
        }

        /// <summary>
        /// Covers the six row types plus Plane on both axes, so each layer gets 7 x 7 = 49
        /// repository updates.
        /// </summary>
        private void UpdateInheritedClearanceRuleByLayer(LengthValue value, LayerViewModel layerViewModel)
        {
            var allClearances = ObjectClearanceTypesMap
                .Concat(new[] { ObjectClearanceType.Plane })
                .ToArray();

            foreach (var primitive in allClearances)
            {
                foreach (var olapType in allClearances)
                {
                    Repository.Rules.UpdateInheritedClearanceRules(document, scope,
                        layerViewModel.GetSourceObject(), primitive, olapType, value);
                }
            }
        }

        public bool IsAdvancedRule => false;

        private IClearanceConstraintData ConstraintData => clearanceConstraint.GetSourceObject();

        [XmlExportOrdinal(3)]
        [XmlImportOrdinal(3)]
        public string MinimumCreepageValue
        {
            // With no creepage rule the getter shows the default LengthValue, so the field never
            // binds to null.
            get => creepageViewModel?.Distance.ToString() ?? default(LengthValue).ToString();
            set
            {
                // Text that does not parse as a length is dropped silently, with no transaction
                // and no notification.
                if (!LengthValue.TryParse(value, out var creepageValue))
                    return;
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_SetCreepageMinimumForClearance, clearanceConstraint.Name, scope.Name,
                        value), DataDomain.Electrical,
                    clearanceConstraint.Scope, scope)))
                {
                    // A projected cell has no rules of its own yet, so they are cloned from the
                    // defaults before writing; that call also rebuilds creepageViewModel when
                    // creepage is on.
                    if (isProjection)
                    {
                        CreateRulesFromDefaultConstraint();
                    }
                    // Assumes a creepage rule exists (IsCreepage true); the value goes to the view
                    // model, not straight to the repository.
                    creepageViewModel.Distance = creepageValue;
                }

                // Only the global column raises ValueChanged here; other scopes rely on the
                // caller.
                if (scope.ScopeType == ScopeType.Global)
                {
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Null when the cell has no creepage rule, unlike MinimumCreepageValue, which substitutes
        /// a default.
        /// </summary>
        internal LengthValue? Creepage => creepageViewModel?.Distance;

        [XmlImportOrdinal(0)]
        public bool IsCreepageSupported => ClearanceRepository.IsMatrixCreepageSupported();

        [XmlExportOrdinal(3)]
        [XmlImportOrdinal(4)]
        public bool IsCreepage
        {
            get => creepageViewModel != null;
            set
            {
                // Turning creepage on or off is one undoable step that also materializes a
                // projection first.
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_CreepageForClearance, clearanceConstraint.Name, scope.Name, value),
                    DataDomain.Electrical,
                    clearanceConstraint.Scope, scope)))
                {
                    if (IsProjection)
                    {
                        CreateRulesFromDefaultConstraint();
                    }
                    if (value)
                    {
                        // Each true assignment builds a new rule from CreateRule and attaches it;
                        // false detaches the rule from the document before dropping the view
                        // model.
                        var ruleData = Repository.Rules.CreateRule(RuleType.Creepage);
                        creepageViewModel = (CreepageViewModel)baseServices.RuleFactory.Construct(ruleData);
                        ClearanceRepository.ClearanceConstraintAddCreepage(document, ConstraintData, scope, ruleData);
                    }
                    else
                    {
                        ClearanceRepository.ClearanceConstraintRemoveCreepage(document, ConstraintData, scope);
                        creepageViewModel = null;
                    }

                    if (scope.ScopeType == ScopeType.Global)
                    {
                        ValueChanged?.Invoke(this, EventArgs.Empty);
                    }
                }

                OnPropertyChanged(nameof(IsCreepage));
                OnPropertyChanged(nameof(MinimumCreepageValue));
            }
        }

        [XmlExportOrdinal(6)]
        [XmlImportOrdinal(6)]
        public string ZAxisClearanceValue {
            // Mirrors MinimumCreepageValue: the default LengthValue string is shown when no z-axis
            // rule exists.
            get => zAxisClearanceViewModel?.Distance.ToString() ?? default(LengthValue).ToString();
            set
            {
                // Unparsable input is ignored, and the write assumes IsZAxisClearance is true.
                if (!LengthValue.TryParse(value, out var zAxisDistance))
                    return;
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_SetZAxisClearanceDistanceForClearance, clearanceConstraint.Name,
                        scope.Name, value), DataDomain.Electrical,
                    clearanceConstraint.Scope, scope)))
                {
                    if (isProjection)
                    {
                        CreateRulesFromDefaultConstraint();
                    }
                    zAxisClearanceViewModel.Distance = zAxisDistance;
                }

                if (scope.ScopeType == ScopeType.Global)
                {
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Null when no z-axis rule is attached.
        /// </summary>
        internal LengthValue? ZAxisClearance => zAxisClearanceViewModel?.Distance;

        [XmlImportOrdinal(0)]
        public bool IsZAxisClearanceSupported => Repository.FeatureSupportInfoProvider.SupportsZAxisClearance();

        [XmlExportOrdinal(3)]
        [XmlImportOrdinal(5)]
        public bool IsZAxisClearance
        {
            get => zAxisClearanceViewModel != null;
            set
            {
                // Same pattern as IsCreepage: a projection is materialized, then a fresh rule is
                // attached or the existing one is detached, all in one transaction.
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_ZAxisClearanceForClearance, clearanceConstraint.Name, scope.Name, value),
                    DataDomain.Electrical,
                    clearanceConstraint.Scope, scope)))
                {
                    if (IsProjection)
                    {
                        CreateRulesFromDefaultConstraint();
                    }
                    if (value)
                    {
                        var ruleData = Repository.Rules.CreateRule(RuleType.ZAxisClearance);
                        zAxisClearanceViewModel = (ZAxisClearanceViewModel)baseServices.RuleFactory.Construct(ruleData);
                        ClearanceRepository.ClearanceConstraintAddZAxisClearance(document, ConstraintData, scope, ruleData);
                    }
                    else
                    {
                        ClearanceRepository.ClearanceConstraintRemoveZAxisClearance(document, ConstraintData, scope);
                        zAxisClearanceViewModel = null;
                    }

                    if (scope.ScopeType == ScopeType.Global)
                    {
                        ValueChanged?.Invoke(this, EventArgs.Empty);
                    }
                }

                OnPropertyChanged(nameof(IsZAxisClearance));
                OnPropertyChanged(nameof(ZAxisClearanceValue));
            }
        }

        /// <summary>
        /// Text and type labels for the inheritance banner, set only by UpdateProjectionInfo.
        /// </summary>
        public string ProjectionSourceDescription
        {
            get => projectionSourceDescription;
            private set => Set(ref projectionSourceDescription, value);
        }

        public string ProjectionSourceTypeDescription
        {
            get => projectionSourceTypeDescription;
            private set => Set(ref projectionSourceTypeDescription, value);
        }

        /// <summary>
        /// ShowInheritanceDescription is derived from this flag, so both names are notified
        /// together.
        /// </summary>
        public bool IsLockedByProjectionSource
        {
            get => isLockedByProjectionSource;
            private set => SetAndNotifyChangedProperties(ref isLockedByProjectionSource, value,
                nameof(IsLockedByProjectionSource), nameof(ShowInheritanceDescription));
        }

        /// <summary>
        /// The banner shows when a projection source locks the cell or any constraint set is
        /// assigned.
        /// </summary>
        public bool ShowInheritanceDescription => IsLockedByProjectionSource || !Equals(ConstraintSet, ClearanceConstraintSetViewModel.Empty);

        /// <summary>
        /// A null value comes from the ComboBox binding while it loads. Instead of storing it, the
        /// current value is re-announced later on the dispatcher so the box picks it up. Any other
        /// value is stored through SetAndRun with UpdateConstraintSet as the follow-up.
        /// </summary>
        public ClearanceConstraintSetViewModel ConstraintSet
        {
            get => constraintSet;
            set
            {
                if (value == null)
                {
                    //It is necessary to update the property with a delay after the ComboBox are loaded
                    //This allows setting the initial value set value
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        OnPropertyChanged(nameof(ConstraintSet));
                    }));
                    return;
                }

                SetAndRun(ref constraintSet, value, UpdateConstraintSet, nameof(ConstraintSet));
            }
        }

        public bool IsEditingConstraintSet
        {
            get => isEditingConstraintSet;
            set => Set(ref isEditingConstraintSet, value);
        }

        public bool IsCombinedRule => false;

        /// <summary>
        /// Compares with the Empty sentinel, so the Empty entry in the list means no set.
        /// </summary>
        public bool IsConstraintSetAssigned => !Equals(ConstraintSet, ClearanceConstraintSetViewModel.Empty);

        /// <summary>
        /// Editable when no set is assigned, or while the assigned set is being edited, and never
        /// in read-only mode.
        /// </summary>
        public bool IsRuleEditable => (!IsConstraintSetAssigned || IsEditingConstraintSet) && !IsReadOnly;

        /// <summary>
        /// Null and the current value are ignored, so re-selecting a layer does nothing. A new
        /// layer makes its rule the current item, and the matrix selection is passed to that rule's
        /// grid so the same cells stay selected; the all-layers entry is this object, not a
        /// ClearanceViewModel, so nothing is passed for it.
        /// </summary>
        public LayerViewModel CurrentSubScope
        {
            get => currentSubScope;
            set
            {
                if (value == null)
                {
                    return;
                }

                if (value == currentSubScope)
                    return;
                if (Set(ref currentSubScope, value) && scopeToRuleMap.TryGetValue(value, out var selectedRule))
                {
                    CurrentClearanceItem = selectedRule;
                }

                if (CurrentClearanceItem is ClearanceViewModel clearanceViewModel)
                {
                    clearanceViewModel.SetSelectedCells(currentCells);
                }
            }
        }

        public LayerViewModel SubScopeToAdd
        {
            get => subScopeToAdd;
            set => Set(ref subScopeToAdd, value);
        }

        public int SubScopeIndex
        {
            get => subScopeIndex;
            set => Set(ref subScopeIndex, value);
        }

        /// <summary>
        /// Default collection views are created on first use. InitializeLayers attaches
        /// FilterLayers and the sort order to them, and they need Refresh after UsedLayers changes
        /// because the filter reads that collection.
        /// </summary>
        public ICollectionView AvailableLayersView => availableLayersView ??= CollectionViewSource.GetDefaultView(AvailableLayers);

        public ICollectionView UsedLayersView => usedLayersView ??= CollectionViewSource.GetDefaultView(UsedLayers);

        /// <summary>
        /// AddScopedRule does nothing unless this flag is set; it is cleared on add or cancel.
        /// </summary>
        public bool IsInAddingMode
        {
            get => isInAddingMode;
            set => Set(ref isInAddingMode, value);
        }

        /// <summary>
        /// True while the cell only mirrors inherited rules. The first edit through a setter, a
        /// child change or a new layer copies or clones rules into the document and clears it.
        /// </summary>
        [XmlExportOrdinal(1)]
        [XmlImportOrdinal(1)]
        public bool IsProjection
        {
            get => isProjection;
            set => SetAndNotifyChangedProperties(ref isProjection, value,
                nameof(IsProjection), nameof(ShowInheritanceDescription));
        }

        public bool IsDefaultScopeRule => clearanceConstraint.ScopeType == ScopeType.Global;

        /// <summary>
        /// Row scope of the owning item, while RuleScope is this cell's column scope; both go into
        /// every undo context.
        /// </summary>
        [XmlExportOrdinal(0)]
        public IScopeData Scope => clearanceConstraint.Scope;

        [XmlExportOrdinal(0)]
        public IScopeData RuleScope => scope;

        /// <summary>
        /// Built once on first read as a single (row, column) pair.
        /// </summary>
        [XmlExportOrdinal(0)]
        public ICollection<(IScopeData, IScopeData)> Scopes => scopes ??= new List<(IScopeData, IScopeData)>
        {
            (clearanceConstraint.Scope, scope)
        };

        public bool IsAdvancedMode { get; set; }

        [XmlExportOrdinal(2)]
        [XmlImportOrdinal(2)]
        public string Comment
        {
            // Shows the distinct comments of the real layer rules joined into one string; the
            // all-layers entry is skipped by its null rule data.
            get => RuleCommentHelper.GetDistinctCommentsAsString(scopeToRuleMap.Values.Where(v => v.GetRuleData() != null),
                v => v.GetRuleData().Comment);
            set
            {
                // One comment is written to every layer rule inside one transaction, and then the
                // matrix cells are invalidated so they show it.
                using var transaction = UndoManager.StartTransaction(ClearanceModificationContext.Create(
                                            string.Format(Resources.UndoCmdDesc_RuleComment, value), DataDomain.Electrical,
                                            clearanceConstraint.Scope, scope));
                var ruleData = scopeToRuleMap.Values.Where(rule => rule.GetRuleData() != null).Select(rule => rule.GetRuleData());
                Repository.Rules.ClearanceSetComment(ruleData, value);

                Messenger.Send(clearanceConstraint.ScopeType == ScopeType.Global
                    ? new InvalidateClearanceCellsMessage(this)
                    : new InvalidateClearanceCellsMessage(this, clearanceConstraint.Scope));

                OnPropertyChanged(nameof(Comment));
            }
        }

        public ICommand StartEditConstraintSetCommand => startEditConstraintSetCommand ??= new SimpleCommand(StartEditConstraintSet, CanStartEditConstraintSet);

        /// <summary>
        /// Opens a compound transaction that stays open until SaveConstraintSet finishes it or
        /// CancelEditConstraintSet cancels it, and clones the set so Cancel can restore it.
        /// </summary>
        private void StartEditConstraintSet()
        {
            UndoManager.BeginCompoundTransaction(ClearanceModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_EditConstraintSet, ConstraintSet.Name), DataDomain.Electrical,
                Scope, RuleScope, true));
            IsEditingConstraintSet = true;

            constraintSetSnapshot = ClearanceRepository.CloneClearanceConstraintSet(constraintSet.ConstraintSet);

            OnPropertyChanged(nameof(IsRuleEditable));

            // We must to update all references
            // since Constraint Set changing enables/disables rules.
            UpdateRegisteredRules();
            NotifyRefresh();
        }

        private bool CanStartEditConstraintSet() => CanChangeConstraintSet;

        public ICommand SaveConstraintSetCommand => saveConstraintSetCommand ??= new SimpleCommand(SaveConstraintSet);

        /// <summary>
        /// Writes the edited layer rules back into the set inside a nested transaction, closes the
        /// compound transaction, and tells other views that the set changed.
        /// </summary>
        private void SaveConstraintSet()
        {
            IsEditingConstraintSet = false;
            constraintSetSnapshot = null;
            OnPropertyChanged(nameof(IsRuleEditable));
            using (UndoManager.StartTransaction(ModificationContext.Create(Resources.UndoCmdDesc_SaveConstraintSet, DataDomain.Electrical)))
            {
                ClearanceRepository.UpdateClearanceConstraintSetFromData(document, scope, ConstraintData, Repository);
            }
            UndoManager.FinishCompoundTransaction();
            Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Electrical, ConstraintSet.ConstraintSet));
        }

        public ICommand CancelEditConstraintSetCommand => cancelEditConstraintSetCommand ??= new SimpleCommand(CancelEditConstraintSet);

        private void CancelEditConstraintSet()
        {
            // Without a snapshot no edit was started, so there is nothing to cancel.
            if (constraintSetSnapshot == null)
                return;
            IsEditingConstraintSet = false;

            // Rules are dropped without clearing ConstraintSet and rebuilt from the snapshot, so
            // the set stays assigned while the edited values are discarded.
            RemoveRules(false);
            ApplyConstraintToTheRule(constraintSetSnapshot, true);
            CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer != allLayersModel);
            if (CurrentSubScope != null)
            {
                CurrentClearanceItem = scopeToRuleMap[CurrentSubScope];
            }
            // The compound transaction opened by StartEditConstraintSet is cancelled only after
            // the view models have been rebuilt from the snapshot.
            UndoManager.CancelCompoundTransaction();
            UpdateMinimumValues();
            UpdateRegisteredRules();
            UpdateProjectionInfo();
            UpdateSetRelatedProperties();
            OnConstraintSetChanged();
            constraintSetSnapshot = null;
        }

        public ICommand RemoveSubScopeCommand => removeSubScopeCommand ??= new RelayCommand<LayerViewModel>(RemoveSubScope, CanRemoveSubScope);

        /// <summary>
        /// Removal is one undo step. After a layer is removed both views are refreshed, because the
        /// filter of the available list reads UsedLayers.
        /// </summary>
        private void RemoveSubScope(LayerViewModel layerViewModel)
        {
            using var transaction = UndoManager.StartTransaction(ClearanceModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_RemoveScopedRuleLayer, layerViewModel.Name), DataDomain.Electrical,
                Scope, RuleScope));
            if (RemoveScopedRuleLayer(layerViewModel.GetSourceObject()))
            {
                AvailableLayersView.Refresh();
                UsedLayersView.Refresh();

                if (layerViewModel == currentSubScope)
                {
                    // If the shown layer was removed, selection moves to the first remaining
                    // layer.
                    CurrentSubScope = UsedLayers.FirstOrDefault();
                }

                // Recomputes the aggregate range and raises ValueChanged as after any value edit.
                OnRuleValuesChanged(this, EventArgs.Empty);
            }
        }

        public bool RemoveScopedRuleLayer(ILayerData layerData)
        {
            // The layer is searched among the used layers by source object, then among temporary
            // layers; if neither has it, false is returned and nothing changes.
            var layerModel = UsedLayers.FirstOrDefault(al => al.GetSourceObject() == layerData);
            if (layerModel == null && !tempLayersMap.TryGetValue(layerData, out layerModel))
                return false;

            UsedLayers.Remove(layerModel);

            // Only a layer with a mapped rule gets repository removal and physical-domain
            // synchronization; otherwise the layer only leaves UsedLayers.
            if (scopeToRuleMap.ContainsKey(layerModel))
            {
                RemoveScopedRuleLayerViewModel(layerModel);
                ClearanceRepository.RemoveClearanceConstraint(document, ConstraintData, scope, layerModel.GetSourceObject());
                PhysicalClearanceSynchronizationHelper.RemoveLayerScopeToPhysicalConstraintFromElectrical(baseServices, document, ConstraintData, scope, layerModel.GetSourceObject());
            }

            return true;
        }

        private void RemoveScopedRuleLayerViewModels(bool keepAllLayersVm)
        {
            foreach (var key in scopeToRuleMap.Keys)
            {
                // keepAllLayersVm keeps the all-layers entry, whose rule is this object.
                if (keepAllLayersVm && key == allLayersModel)
                    continue;

                RemoveScopedRuleLayerViewModel(key);
            }
        }

        private void AddScopedRuleLayerViewModel(LayerViewModel layerVm, ClearanceViewModel clearance, bool registerClearance = false)
        {
            // Indexer assignment replaces any existing entry for the layer or rule instead of
            // throwing.
            scopeToRuleMap[layerVm] = clearance;
            ruleToScopeMap[clearance] = layerVm;

            if (registerClearance)
            {
                // Also registers the rule with every row item so its values show in the table.
                RegisterClearanceForTableProjection(clearance);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException if the layer has no rule. The maps are cleared first and
        /// handlers detached next. The all-layers entry is not a ClearanceViewModel, so it stops
        /// after the map removal.
        /// </summary>
        private void RemoveScopedRuleLayerViewModel(LayerViewModel layerVm)
        {
            var clearanceViewModel = scopeToRuleMap[layerVm];
            scopeToRuleMap.Remove(layerVm);
            ruleToScopeMap.Remove(clearanceViewModel);
            clearanceViewModel.PropertyChanged -= OnClearancePropertyChanged;

            if (!(clearanceViewModel is ClearanceViewModel ruleVm))
                return;
            foreach (var item in ruleVm.Items)
            {
                item.ObjectClearanceChanged -= OnClearanceItemValueChanged;
            }

            foreach (var objectClearanceType in Items)
            {
                objectClearanceType.UnregisterClearanceRule(ruleVm);
            }
        }

        private bool CanRemoveSubScope(LayerViewModel model)
        {
            // Predefined layers (all, inner, outer) cannot be removed, and the last used layer
            // cannot be removed either.
            if (model.IsPredefined)
                return false;

            if (IsReadOnly)
                return false;

            return UsedLayers.Count > 1;
        }

        public ICommand NavigateToProjectionSourceCommand => navigateToProjectionSourceCommand ??=
            new SimpleCommand(NavigateToProjectionSource);

        private void NavigateToProjectionSource()
        {
            // Navigation targets the projection source in the global default column.
            Messenger.Send(new ClearanceCellNavigationMessage(this, projectionSource,
                Repository.Scopes.GetDefaultScope(ScopeType.Global)));
        }

        public ICommand AddScopedRulesCommand => addScopedRulesCommand ??= new SimpleCommand(AddScopedRule, CanAddScopedRule);

        private bool CanAddScopedRule() => SubScopeToAdd != null;

        /// <summary>
        /// Runs only in adding mode. The flag is cleared first so a repeated call from the same
        /// gesture does nothing.
        /// </summary>
        private void AddScopedRule()
        {
            if (!IsInAddingMode)
                return;

            IsInAddingMode = false;

            if (SubScopeToAdd == null)
                return;
            using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_AddScopedRuleLayer, SubScopeToAdd.Name), DataDomain.Electrical,
                Scope, RuleScope)))
            {
                AddScopedRuleLayer(SubScopeToAdd.GetSourceObject());

                // Raising RuleUpdated here also purges temporary layers and recomputes the range.
                OnRuleUpdated(this, EventArgs.Empty);

                CurrentSubScope = SubScopeToAdd;
            }

            UpdateMinimumValues();

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));

            // The picker is reset at Background priority so it runs after the current selection
            // and binding work finishes.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                SubScopeIndex = -1;
                SubScopeToAdd = null;
            }));

            // Drops cached grid cells so GetCell rebuilds them for the new layer.
            Cells.Clear();

            AvailableLayersView.Refresh();
            NotifyRefresh();
        }

        public void AddScopedRuleLayer(ILayerData layerData)
        {
            // Throws KeyNotFoundException for layer data not on the board; a layer already in use
            // is left alone.
            var layerModel = allLayersMap[layerData];

            if (UsedLayers.Contains(layerModel))
                return;

            // True when any board layer with the same LayerId is top or bottom. Such a layer
            // starts from a clone of the outer-layers rule, and any other layer from the
            // inner-layers rule.
            var isLayerTop = allLayersMap.Keys.Any(layerItem => (layerItem.IsBottom || layerItem.IsTop) && layerItem.LayerId == layerData.LayerId);
            IRuleData ruleData;
            // If that predefined layer has no rule, or has no rule data, a blank Clearance rule is
            // created instead. Example: adding the bottom signal layer while an Outer Layers rule
            // exists clones that rule.
            if (scopeToRuleMap.TryGetValue(isLayerTop ? outerLayersModel : innerLayersModel, out var baseRule) && baseRule.GetRuleData() != null)
            {
                ruleData = baseServices.Repository.Rules.CloneRule(baseRule.GetRuleData());
            }
            else
            {
                ruleData = baseServices.Repository.Rules.CreateRule(RuleType.Clearance);
            }
            // Every pair of the new layer's rule is marked overridden, so its values are its own
            // rather than inherited.
            SetOverridenStateForScopedRule(ruleData);

            var ruleVm = baseServices.RuleFactory.Construct(ruleData) as ClearanceViewModel;
            if (ruleVm != null)
            {
                ruleVm.Scope = Scope;
                ruleVm.RuleScope = RuleScope;
                // A projected cell first copies the mirrored layer, creepage and z-axis rules into
                // the document so the scope owns them, then leaves projection before the new layer
                // is added.
                if (IsProjection)
                {
                    foreach (var (layerModelForProjection, clearanceVm) in scopeToRuleMap)
                    {
                        var ruleDataForProjection = clearanceVm.GetRuleData();
                        if (ruleDataForProjection != null)
                        {
                            ClearanceRepository.AddClearanceConstraint(document, ConstraintData, scope, layerModelForProjection.GetSourceObject(),
                                ruleDataForProjection, Repository);
                        }
                    }

                    if (creepageViewModel != null)
                    {
                        var creepageRule = baseServices.Repository.Rules.CloneRule(creepageViewModel.RuleData);
                        ClearanceRepository.ClearanceConstraintAddCreepage(document, ConstraintData, scope, creepageRule);
                    }
                    if (zAxisClearanceViewModel != null)
                    {
                        var creepageRule = baseServices.Repository.Rules.CloneRule(zAxisClearanceViewModel.RuleData);
                        ClearanceRepository.ClearanceConstraintAddZAxisClearance(document, ConstraintData, scope, creepageRule);
                    }

                    clearanceConstraint.RemoveProjectionRule(this);
                    PhysicalClearanceSynchronizationHelper.CreatePhysicalConstraintByElectrical(baseServices, document, ConstraintData, scope);
                    IsProjection = false;
                }

                // Registering before the document write lets the view model and table see the rule
                // before AddClearanceConstraint and physical synchronization run.
                RegisterClearanceRule(layerModel, ruleVm);
                ClearanceRepository.AddClearanceConstraint(document, ConstraintData, scope, layerData, ruleData, Repository);
                PhysicalClearanceSynchronizationHelper.AddLayerScopeToPhysicalConstraintFromElectrical(baseServices, document, ConstraintData, scope, layerData, ruleData);
                CurrentClearanceItem = ruleVm;
            }
        }

        private void SetOverridenStateForScopedRule(IRuleData ruleData)
        {
            // Covers all 7 x 7 pairs including Plane, unlike SetOverriddenState, which covers only
            // the six row types.
            var allClearances = ObjectClearanceTypesMap
                .Concat(new[] { ObjectClearanceType.Plane })
                .ToArray();

            foreach (var primitive in allClearances)
            {
                foreach (var olapType in allClearances)
                {
                    baseServices.Repository.Rules.ClearanceItemSetOverridden(ruleData as IClearanceData, primitive, olapType, true, false);
                }
            }
        }

        public ICommand CancelAddScopedRuleCommand => cancelAddScopedRuleCommand ??= new SimpleCommand(CancelAddScopedRule);

        public ICommand ResetToDefaultRuleItemCommand => resetToDefaultRuleItemCommand ??= new SimpleCommand(ResetToDefault, CanResetToDefault);

        /// <summary>
        /// False for a cell that is not a data cell or lies outside the rows or columns, and for
        /// the name column, which has no object type.
        /// </summary>
        internal bool CanResetToDefault(LayerViewModel layerScope, IFastGridCellAddress cell)
        {
            if (cell == null || !GridHelper.IsDataCell(cell) ||
                Items.Count <= cell.Row.Value ||
                Columns.Count <= cell.Column.Value)
            {
                return false;
            }

            var clearance = Items[cell.Row.Value];
            var columnViewModel = Columns[cell.Column.Value];

            if (columnViewModel == null || clearance == null)
            {
                return false;
            }

            var objectClearanceType = GetClearanceTypeByColumn(columnViewModel);
            if (!objectClearanceType.HasValue)
                return false;

            // For the all-layers scope, the cell can be reset if any real layer rule overrides
            // that pair.
            if (layerScope.LayerType == LayerType.AllLayers)
            {
                foreach (var (scopeLayerModel, ruleModel) in scopeToRuleMap)
                {
                    if (scopeLayerModel == allLayersModel)
                        continue;

                    if (Repository.Rules.ClearanceItemGetOverridden(ruleModel.GetRuleData(), clearance.ClearanceType, objectClearanceType.Value))
                        return true;
                }

                return false;
            }

            // For any other scope the check reads the rule of CurrentSubScope rather than
            // layerScope.
            var ruleData = scopeToRuleMap[CurrentSubScope]?.GetRuleData();

            return Repository.Rules.ClearanceItemGetOverridden(ruleData, clearance.ClearanceType, objectClearanceType.Value);
        }

        private bool CanResetToDefault()
        {
            // Resetting is blocked while a set is edited, and for the cell whose row and column
            // are both global.
            if (isEditingConstraintSet)
                return false;

            if (clearanceConstraint.ScopeType == ScopeType.Global && scope.ScopeType == ScopeType.Global)
            {
                return false;
            }

            // The all-layers scope and a combined reset use the matrix selection, while a specific
            // layer uses the selection of that layer's own grid.
            var cells = CurrentSubScope == allLayersModel ? currentCells : IsCombinedResetToDefaultInProgress ? currentCells : scopeToRuleMap[CurrentSubScope].GetSelectedCells();
            return CurrentSubScope != null && cells.Any(cell => CanResetToDefault(CurrentSubScope, cell));
        }

        /// <summary>
        /// Resolves the pair from the cell the same way CanResetToDefault does. On the all-layers
        /// scope it resets that pair on every real layer rule.
        /// </summary>
        public void ResetToDefault(IFastGridCellAddress cell)
        {
            if (!GridHelper.IsDataCell(cell))
                return;

            var clearance = Items[cell.Row.Value];
            var columnViewModel = Columns[cell.Column.Value];
            if (columnViewModel == null || clearance == null)
            {
                return;
            }

            var objectClearanceType = GetClearanceTypeByColumn(columnViewModel);
            if (!objectClearanceType.HasValue)
                return;

            if (CurrentSubScope == allLayersModel)
            {
                foreach (var (scopeLayerModel, ruleModel) in scopeToRuleMap)
                {
                    if (scopeLayerModel == allLayersModel)
                        continue;

                    TryResetRuleInheritance(clearance, scopeLayerModel.GetSourceObject(), ruleModel.GetRuleData(), objectClearanceType.Value);
                }
            }
            else
            {
                TryResetRuleInheritance(clearance, CurrentSubScope.GetSourceObject(), scopeToRuleMap[CurrentSubScope]?.GetRuleData(), objectClearanceType.Value);
            }

            Cells.Clear();
        }

        /// <summary>
        /// Resets every selected cell inside a single undo transaction, then invalidates the matrix
        /// cells.
        /// </summary>
        private void ResetToDefault()
        {
            if (!scopeToRuleMap.ContainsKey(CurrentSubScope))
            {
                return;
            }

            using var transaction = UndoManager.StartTransaction(ClearanceModificationContext.Create(
                Resources.UndoCmdDesc_ResetToDefault, DataDomain.Electrical,
                clearanceConstraint.Scope, RuleScope));

            var cells = CurrentSubScope == allLayersModel ? currentCells : scopeToRuleMap[CurrentSubScope].GetSelectedCells();

            foreach (var cell in cells)
            {
                ResetToDefault(cell);
            }

            Cells.Clear();

            Messenger.Send(clearanceConstraint.ScopeType == ScopeType.Global
                ? new InvalidateClearanceCellsMessage(this)
                : new InvalidateClearanceCellsMessage(this, clearanceConstraint.Scope));
        }

        private void TryResetRuleInheritance(ClearanceRuleItemScopeViewModel sourceObject, ILayerData layerData, IClearanceData ruleData, ObjectClearanceType toType)
        {
            // Null rule data (the all-layers entry) is skipped.
            if (ruleData == null)
                return;

            // The value is copied from the inherited source before the overridden flag is cleared.
            // The repository then gets a chance to drop a rule with no overridden pairs left.
            clearanceConstraint.RemoveScope(scope);

            SetDefaultValueFromProjection(layerData, ruleData, sourceObject, toType);

            Repository.Rules.ClearanceItemSetOverridden(ruleData, sourceObject.ClearanceType, toType, false, false);
            Repository.ClearanceDomain.TryRemoveRuleIsNotOverridden(document, ConstraintData, scope, ruleData);
        }

        private void SetDefaultValueFromProjection(ILayerData layerData, IClearanceData ruleData,
            ClearanceRuleItemScopeViewModel sourceObject, ObjectClearanceType toType)
        {
            var defaultScope = baseServices.Repository.Scopes.GetDefaultScope(ScopeType.Global);
            // Falls back to this cell's own constraint when there is no projection source.
            var projection = projectionSource ?? clearanceConstraint.GetSourceObject();
            SetDefaultValueFromProjectionImpl(layerData, projection, ruleData, sourceObject, toType, defaultScope);
        }

        private void SetDefaultValueFromProjectionImpl(ILayerData layerData, IClearanceConstraintData projection, IClearanceData ruleData,
            ClearanceRuleItemScopeViewModel sourceObject, ObjectClearanceType toType, IScopeData defaultScope)
        {
            // Three sources are ranked: the projection's rules for the global column, otherwise
            // the document's global constraint. A document constraint keyed by this cell's column
            // scope with a global entry replaces either.
            if (projection == null)
                return;

            var key = new ClearanceKey(sourceObject.ClearanceType, toType);
            var globalProjectionRules = projection.ScopesToClearanceRulesMap
                .ContainsKey(defaultScope)
                ? projection.ScopesToClearanceRulesMap[defaultScope]
                : document.ClearanceConstraints[defaultScope].ScopesToClearanceRulesMap[defaultScope];

            if (document.ClearanceConstraints.TryGetValue(scope, out var uniqueRule) &&
                uniqueRule.ScopesToClearanceRulesMap.ContainsKey(defaultScope))
            {
                globalProjectionRules = uniqueRule.ScopesToClearanceRulesMap[defaultScope];
            }
            var clearanceToResetData = new List<IClearanceData> { ruleData };
            // In the global column, sibling cells on the same layer that have partial rules and do
            // not override this pair are reset to the same value.
            if (scope.ScopeType == ScopeType.Global)
            {
                //Clear the values data for the second power column
                foreach (ClearanceRuleItemViewModel clearanceViewModel in clearanceConstraint.GetRules())
                {
                    if (!clearanceViewModel.isProjection &&
                        clearanceViewModel.allLayersMap.TryGetValue(layerData, out var layerViewModel) &&
                        clearanceViewModel.scopeToRuleMap.TryGetValue(layerViewModel, out var clearanceViewModelByColumns) &&
                        clearanceViewModelByColumns.IsPartial)
                    {
                        var clearanceData = clearanceViewModelByColumns.GetRuleData();
                        if (!clearanceData.ClearanceByObjectTypeMatrix[key].IsOverridden)
                            clearanceToResetData.Add(clearanceData);
                    }
                }
            }

            // The rule for this exact layer is preferred. Otherwise the inner-layers rule is used,
            // and First throws if no inner-layers entry exists.
            if (globalProjectionRules.TryGetValue(layerData, out var globalRule))
            {
                if (globalRule is IClearanceData globalClearanceData)
                {
                    ClearItemSetValue(sourceObject, toType, globalClearanceData, key, clearanceToResetData);
                    return;
                }
            }

            var defaultProjectionData =
                globalProjectionRules.First(item =>
                    item.Key.LayerType == LayerType.InnerLayers).Value as IClearanceData;

            if (defaultProjectionData != null)
            {
                ClearItemSetValue(sourceObject, toType, defaultProjectionData, key, clearanceToResetData);
            }
        }

        private void ClearItemSetValue(ClearanceRuleItemScopeViewModel sourceObject, ObjectClearanceType toType,
            IClearanceData clearanceData, ClearanceKey key, List<IClearanceData> clearanceToResetData)
        {
            // Copies the Minimum of the matching pair from the source rule into the same pair of
            // each target rule.
            var sourceRuleData = clearanceData.ClearanceByObjectTypeMatrix[key];
            foreach (var ruleData in clearanceToResetData)
            {
                Repository.Rules.ClearanceItemSetValue(ruleData, sourceObject.ClearanceType, toType, sourceRuleData.Minimum, false);
            }
        }

        private ObjectClearanceType? GetClearanceTypeByColumn(ColumnViewModel column)
        {
            if (columnToClearanceTypeMap.TryGetValue(column, out var objectClearanceType))
                return objectClearanceType;
            return null;
        }

        private void CancelAddScopedRule()
        {
            SubScopeIndex = -1;
            SubScopeToAdd = null;
            IsInAddingMode = false;
        }

        #region Public Methods

        #region IClearanceRule Implementation

        public void SetOverriddenState(bool isOverridden, bool useDocumentModification = true)
        {
            // All-layers is skipped because it has no rule data. Each real layer gets 36 pairs
            // set, with or without recording a document modification.
            foreach (var (layerModel, ruleModel) in scopeToRuleMap)
            {
                if (layerModel == allLayersModel)
                    continue;

                foreach (var primitive in ObjectClearanceTypesMap)
                {
                    foreach (var olapType in ObjectClearanceTypesMap)
                    {
                        if (useDocumentModification)
                        {
                            Repository?.Rules.ClearanceItemSetOverridden(
                                ruleModel.GetRuleData(), primitive, olapType, isOverridden, ruleModel.IsAdvancedMode);
                        }
                        else
                        {
                            Repository?.Rules.ClearanceItemSetOverriddenWithoutModification(
                                ruleModel.GetRuleData(), primitive, olapType, isOverridden, ruleModel.IsAdvancedMode);
                        }
                    }
                }
            }
        }

        /// <summary>This method needs to be called only in case of transaction cancelation.</summary>
        public void ResetAndInitialize()
        {
            // Drops every entry including all-layers, so the Dictionary.Add calls in
            // InitializeProjections do not hit a duplicate key.
            RemoveScopedRuleLayerViewModels(false);
            UsedLayers.Clear();
            InitializeProjections();
            creepageViewModel = null;
            zAxisClearanceViewModel = null;
        }

        #endregion

        public override HashSet<int> GetFrozenColumns(IFastGridView view) => frozenColumns;

        #region Initialization

        public override void Initialize(object options = null)
        {
            // The layer step comes first because InitializeProjections looks up the all-layers
            // model it creates.
            InitializeLayers();
            InitializeConstraintSets();
            InitializeProjections();
            InitializeTableStructure();
        }

        private void InitializeProjections()
        {
            // Finds the predefined all-layers model and maps it to this object as the cell's
            // aggregate entry. It uses Add, so it throws if an entry is already present.
            var globalModel = AvailableLayers.FirstOrDefault(layer => layer.IsPredefined && layer.GetSourceObject().LayerType == LayerType.AllLayers);

            UsedLayers.Add(globalModel);
            scopeToRuleMap.Add(globalModel, this);
            ruleToScopeMap.Add(this, globalModel);

            CurrentSubScope = allLayersModel;
        }

        public void RegisterRuleAddress(IScopeData rowScope, IScopeData columnScope)
        {
            // Must run before rules are registered, since several methods read its column scope.
            ruleAddress = new ClearanceRuleAddress(rowScope, columnScope);
        }

        internal void RegisterClearanceRule(LayerViewModel layer, ClearanceViewModel clearance)
        {
            // A count of one means only the all-layers entry exists, so the first real rule seeds
            // the range and later rules extend it. Example: a first rule of 5 mil to 5 mil seeds 5
            // to 5, and a second one adds 3 and 8 as range items.
            if (scopeToRuleMap.Count == 1)
            {
                MinRange.Initialize(clearance.MinimumFrom, clearance.MinimumTo);
            }
            else
            {
                MinRange.AddRangeItem(clearance.MinimumFrom);
                MinRange.AddRangeItem(clearance.MinimumTo);
            }

            var layerViewModel = AvailableLayers.FirstOrDefault(al => al.GetSourceObject() == layer.GetSourceObject());
            if (layerViewModel != null && !UsedLayers.Contains(layerViewModel))
            {
                UsedLayers.Add(layerViewModel);
            }

            var layerData = layer.GetSourceObject();
            // Layer data not on the board gets a temporary model that OnRuleUpdated later removes.
            if (!allLayersMap.TryGetValue(layerData, out var layerModel) && !tempLayersMap.TryGetValue(layerData, out layerModel))
            {
                layerModel = new LayerViewModel(layerData, Messenger, UndoManager);
                tempLayersMap[layerData] = layerModel;
            }

            AddScopedRuleLayerViewModel(layerModel, clearance);

            if (CurrentItem == null)
            {
                CurrentClearanceItem = clearance;
            }

            // Selection follows each newly registered rule, so after several registrations the
            // last one is shown.
            CurrentSubScope = ruleToScopeMap[clearance];

            // Row items are built lazily on the first registration, before
            // RegisterClearanceForTableProjection indexes them.
            if (clearanceObjectTypes.Count == 0)
            {
                InitializeClearanceTable();
            }

            RegisterClearanceForTableProjection(clearance);

            clearance.PropertyChanged += OnClearancePropertyChanged;
            // Only cells in the global column listen to item-level changes, which are propagated
            // into inherited rules.
            if (ruleAddress.Column.ScopeType == ScopeType.Global)
            {
                SubscribeOnChildItemsNotificationMessage(clearance);
            }

            AvailableLayersView.Refresh();
        }

        private void SubscribeOnChildItemsNotificationMessage(ClearanceViewModel clearance)
        {
            foreach (var item in clearance.Items)
            {
                item.ObjectClearanceChanged += OnClearanceItemValueChanged;
            }
        }

        /// <summary>
        /// The tuple carries the primary type, the other type and the new value of one changed
        /// pair.
        /// </summary>
        private void OnClearanceItemValueChanged(object sender, Tuple<ObjectClearanceType, ObjectClearanceType, LengthValue> arg)
        {
            if (IsUpdateSuspended)
            {
                return;
            }

            if (!(sender is ElectricalClearanceItemViewModel clearanceItem) || clearanceConstraint == null)
                return;

            // Changes from rules not mapped to a layer of this cell are ignored.
            if (!ruleToScopeMap.TryGetValue(clearanceItem.Rule, out var layerViewModel))
                return;

            Repository.Rules.UpdateInheritedClearanceRules(document, ruleAddress.Row,
                layerViewModel.GetSourceObject(), arg.Item1, arg.Item2, arg.Item3);

            if (IsUpdateSuspended)
            {
                invalidationOfClearanceCellsRequired = true;
                return;
            }

            Messenger.Send(clearanceConstraint.ScopeType == ScopeType.Global
                ? new InvalidateClearanceCellsMessage(this)
                : new InvalidateClearanceCellsMessage(this, clearanceConstraint.Scope));
        }

        /// <summary>
        /// Registers the rule with each of the six row items so each row reads its own column
        /// values from it.
        /// </summary>
        private void RegisterClearanceForTableProjection(ClearanceViewModel clearance)
        {
            foreach (var type in ObjectClearanceTypesMap)
            {
                clearanceObjectTypes[type].RegisterClearanceRule(clearance, null);
            }
        }

        private void InitializeClearanceTable()
        {
            foreach (var type in ObjectClearanceTypesMap)
            {
                // Track and Copper get explicit display names; the other rows use the names chosen
                // by the row item's constructor.
                switch (type)
                {
                    case ObjectClearanceType.Track:
                        clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager,
                            this, ConstraintsManager.UI.Properties.Resources.ViewModel_ObjectClearanceType_Track));
                        break;
                    case ObjectClearanceType.Copper:
                        clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager,
                            this, ConstraintsManager.UI.Properties.Resources.ViewModel_ObjectClearanceType_Copper));
                        break;
                    default:
                        clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager,
                            this));
                        break;
                }
            }

            Items.AddRange(clearanceObjectTypes.Values);

            foreach (var clearanceRuleItem in clearanceObjectTypes.Values)
            {
                clearanceRuleItem.ValueChanged += OnRuleValuesChanged;
            }
        }

        /// <summary>
        /// Skipped during a batch; EndBatchUpdate calls it once afterwards. Routing through
        /// OnClearancePropertyChanged with MinimumValue lets a projected cell take ownership of its
        /// rules on the first edit.
        /// </summary>
        private void OnRuleValuesChanged(object sender, EventArgs e)
        {
            if (IsUpdateSuspended)
            {
                return;
            }

            OnClearancePropertyChanged(this, new PropertyChangedEventArgs(nameof(MinimumValue)));
            Cells.Clear();

            UpdateMinimumValues();

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));

            ValueChanged?.Invoke(this, e);

            NotifyRefresh();
        }

        public override void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            base.BeginBatchUpdate(selectedCells);

            // Suspends per-cell handling until EndBatchUpdate.
            IsUpdateSuspended = true;
        }

        public override void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Cleared before the recompute, because OnRuleValuesChanged returns early while
            // updates are suspended.
            IsUpdateSuspended = false;

            OnRuleValuesChanged(this, EventArgs.Empty);

            if (invalidationOfClearanceCellsRequired)
                Messenger.Send(clearanceConstraint.ScopeType == ScopeType.Global
                    ? new InvalidateClearanceCellsMessage(this)
                    : new InvalidateClearanceCellsMessage(this, clearanceConstraint.Scope));

            base.EndBatchUpdate(selectedCells);
        }

        #endregion

        #region IClearanceViewModel Implementation

        public IClearanceData GetRuleData()
        {
            // This object is the all-layers aggregate and owns no rule data; the null is how loops
            // tell it apart from real layer rules.
            return null;
        }

        public bool IsPartial => false;

        #endregion

        #region IClearanceScope Implementation

        public IFastGridCellAddress GetSelectedCell()
        {
            return currentCell;
        }

        public IFastGridCellAddress[] GetSelectedCells()
        {
            return currentCells;
        }

        #endregion

        #endregion

        #region Private Methods

        #region TableRow Related Events

        private void SetInnerAndOuterValues(IReadOnlyList<string> values)
        {
            // Each non-all predefined layer takes one value in the order GetPredefinedLayers
            // returns them. If they come as All, Inner, Outer, the batch "5mil;8mil" gives Inner 5
            // mil and Outer 8 mil, and values beyond that count are ignored.
            suppressEvents = true;
            try
            {
                var currentLayer = CurrentSubScope;
                var predefinedLayers = Repository.BoardInformation.GetPredefinedLayers();
                var index = 0;
                foreach (var currentLayerData in predefinedLayers)
                {
                    var layerViewModel = AvailableLayers.FirstOrDefault(layer => layer.GetSourceObject() == currentLayerData);
                    if (currentLayerData.LayerType == LayerType.AllLayers)
                    {
                        // All-layers is removed if present so inner and outer rules replace it.
                        // RemoveSubScope is called directly, so the CanRemoveSubScope check
                        // against predefined layers does not apply.
                        if (UsedLayers.Contains(layerViewModel))
                        {
                            RemoveSubScope(layerViewModel);
                        }

                        continue;
                    }

                    if (!UsedLayers.Contains(layerViewModel))
                    {
                        try
                        {
                            // The backing field is set directly so AddScopedRule's guard passes
                            // without a change notification; finally clears it even if adding
                            // throws.
                            isInAddingMode = true;
                            SubScopeToAdd = layerViewModel;
                            AddScopedRule();
                        }
                        finally
                        {
                            isInAddingMode = false;
                        }
                    }
                    else
                    {
                        CurrentSubScope = layerViewModel;
                    }

                    CurrentClearanceItem.MinimumValue = values[index];
                    if (LengthValue.TryParse(values[index], out var value))
                    {
                        UpdateInheritedClearanceRuleByLayer(value, layerViewModel);
                    }

                    index++;
                }

                // Clears the pick through the field and restores the layer that was shown before
                // the loop.
                Set(ref subScopeToAdd, null, nameof(SubScopeToAdd));
                CurrentSubScope = currentLayer;
            }
            finally
            {
                // Runs even on failure so events resume and the range and validation state match
                // the rules.
                suppressEvents = false;
                UpdateMinimumValues();
                OnPropertyChanged(nameof(MinimumValue));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        private void SetMinimumValue(string value)
        {
            // Unparsable text is ignored. Otherwise a projection is materialized and the same
            // minimum is written to every real layer rule.
            if (LengthValue.TryParse(value, out var lengthValue))
            {
                if (isProjection)
                {
                    CreateRulesFromDefaultConstraint();
                }

                var rules = scopeToRuleMap.Values.Where(rule => rule.GetRuleData() != null).Select(rule => rule.GetRuleData());
                Repository.Rules.ClearanceSetMinimum(rules, lengthValue, true);

                // All layers now share one value, so the range collapses to it before being
                // recomputed from the rules.
                MinRange.Initialize(lengthValue);

                UpdateMinimumValues();
                UpdateRegisteredRules();
                UpdateInheritedClearanceRules(lengthValue);
            }
        }

        private void CreateRulesFromDefaultConstraint()
        {
            // A copy of the keys is taken because each entry is replaced inside the loop. Layers
            // without a default rule keep their current view model.
            foreach (var layerVm in scopeToRuleMap.Keys.ToList())
            {
                if (layerVm == allLayersModel)
                    continue;

                var ruleData = ClearanceRepository.CloneDefaultClearanceRule(layerVm.GetSourceObject(), document);
                if (ruleData != null)
                {
                    ClearanceRepository.AddClearanceConstraint(document, ConstraintData, scope, layerVm.GetSourceObject(), ruleData, Repository);

                    var ruleVm = (ClearanceViewModel) baseServices.RuleFactory.Construct(ruleData);
                    ruleVm.Scope = Scope;
                    ruleVm.RuleScope = RuleScope;
                    RemoveScopedRuleLayerViewModel(layerVm);
                    AddScopedRuleLayerViewModel(layerVm, ruleVm, true);
                    ruleVm.PropertyChanged += OnClearancePropertyChanged;
                    if (ruleAddress.Column.ScopeType == ScopeType.Global)
                    {
                        SubscribeOnChildItemsNotificationMessage(ruleVm);
                    }
                }
            }
            PhysicalClearanceSynchronizationHelper.CreatePhysicalConstraintByElectrical(baseServices, document, ConstraintData, scope);

            // Creepage and z-axis rules are cloned from the document defaults, or created when
            // none exist.
            if (IsCreepage)
            {
                var creepageRule = Repository.Rules.CloneDefaultCreepageRule(document) ??
                    Repository.Rules.CreateDefaultRule(RuleType.Creepage, document);
                creepageViewModel = (CreepageViewModel)baseServices.RuleFactory.Construct(creepageRule);
                ClearanceRepository.ClearanceConstraintAddCreepage(document, ConstraintData, scope, creepageRule);
            }

            if (IsZAxisClearance)
            {
                var zAxisClearanceRule = Repository.Rules.CloneDefaultZAxisClearanceRule(document) ??
                    Repository.Rules.CreateDefaultRule(RuleType.ZAxisClearance, document);
                zAxisClearanceViewModel = (ZAxisClearanceViewModel)baseServices.RuleFactory.Construct(zAxisClearanceRule);
                ClearanceRepository.ClearanceConstraintAddZAxisClearance(document, ConstraintData, scope, zAxisClearanceRule);
            }

            if (isProjection)
                clearanceConstraint.RemoveProjectionRule(this);

            IsProjection = false;
        }

        /// <summary>
        /// Only trackable properties are handled, and nothing happens during bulk writes.
        /// </summary>
        public void OnClearancePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsTrackableProperty(e.PropertyName) || suppressEvents)
                return;

            // A projected cell takes ownership by adding the mirrored layer rule data and clones
            // of creepage and z-axis rules to the document. Unlike
            // CreateRulesFromDefaultConstraint this keeps the values that were just edited.
            if (IsProjection)
            {
                foreach (var (layerModel, clearanceModel) in scopeToRuleMap)
                {
                    var ruleData = clearanceModel.GetRuleData();
                    if (ruleData != null)
                        ClearanceRepository.AddClearanceConstraint(document, ConstraintData, scope, layerModel.GetSourceObject(), ruleData, Repository);
                }

                if (creepageViewModel != null)
                {
                    var creepageRule = baseServices.Repository.Rules.CloneRule(creepageViewModel.RuleData);
                    ClearanceRepository.ClearanceConstraintAddCreepage(document, ConstraintData, scope, creepageRule);
                }
                if (zAxisClearanceViewModel != null)
                {
                    var zAxisClearanceRule = baseServices.Repository.Rules.CloneRule(zAxisClearanceViewModel.RuleData);
                    ClearanceRepository.ClearanceConstraintAddZAxisClearance(document, ConstraintData, scope, zAxisClearanceRule);
                }

                PhysicalClearanceSynchronizationHelper.CreatePhysicalConstraintByElectrical(baseServices, document, ConstraintData, scope);
                clearanceConstraint.RemoveProjectionRule(this);
                IsProjection = false;
            }

            if (IsUpdateSuspended)
                return;

            ValueChanged?.Invoke(sender, e);

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));
        }

        private void UpdateRegisteredRules()
        {
            // Includes the all-layers entry, so this object's own NotifyItemsUpdated and
            // NotifyRefresh run as well.
            foreach (var (_, clearanceModel) in scopeToRuleMap)
            {
                clearanceModel.NotifyItemsUpdated();
                clearanceModel.NotifyRefresh();
            }
        }

        private void UpdateMinimumValues()
        {
            // An empty map leaves MinRange as it was.
            if (scopeToRuleMap.Count == 0)
                return;

            var isInitialized = false;
            foreach (var (_, clearanceViewModel) in scopeToRuleMap)
            {
                // The first ClearanceViewModel seeds From and To, and later ones widen them. Rules
                // spanning 5 to 5 and 3 to 8 give From 3 and To 8; this object is skipped by the
                // type test.
                if (clearanceViewModel is ClearanceViewModel clearanceModel)
                {
                    clearanceModel.NotifyRefresh();

                    if (!isInitialized)
                    {
                        isInitialized = true;
                        MinRange.From = clearanceModel.MinimumFrom;
                        MinRange.To = clearanceModel.MinimumTo;
                    }
                    else
                    {
                        if (clearanceModel.MinimumFrom < MinRange.From)
                        {
                            MinRange.From = clearanceModel.MinimumFrom;
                        }

                        if (clearanceModel.MinimumTo > MinRange.To)
                        {
                            MinRange.To = clearanceModel.MinimumTo;
                        }
                    }

                    MinRange.AddRangeItem(clearanceModel.MinimumFrom);
                    MinRange.AddRangeItem(clearanceModel.MinimumTo);
                }
            }

            // Row items refresh their own per-column ranges after the aggregate is rebuilt.
            foreach (var item in clearanceObjectTypes.Values)
            {
                item.UpdateRangeItems();
            }

            OnPropertyChanged(nameof(MinimumValue));
        }

        private void UpdateConstraintSet(ClearanceConstraintSetViewModel constraint)
        {
            // Assigning a set drops the current rules, keeps the set, rebuilds the rules from
            // cloned set rules and selects the first real layer, all in one transaction.
            if (IsConstraintSetAssigned)
            {
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_AssignClearanceConstraintSet, constraint.Name), DataDomain.Electrical,
                    Scope, RuleScope)))
                {
                    ClearanceRepository.AssignConstraintSet(document, constraint.ConstraintSet, ConstraintData, RuleScope, Repository);
                    RemoveRules(false);
                    ApplyConstraintToTheRule(constraint.ConstraintSet, true);
                    CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer != allLayersModel);
                    if (CurrentSubScope != null && scopeToRuleMap.TryGetValue(CurrentSubScope, out var selectedRule))
                    {
                        CurrentClearanceItem = selectedRule;
                    }
                }

                UpdateMinimumValues();
                UpdateRegisteredRules();
                UpdateProjectionInfo();
                UpdateSetRelatedProperties();
                UpdateUsedLayers(constraint.ConstraintSet);
                OnConstraintSetChanged();
            }
            else
            {
                // Choosing Empty detaches the set and reattaches the constraint's own rules.
                using (UndoManager.StartTransaction(ClearanceModificationContext.Create(
                    Resources.UndoCmdDesc_DetachClearanceConstraintSet, DataDomain.Electrical,
                    Scope, RuleScope)))
                {
                    ClearanceRepository.DetachConstraintSet(document, ConstraintData, RuleScope, Repository);
                    ClearanceRepository.ReattachClearanceRulesInMap(document, ConstraintData, RuleScope, Repository);
                }
            }

            UpdateProjectionInfo();
            OnPropertyChanged(nameof(ShowInheritanceDescription));
            OnPropertyChanged(nameof(IsConstraintSetAssigned));
            OnPropertyChanged(nameof(IsRuleEditable));
            OnPropertyChanged(nameof(MinimumCreepageValue));
            OnPropertyChanged(nameof(ZAxisClearanceValue));
            UpdateRegisteredRules();

            // The setter ignores the current value, so when inner layers are used this passes
            // through them first, forcing the final all-layers selection to take effect and
            // refresh.
            CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer == innerLayersModel);
            CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer == allLayersModel);

            Messenger.Send(new InvalidateCurrentCellMessage(this));
        }

        internal void SetProjectionSource(IClearanceConstraintData source)
        {
            projectionSource = source;
            // A new source clears the lock; UpdateProjectionInfo sets it again if the source
            // requires it.
            IsLockedByProjectionSource = false;
            UpdateProjectionInfo();
        }

        private void InitializeConstraintSets()
        {
            // Empty is listed first so the list offers a way to detach the set.
            AvailableConstraintSets.Clear();
            AvailableConstraintSets.Add(ClearanceConstraintSetViewModel.Empty);

            foreach (var setData in document.ClearanceConstraintSets)
            {
                var setViewModel = new ClearanceConstraintSetViewModel(setData, baseServices);
                AvailableConstraintSets.Add(setViewModel);
            }

            var currentBoard = Repository.BoardInformation.GetBoardId();

            VisibleConstraintSets.Clear();
            // A current set that is not valid for this board is still shown at the top, with a
            // separator, so the box can display it, while only valid sets follow.
            if (ConstraintSet.ConstraintSet != null && !ConstraintSet.ConstraintSet.IsValidForBoard(currentBoard, Repository.FeatureSupportInfoProvider))
            {
                VisibleConstraintSets.Add(ConstraintSet);
                VisibleConstraintSets.Add(new Separator());
            }

            VisibleConstraintSets.AddRange(AvailableConstraintSets.Where(set => set.ConstraintSet == null
                    || set.ConstraintSet.IsValidForBoard(currentBoard,
                    Repository.FeatureSupportInfoProvider)));
            
            // The set view models were just recreated, so the current set is resolved again
            // against the new instances.
            UpdateCurrentConstraintSet();
        }

        private void InitializeLayers()
        {
            // Signal layers come first, then predefined ones; a layer is marked used when this
            // cell's scope already has a rule for it.
            foreach (var layer in Repository.BoardInformation.GetSignalLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);

                if (IsScopeUsed(layer))
                {
                    UsedLayers.Add(layerViewModel);
                }

                AvailableLayers.Add(layerViewModel);
                allLayersMap.Add(layer, layerViewModel);
            }

            foreach (var layer in Repository.BoardInformation.GetPredefinedLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);

                if (IsScopeUsed(layer))
                {
                    UsedLayers.Add(layerViewModel);
                } 

                // Keeps direct references to the three predefined models used by selection,
                // filtering and base-rule lookup.
                switch (layer.LayerType)
                {
                    case LayerType.AllLayers:
                        allLayersModel = layerViewModel;
                        break;
                    case LayerType.InnerLayers:
                        innerLayersModel = layerViewModel;
                        break;
                    case LayerType.OuterLayers:
                        outerLayersModel = layerViewModel;
                        break;
                }

                AvailableLayers.Add(layerViewModel);
                allLayersMap.Add(layer, layerViewModel);
            }

            // The add list hides used layers and sorts by SortValue; the used list is only sorted.
            AvailableLayersView.Filter += FilterLayers;
            AvailableLayersView.SortDescriptions.Add(new SortDescription("SortValue", ListSortDirection.Ascending));
            AvailableLayersView.Refresh();

            UsedLayersView.SortDescriptions.Add(new SortDescription("SortValue", ListSortDirection.Ascending));
            UsedLayersView.Refresh();
        }


        protected override void OnCurrentItemChanging()
        {
            if (CurrentClearanceItem != null)
            {
                CurrentClearanceItem.ValueChanged -= OnRuleUpdated;
            }
        }

        protected override void OnCurrentItemChanged()
        {
            if (CurrentClearanceItem != null)
            {
                CurrentClearanceItem.ValueChanged += OnRuleUpdated;
            }
        }

        private bool FilterLayers(object modelObj)
        {
            if (!(modelObj is LayerViewModel layerModel))
                return false;

            // All-layers is offered again only while inner or outer layers are unused.
            if (layerModel == allLayersModel && UsedLayers.Contains(innerLayersModel) && UsedLayers.Contains(outerLayersModel))
            {
                return false;
            }

            return !UsedLayers.Contains(layerModel);
        }

        private void OnRuleUpdated(object sender, EventArgs e)
        {
            // Temporary layers are removed from the cell on the first rule update after they were
            // registered.
            if (tempLayersMap.Count > 0)
            {
                foreach (var layerData in tempLayersMap.Keys)
                {
                    RemoveScopedRuleLayer(layerData);
                }

                tempLayersMap.Clear();
            }

            UpdateMinimumValues();

            RuleUpdated?.Invoke(sender, e);
        }

        private bool IsScopeUsed(ILayerData layerData)
        {
            // A layer counts as used only if this column scope has an entry for it in the
            // constraint.
            if (!ConstraintData.ScopesToClearanceRulesMap.ContainsKey(scope))
                return false;
            return ConstraintData.ScopesToClearanceRulesMap[scope].ContainsKey(layerData);
        }

        #endregion

        public void RemoveRuleFromScope()
        {
            clearanceConstraint.RemoveRule(this);
        }


        /// <summary>
        /// Attaches an existing rule from outside without touching the document, unlike the
        /// IsCreepage setter.
        /// </summary>
        public void RegisterCreepageRule(CreepageViewModel creepage)
        {
            creepageViewModel = creepage;
            OnPropertyChanged(nameof(IsCreepage));
        }

        public void RegisterZAxisClearanceRule(ZAxisClearanceViewModel zAxisClearance)
        {
            zAxisClearanceViewModel = zAxisClearance;
            OnPropertyChanged(nameof(IsZAxisClearance));
        }

        /// <summary>
        /// Both suspension hooks are empty here; bulk suppression uses BeginUpdate/EndUpdate and
        /// the batch-update pair.
        /// </summary>
        public void BeginSuspendNotification()
        {
        }

        public void EndSuspendNotification()
        {
        }


        public void RemoveRules(bool resetConstraintSet = true)
        {
            // Clearing through the ConstraintSet property runs UpdateConstraintSet's detach path
            // when the value changes.
            if (resetConstraintSet)
            {
                ConstraintSet = ClearanceConstraintSetViewModel.Empty;
            }

            // Document rules are removed while the map is still intact, since the loop reads it;
            // view models are dropped afterwards.
            foreach (var (layer, _) in scopeToRuleMap)
            {
                ClearanceRepository.RemoveClearanceConstraint(document, ConstraintData, scope, layer.GetSourceObject());
            }
            PhysicalClearanceSynchronizationHelper.RemovePhysicalConstraintByElectrical(baseServices, document, ConstraintData, scope);

            if (creepageViewModel != null)
            {
                ClearanceRepository.ClearanceConstraintRemoveCreepage(document, ConstraintData, scope);
            }
            if (zAxisClearanceViewModel != null)
            {
                ClearanceRepository.ClearanceConstraintRemoveZAxisClearance(document, ConstraintData, scope);
            }

            RemoveScopedRuleLayerViewModels(false);

            creepageViewModel = null;
            zAxisClearanceViewModel = null;
        }

        public void UpdateView()
        {
            // Cell rebuilding and child updates run suspended; finally raises notifications and
            // row changes even if a child throws.
            IsUpdateSuspended = true;
            try
            {
                Cells.Clear();
                foreach (var (_,ruleModel) in scopeToRuleMap)
                {
                    if (ruleModel == this)
                        continue;

                    ruleModel.UpdateView();
                }
            }
            finally
            {
                OnPropertyChanged(nameof(MinimumValue));
                OnPropertyChanged(nameof(MinimumCreepageValue));
                OnPropertyChanged(nameof(ZAxisClearanceValue));
                IsUpdateSuspended = false;
                NotifyRowsChanged();
            }
        }

        public void InvalidateRule(bool isSelectionUserInvoked = false)
        {
            UpdateConstraintSets();
            UpdateProjectionInfo();

            // Falls back to all layers when nothing is shown, or when the user selected the matrix
            // cell.
            if (CurrentSubScope == null || isSelectionUserInvoked) 
                CurrentSubScope = allLayersModel;
            
            OnPropertyChanged(nameof(CurrentSubScope));
            OnPropertyChanged(nameof(ConstraintSet));

            // Refreshes every mapped rule, this aggregate included.
            foreach (var (_,model) in scopeToRuleMap)
            {
                model.NotifyRefresh();
            }
        }

        public void SelectSubScope(ILayerData layerData)
        {
            switch (layerData.LayerType)
            {
                case LayerType.AllLayers:
                    CurrentSubScope = allLayersModel;
                    break;
                case LayerType.InnerLayers:
                    CurrentSubScope = innerLayersModel;
                    break;
                case LayerType.OuterLayers:
                    CurrentSubScope = outerLayersModel;
                    break;
                case LayerType.Layer:
                    // A layer that is not used gives null, which the setter ignores, so the
                    // selection stays as it was.
                    CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer.GetSourceObject() == layerData);
                    break;
            }
        }

        public Dictionary<ILayerData, IClearanceData> GetSourceClearanceRules()
        {
            // Excludes the all-layers entry through its null rule data.
            var rulesByLayer = new Dictionary<ILayerData, IClearanceData>();
            foreach (var (layerModel, ruleModel) in scopeToRuleMap)
            {
                var sourceRule = ruleModel.GetRuleData();
                if (sourceRule != null)
                {
                    var layerData = layerModel.GetSourceObject();
                    rulesByLayer.Add(layerData, sourceRule);
                }
            }
            return rulesByLayer;
        }

        public ICreepageData GetSourceCreepageRule()
        {
            return creepageViewModel?.RuleData;
        }

        public IZAxisClearanceData GetSourceZAxisClearanceRule()
        {
            return zAxisClearanceViewModel?.RuleData;
        }

        #region Constraint Set Functionality

        // External call
        public void AssignConstraintSet(IClearanceConstraintSetData setData, bool assignRulesOnly = false)
        {
            // A null set means detach, done through the property setter.
            if (setData == null)
            {
                ConstraintSet = ClearanceConstraintSetViewModel.Empty;
                return;
            }

            var isNotInConstraintSetStateBeforeAssignment = false;
            // When no electrical set is assigned but the physical domain has a set on this scope,
            // the user must agree to detach the physical one; declining aborts and refreshes the
            // cells.
            if (!IsConstraintSetAssigned && IsClearanceRuleUsePhysicalConstraintSet(out var constraint))
            {
                if (Melnotro.Controls.Wpf.MessageBox.Show(string.Format(Resources.ViewModel_ConstraintSet_Intersections_Description, Resources.ViewModel_Physical_Title, Resources.ViewModel_Clearances_Title, Resources.ViewModel_Clearances_Title)
                                , Resources.ViewModel_ConstraintSet_Intersections_Title
                                , MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    Repository.PhysicalDomain.DetachConstraintSet(constraint);
                }
                else
                {
                    Cells.Clear();
                    NotifyRefresh();
                    return;
                }
            }

            // A projected cell gets default rules cloned first. Otherwise current rules are
            // removed and the set cleared before the new one is applied.
            if (IsProjection)
            {
                CreateRulesFromDefaultConstraint();
                clearanceConstraint.RemoveProjectionRule(this);
                IsProjection = false;
            }
            else
            {
                RemoveRules(true);
            }
            isNotInConstraintSetStateBeforeAssignment = IsConstraintSetAssigned;

            // assignRulesOnly skips repository assignment and keeps the current constraintSet
            // field; the field is written directly so the setter does not run UpdateConstraintSet
            // again.
            if (!assignRulesOnly)
            {
                ClearanceRepository.AssignConstraintSet(document, setData, ConstraintData, RuleScope, Repository);

                var constraintSetViewModel =
                    AvailableConstraintSets.FirstOrDefault(set => set.ConstraintSet == setData);
                if (constraintSetViewModel == null)
                {
                    constraintSetViewModel = new ClearanceConstraintSetViewModel(setData, baseServices);
                    AvailableConstraintSets.Add(constraintSetViewModel);
                }

                constraintSet = constraintSetViewModel;
            }

            ApplyConstraintToTheRule(setData, true);

            // Visiting each real layer rule as current item turns its advanced mode off; the
            // original item is then restored.
            var selectedItem = CurrentClearanceItem;
            foreach (var item in scopeToRuleMap)
            {
                if (item.Key.LayerType != LayerType.AllLayers && item.Value != null && scopeToRuleMap.TryGetValue(item.Key, out var clearanceViewModel))
                {
                    CurrentClearanceItem = clearanceViewModel;
                }
            }
            CurrentClearanceItem = selectedItem;

            UpdateMinimumValues();
            UpdateRegisteredRules();

            UpdateProjectionInfo();
            UpdateSetRelatedProperties();

            UpdateUsedLayers(setData);

            Cells.Clear();
            NotifyRefresh();

            OnConstraintSetChanged();

            // The current-cell invalidation is sent when the assignment state changed or only
            // rules were applied.
            if (!(isNotInConstraintSetStateBeforeAssignment == IsConstraintSetAssigned) || assignRulesOnly)
            {
                Messenger.Send(new InvalidateCurrentCellMessage(this));
            }

            // A global column also resets the physical design-rule-check rule for this scope.
            if (scope.ScopeType == ScopeType.Global)
            {
                Messenger.Send(new ResetConstraintRuleMessage(this, ConstraintData.Scope, RuleType.DesignRuleCheck,
                    DataDomain.Physical));
            }

            // Puts back the all-layers entry that RemoveRules cleared; the indexer avoids a
            // duplicate-key exception.
            if (!scopeToRuleMap.ContainsKey(allLayersModel))
            {
                scopeToRuleMap[allLayersModel] = this;
                ruleToScopeMap[this] = allLayersModel;
            }

            // Every pair of the new layer rules is marked overridden, so the set's values are not
            // replaced by inherited ones.
            SetOverriddenState(true, true);

            CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer == innerLayersModel);
            CurrentSubScope = UsedLayers.FirstOrDefault(layer => layer == allLayersModel);
        }

        private void UpdateUsedLayers(IClearanceConstraintSetData setData)
        {
            // Used layers are rebuilt from the set's keys plus all-layers; set layers not on this
            // board are left out.
            UsedLayers.Clear();
            UsedLayers.Add(allLayersModel);
            foreach (var layerData in setData.ClearanceRulesMap.Keys)
            {
                var layerViewModel = AvailableLayers.FirstOrDefault(layer => layer.GetSourceObject() == layerData);
                if (layerViewModel != null)
                {
                    UsedLayers.Add(layerViewModel);
                }
            }
        }

        private void ApplyConstraintToTheRule(IClearanceConstraintSetData setData, bool registerClearance = false)
        {
            // attach rules from constraint set to constraint
            foreach (var layerToRule in setData.ClearanceRulesMap)
            {
                // Each set rule is cloned so the cell never edits the set's own data. Layers are
                // matched by LayerId because the set's layer objects can differ from the board's.
                var ruleData = Repository.Rules.CloneRule(layerToRule.Value, true);
                ClearanceRepository.AddClearanceConstraint(document, ConstraintData, scope, layerToRule.Key, ruleData, Repository);

                var ruleVm = (ClearanceViewModel)baseServices.RuleFactory.Construct(ruleData);
                ruleVm.Scope = Scope;
                ruleVm.RuleScope = RuleScope;
                var layerModel = allLayersMap.FirstOrDefault(pair => pair.Key.LayerId == layerToRule.Key.LayerId).Value;
                AddScopedRuleLayerViewModel(layerModel, ruleVm, registerClearance);
                ruleVm.PropertyChanged += OnClearancePropertyChanged;
            }
            PhysicalClearanceSynchronizationHelper.CreatePhysicalConstraintByElectrical(baseServices, document, ConstraintData, scope);

            if (setData.CreepageRule != null)
            {
                var ruleData = Repository.Rules.CloneRule(setData.CreepageRule);
                creepageViewModel = (CreepageViewModel)baseServices.RuleFactory.Construct(ruleData);
                ClearanceRepository.ClearanceConstraintAddCreepage(document, ConstraintData, scope, ruleData);
            }

            if (setData.ZAxisClearanceRule != null)
            {
                var ruleData = Repository.Rules.CloneRule(setData.ZAxisClearanceRule);
                zAxisClearanceViewModel = (ZAxisClearanceViewModel)baseServices.RuleFactory.Construct(ruleData);
                ClearanceRepository.ClearanceConstraintAddZAxisClearance(document, ConstraintData, scope, ruleData);
            }
        }

        private void UpdateSetRelatedProperties()
        {
            OnPropertyChanged(nameof(IsConstraintSetAssigned));
            OnPropertyChanged(nameof(IsRuleEditable));
            OnPropertyChanged(nameof(ConstraintSet));
            OnPropertyChanged(nameof(ShowInheritanceDescription));
            OnPropertyChanged(nameof(ProjectionSourceDescription));
            OnPropertyChanged(nameof(ProjectionSourceTypeDescription));
        }

        private void UpdateProjectionInfo()
        {
            // Priority is a physical set first, then an electrical set, then the projection
            // source's scope; the first two branches return early.
            if (IsClearanceRuleUsePhysicalConstraintSet(out var constraint))
            {
                ProjectionSourceDescription = constraint.AssignedConstraint.Name;
                ProjectionSourceTypeDescription = Resources.ViewModel_Rule_Physical_ConstraintSet;
                IsLockedByProjectionSource = true;
                return;
            }
            else if (!Equals(ConstraintSet, ClearanceConstraintSetViewModel.Empty))
            {
                ProjectionSourceDescription = ConstraintSet.Name;
                ProjectionSourceTypeDescription = Resources.ViewModel_Rule_ConstraintSet;
                return;
            }
            else
            {
                IsLockedByProjectionSource = false;

                // Net and diff-pair classes get a class label, and a plain scope an empty one; any
                // source scope locks the cell.
                ProjectionSourceDescription = projectionSource?.Scope?.Name;

                if (projectionSource?.Scope != null)
                {
                    switch (projectionSource.Scope.ScopeType)
                    {
                        case ScopeType.Net:
                            ProjectionSourceTypeDescription = projectionSource.Scope.IsClass ? ConstraintsManager.UI.Properties.Resources.ViewModel_Clearances_NetClass : string.Empty;
                            IsLockedByProjectionSource = true;
                            break;
                        case ScopeType.Diffpair:
                            ProjectionSourceTypeDescription = projectionSource.Scope.IsClass ? ConstraintsManager.UI.Properties.Resources.ViewModel_Clearances_DiffPairClass : string.Empty;
                            IsLockedByProjectionSource = true;
                            break;
                        default:
                            ProjectionSourceTypeDescription = string.Empty;
                            IsLockedByProjectionSource = true;
                            break;
                    }
                }
            }

            // Handle special case when constraint set in Electrical but physical source present
            if (projectionSource?.AssignedConstraintsSets.ContainsKey(RuleScope) ?? false)
            {
                ProjectionSourceTypeDescription += ConstraintsManager.UI.Properties.Resources.ViewModel_Clearances_InheritedFromConstraintSetDescription;
            }
        }
        private bool IsClearanceRuleUsePhysicalConstraintSet(out IPhysicalConstraintData constraint)
        {
            // True when the row scope has a physical constraint with an assigned set.
            return document.PhysicalConstraints.TryGetValue(ConstraintData.Scope, out constraint)
                        && constraint.AssignedConstraint != null;
        }

        private void UpdateCurrentConstraintSet()
        {
            IClearanceConstraintSetData currentConstraintSet = null;
            if (ConstraintData.AssignedConstraintsSets.ContainsKey(RuleScope))
            {
                currentConstraintSet = ConstraintData.AssignedConstraintsSets[RuleScope];
            }

            // Written to the field so no repository work runs; a set not found in the list falls
            // back to Empty.
            constraintSet = AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet) ??
                            ClearanceConstraintSetViewModel.Empty;

            OnPropertyChanged(nameof(IsConstraintSetAssigned));
            OnPropertyChanged(nameof(IsRuleEditable));
            OnPropertyChanged(nameof(ConstraintSet));
            OnPropertyChanged(nameof(ShowInheritanceDescription));
        }

        public void UpdateConstraintSets()
        {
            // Suppresses collection change events while the lists are rebuilt.
            using (AvailableConstraintSets.DeclareSuppressChangeEventsBlock())
            {
                InitializeConstraintSets();
            }
        }

        private void OnConstraintSetChanged()
        {
            // Listeners hear of the change before the set lists are rebuilt.
            ConstraintSetChanged?.Invoke(this, EventArgs.Empty);
            InitializeConstraintSets();
        }

        #endregion

        public void TryRemoveConstraintSet(IClearanceConstraintSetData setToRemove)
        {
            // Only the current set triggers a detach, through the setter.
            if (constraintSet.ConstraintSet == setToRemove)
            {
                ConstraintSet = ClearanceConstraintSetViewModel.Empty;
            }
        }

        private void InitializeTableStructure()
        {
            ClearColumns();
            // The name column is 150 wide, followed by five 140-wide value columns, each mapped to
            // the object type it compares against; the Power row has no matching column.
            RegisterReadOnlyColumn<ClearanceRuleItemScopeViewModel>(model => model.Name, string.Empty, null, 150);
            var trackClearance = RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.TrackValue,
                Resources.ViewModel_Clearances_Table_Track, null, 140);
            columnToClearanceTypeMap.Add(trackClearance, ObjectClearanceType.Arc);
            var smdPadClearance = RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.SmdPadValue,
                Resources.ViewModel_Clearances_Table_SMDPad, null, 140);
            columnToClearanceTypeMap.Add(smdPadClearance, ObjectClearanceType.SmdPad);
            var thPadClearance = RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.ThPadValue,
                Resources.ViewModel_Clearances_Table_THPad, null, 140);
            columnToClearanceTypeMap.Add(thPadClearance, ObjectClearanceType.ThPad);
            var viaClearance = RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.ViaValue,
                Resources.ViewModel_Clearances_Table_Via, null, 140);
            columnToClearanceTypeMap.Add(viaClearance, ObjectClearanceType.Via);
            var copperClearance = RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.CopperValue,
                Resources.ViewModel_Clearances_Table_Copper, null, 140);
            columnToClearanceTypeMap.Add(copperClearance, ObjectClearanceType.Copper);
        }

        #endregion

        #region IClearanceRuleAggregationViewModel Implementation

        public void NotifyItemsUpdated(bool isAdvanced = false)
        {
            foreach (var item in clearanceObjectTypes.Values)
            {
                // An empty property name tells WPF that every property of the row item changed.
                item.RaisePropertyChanged(string.Empty);
            }
        }

        public ClearanceItemViewModel GetSourceRow()
        {
            return clearanceConstraint;
        }

        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            // Cells are cached by (row, column) until Cells.Clear, after which GetCell rebuilds
            // them.
            var cell = new Tuple<int, int>(row, column);
            if (Cells.TryGetValue(cell, out var value))
            {
                return value;
            }

            var ruleItem = Items[row];
            var sourceColumn = Columns[column];

            if (sourceColumn.FieldName == nameof(ClearanceRuleItemScopeViewModel.Name))
            {
                var nameCell = new ClearancePrimitiveTypeValueCellViewModel(ruleItem);

                Cells.Add(cell, nameCell);

                return nameCell;
            }

            // Only one triangle is editable. Row 0 (Track) at column 2 (SMD pad) gives 2 > 1, a
            // not-available cell, while row 1 (SMD pad) at column 1 (Track) is a value cell, so
            // each pair appears once.
            if (column > row + 1)
            {
                var naCell = new ClearanceNotAvailableValueGridCellViewModel(ruleItem);
                Cells.Add(cell, naCell);

                return naCell;
            }

            // Value cells read the overridden state for the column's type, which drives
            // inheritance display.
            var valueCell =
                new ClearanceRangeValueGridCellViewModel<ClearanceRuleItemScopeViewModel, string>(sourceColumn, ruleItem,
                    model => model.GetIsOverriddenState(columnToClearanceTypeMap[sourceColumn]))
                {
                    IsInheritanceSupported = true
                };

            Cells.Add(cell, valueCell);

            return valueCell;
        }

        public ClearanceViewModel GetClearanceRuleByLayer(ILayerData usedLayer)
        {
            // Returns null for an unknown layer, an unmapped layer, or the all-layers entry, which
            // is not a ClearanceViewModel.
            if (!allLayersMap.TryGetValue(usedLayer, out var layerViewModel))
                return null;

            return scopeToRuleMap.TryGetValue(layerViewModel, out var ruleViewModel) ? ruleViewModel as ClearanceViewModel : null;
        }

        public void BeginUpdate()
        {
            suppressEvents = true;
        }

        public void EndUpdate()
        {
            // Recomputes the range once and raises every notification the bulk write held back.
            suppressEvents = false;
            UpdateMinimumValues();

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(IsCreepageSupported));
            OnPropertyChanged(nameof(MinimumCreepageValue));
            OnPropertyChanged(nameof(IsZAxisClearance));
            OnPropertyChanged(nameof(ZAxisClearanceValue));
            OnPropertyChanged(nameof(HasValidationError));
        }

        public override void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            currentCell = selectedCell;
            currentCells = new[] { selectedCell };

            // A click on the name column selects the whole row instead of a single cell.
            if (IsCellInRange(selectedCell) && Columns[selectedCell.Column.Value].FieldName == nameof(ClearanceRuleItemScopeViewModel.Name))
            {
                SelectRow(selectedCell.Row.Value);
                return;
            }

            base.SetSelectedCell(selectedCell);
        }

        public override void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
            // Cells outside the grid are dropped, and the first remaining cell becomes the single
            // selected cell.
            currentCells = selectedCells.Where(IsCellInRange).ToArray();
            currentCell = currentCells.FirstOrDefault();

            base.SetSelectedCells(currentCells);
        }

        public void InvalidateCurrentSubScope()
        {
            CurrentSubScope = allLayersModel;
        }

        /// <summary>
        /// Read-only while an assigned set is being edited, or whenever the inheritance banner
        /// shows.
        /// </summary>
        public bool IsCommentReadOnly => IsConstraintSetAssigned && IsEditingConstraintSet || ShowInheritanceDescription;

        public void RefreshViewForUndo()
        {
            // Child layer rules refresh first, then cached cells and the range are rebuilt for the
            // restored data.
            foreach (var (layerModel, clearanceModel) in scopeToRuleMap)
            {
                if (layerModel == allLayersModel)
                    continue;

                clearanceModel.RefreshViewForUndo();
            }

            Cells.Clear();
            UpdateMinimumValues();

            NotifyRefresh();
            InvalidateAll();

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(IsCreepage));
            OnPropertyChanged(nameof(MinimumCreepageValue));
            OnPropertyChanged(nameof(Comment));
        }

        #endregion

        protected override ModificationContext GetBatchModificationContext()
        {
            // Batch edits across layers are labelled as one multi-edit undo step in the electrical
            // domain.
            return BatchModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_ClearanceByLayers, DataDomain.Electrical);
        }
    }
}
