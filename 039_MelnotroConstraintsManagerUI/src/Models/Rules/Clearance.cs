/*
 * Models one clearance rule for the constraints UI. It exposes a rule-wide Minimum and a matrix of
 * clearances keyed by pairs of object types, which is shown as ClearancePart rows. It also offers
 * three layer filters (All Layers, Top/Middle/Bottom, Layer Specific) that control which layer
 * rows are listed and which layer selections are kept. Every data edit runs inside an
 * EditingService transaction. Views that depend on the edited data (rows, display values,
 * selected-cell values) are rebuilt or re-announced in ExecuteOnCommit callbacks, so they read
 * committed data. Grid selections arrive through SelectedCells and feed CurrentDataSelected with
 * its From/To range. Rule switches arrive through OnCurrentRuleChanged, which restores the filter
 * and rebuilds the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Common;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules.Electrical;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.ComponentSources;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.ConstraintsManager.UI.Models.Rules.Electrical.ClearancePart;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Autofac;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Registers the rule for the same three scope groups that the constructor adds to
    /// SupportedScopeGroups; AvailableScopes is filtered against that set.
    /// </summary>
    [ExportRule("Clearance", "Clearance", RuleClassType.Clearance, ScopeGroupType.RoomScope, ScopeGroupType.Net, ScopeGroupType.NetClassObject)]
    public class Clearance : BaseRule<ClearanceData>, IComplexRule, IBinaryRule
    {
        /// <summary>
        /// Built on first read of LayerFilterItems; once it is non-null, the first-load filter
        /// choice has already run.
        /// </summary>
        private ICollectionView _layerFilterItems;
        /// <summary>
        /// Raw cells handed in by the grid; FillSelectedCellLength keeps only the LengthValue
        /// entries.
        /// </summary>
        private IEnumerable<object> _selectedCells;
        private bool _isEnabledCurrentDataSelected;
        /// <summary>
        /// Null until SelectedCells is first set and replaced on every set after that;
        /// CurrentDataSelected, its From/To range and IsEnabledCurrentDataSelected all derive from
        /// it.
        /// </summary>
        private List<LengthValue> _selectedCellLengthValue;

        private ClearancePart _currentSelectedClearancePart;
        private LengthValue _currentDataSelected;
        private object _startUpdateSelectedCell;
        private object _refreshUpdatedSelectedCell;
        /// <summary>
        /// Lazily filled cache mapping each NetScope value to its display text.
        /// </summary>
        private Dictionary<NetScope, string> _availableNetScopes;

        /// <summary>
        /// A new array is built on each access; these types get no clearance row and no compatible
        /// property in Initialize.
        /// </summary>
        private static ObjectClearanceType[] NotAvailableClearanceTypes => new[]
        {
            ObjectClearanceType.FreePad, ObjectClearanceType.FreeTrack, ObjectClearanceType.FreePolygon,
            ObjectClearanceType.FreeArc, ObjectClearanceType.FreeFill
        };

        /// <summary>
        /// The copper group: in simple mode SetGroupedValues edits these types together, and
        /// CreateCurrentDataClearanceParts shows only the Poly row, renamed "Copper".
        /// </summary>
        private static ObjectClearanceType[] CopperClearanceTypes => new[]
        {
            ObjectClearanceType.Poly, ObjectClearanceType.Fill, ObjectClearanceType.Region
        };

        /// <summary>
        /// SelectedLayerFilter resolves the filter name stored on the rule data against this
        /// manager's LayerFilterItemsList.
        /// </summary>
        private readonly LayerFilterManager clearanceLayerFilterManager = new LayerFilterManager();

        /// <summary>
        /// Layer rows currently shown; RefreshDataLayersClearanceParts replaces the whole
        /// collection when the filter changes.
        /// </summary>
        private ObservableCollection<ILayers> _currentDataLayersClearanceParts;
        /// <summary>
        /// Clearance rows owned by this rule; the property setter handles event wiring and disposal
        /// when the set is replaced.
        /// </summary>
        private ObservableCollection<ClearancePart> _currentDataClearanceParts;

        public Clearance()
        {
            SupportedScopeGroups.Add(ScopeGroupType.RoomScope);
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            SupportedScopeGroups.Add(ScopeGroupType.NetClassObject);

            // Passes a getter rather than a value, so each read sees the current cached
            // MinimumDisplayValue.
            RegisterDisplayProperty(nameof(MinimumDisplayValue), () => MinimumDisplayValue);
        }

        public override bool IsSupportScopePartsLayersInConstraintProfile => true;

        public LengthValue? MinimumFrom => GetMinimumLimit(true);

        public LengthValue? MinimumTo => GetMinimumLimit(false);

        /// <summary>
        /// Takes the min (from) or max (to) of Minimum over every matrix cell of every rule data
        /// that has a non-empty matrix; for example, matrices holding 5 and 8 in one data and 6 and
        /// 10 in another give From 5 and To 10. With no rule data, or with no matrix in any of it,
        /// the Minimum property is returned for both limits.
        /// </summary>
        private LengthValue? GetMinimumLimit(bool from)
        {
            if (RulesData?.Count > 0)
            {
                // Guards Min/Max, which throw on an empty sequence; rule data with null or empty
                // matrices are skipped here and again in the query below.
                if (Enumerable.Any(RulesData, x => x.ClearanceByObjectTypeMatrix != null && x.ClearanceByObjectTypeMatrix.Count > 0))
                {
                    return from
                        ? RulesData.Where(x => x.ClearanceByObjectTypeMatrix != null && x.ClearanceByObjectTypeMatrix.Count > 0).SelectMany(x => x.ClearanceByObjectTypeMatrix).Min(x => x.Value.Minimum)
                        : RulesData.Where(x => x.ClearanceByObjectTypeMatrix != null && x.ClearanceByObjectTypeMatrix.Count > 0).SelectMany(x => x.ClearanceByObjectTypeMatrix).Max(x => x.Value.Minimum);
                }
            }

            return Minimum;
        }

        /// <summary>
        /// Same min/max calculation as GetMinimumLimit, but limited to one rule data, usually the
        /// current RuleData; it falls back to Minimum when that data is null or its matrix is
        /// empty.
        /// </summary>
        private LengthValue? GetCurrentDataMinimumLimit(ClearanceData data, bool from)
        {
            if (data?.ClearanceByObjectTypeMatrix != null && data.ClearanceByObjectTypeMatrix.Count > 0)
            {
                return from
                    ? data.ClearanceByObjectTypeMatrix.Min(x => x.Value.Minimum)
                    : data.ClearanceByObjectTypeMatrix.Max(x => x.Value.Minimum);
            }
            return Minimum;
        }

        public LengthValue? CurrentDataMinimumFrom => GetCurrentDataMinimumLimit(RuleData, true);

        public LengthValue? CurrentDataMinimumTo => GetCurrentDataMinimumLimit(RuleData, false);

        /// <summary>
        /// Reads false when there is no current rule data. The setter runs in one transaction: on
        /// leaving advanced mode it first copies track values into the arc column, then stores the
        /// flag. After commit it rebuilds the rows, because the visible row set depends on the
        /// mode.
        /// </summary>
        public bool IsAdvancedMode
        {
            get { return RuleData?.IsAdvancedMode ?? false; }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Only the advanced-to-simple switch resets values; ResetAdvanceSettings calls
                    // CheckTransaction, so it must stay inside this DoInTransaction.
                    if (IsAdvancedMode && !value)
                    {
                        ResetAdvanceSettings();
                    }

                    if (RuleData != null)
                    {
                        SetPropertyValue(x => x.IsAdvancedMode, value);
                        // Deferred until commit so the new rows are built from the committed flag
                        // and matrix.
                        EditingService.ExecuteOnCommit(this, obj =>
                        {
                            obj.ResetClearanceParts();
                            obj.ResetMinimumDisplayValue();
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Advanced rules always block layer selection. Other rules block it under "All Layers",
        /// and default rules also block it under any filter except Top/Middle/Bottom. For example,
        /// a default rule under Layer Specific gives true, while a non-default rule under Layer
        /// Specific gives false.
        /// </summary>
        public bool IsCanNotSelectLayer
        {
            get
            {
                if (!IsAdvancedRule)
                {
                    if ((IsDefault && SelectedLayerFilter?.Name != "Top/Middle/Bottom") ||
                        (SelectedLayerFilter?.Name == "All Layers"))
                        return true;

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Layer rows are shown only for non-default, non-advanced rules; a null filter counts as
        /// "not All Layers", so it also shows them.
        /// </summary>
        public bool IsCanShowLayersPart
        {
            get
            {
                if (!IsDefault && !IsAdvancedRule)
                {
                    if (SelectedLayerFilter?.Name != "All Layers")
                        return true;

                    return false;
                }

                return false;
            }
        }

        public bool IsCanShowLayerFilter
        {
            get
            {
                if (!IsDefault && !IsAdvancedRule)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// False when there are no layer rows yet.
        /// </summary>
        public bool IsAnyRowsSelected => CurrentDataLayersClearanceParts?.Any(p => p.IsSelected) ?? false;

        public override bool HasAdditionalContent => true;
        /// <summary>
        /// Built once with the ViewType and IsAdvancedRule values of the first read; later changes
        /// to either do not rebuild it. The first read also picks the initial filter from the
        /// current layer selections.
        /// </summary>
        public ICollectionView LayerFilterItems
        {
            get
            {
                if (_layerFilterItems == null)
                {
                    _layerFilterItems = clearanceLayerFilterManager.GetLayerFilterItems(ViewType, IsAdvancedRule);

                    FirstLoadSelectedLayerFilter();
                }

                return _layerFilterItems;
            }
        }

        /// <summary>
        /// Only the filter name is stored, on RuleData.CurrentLayerFilterName. The getter returns
        /// null without rule data or when no item has that name. The setter does nothing without
        /// rule data; otherwise it runs SelectLayerFilter, which may open a transaction to deselect
        /// layers.
        /// </summary>
        public IComponentSource SelectedLayerFilter
        {
            get
            {
                return clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);
            }
            set
            {
                if (RuleData != null)
                {
                    RuleData.CurrentLayerFilterName = value?.Name;
                    OnPropertyChanged(nameof(SelectedLayerFilter));

                    SelectLayerFilter();
                }
            }
        }



        /// <summary>
        /// Picks the filter from existing selections in this order: Layer Specific if any specific
        /// layer is selected, else Top/Middle/Bottom if any of those rows is selected, else All
        /// Layers. Each assignment goes through the setter, so when both kinds are selected, Layer
        /// Specific wins and the Top/Middle/Bottom selections are cleared.
        /// </summary>
        private void FirstLoadSelectedLayerFilter()
        {
            if (RuleData != null)
            {
                var currentDataLayers = GetCurrentDataLayersClearanceParts();
                var currentTopMidBottomDataLayers = GetCurrentDataLayersClearancePartsByTopMidBottom();

                var isAnySelected = currentDataLayers.Any(p => p.IsSelected);
                var isTopMidBottomAnySelected = currentTopMidBottomDataLayers.Any(p => p.IsSelected);

                if (isAnySelected)
                {
                    SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
                }
                else
                {
                    if (isTopMidBottomAnySelected)
                    {
                        SelectedLayerFilter =
                            clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                                p.Name == "Top/Middle/Bottom");
                    }
                    else
                    {
                        SelectedLayerFilter =
                            clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                                p.Name == "All Layers");
                    }
                }
            }
        }

        /// <summary>
        /// Every filter other than Top/Middle/Bottom, including All Layers and null, lists the
        /// document's specific layers; both branches build new row objects on each call.
        /// </summary>
        private void RefreshDataLayersClearanceParts()
        {
            if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
            {
                CurrentDataLayersClearanceParts = GetCurrentDataLayersClearancePartsByTopMidBottom();
            }
            else
            {
                CurrentDataLayersClearanceParts = GetCurrentDataLayersClearanceParts();
            }

            OnPropertyChanged(nameof(CurrentDataLayersClearanceParts));
        }

        /// <summary>
        /// Keeps only one kind of layer selection. All Layers clears both kinds, Top/Middle/Bottom
        /// clears specific layers, and Layer Specific clears the Top/Middle/Bottom rows. Each
        /// deselection runs in its own transaction, only when something is selected. An unmatched
        /// name only refreshes the rows and the flags.
        /// </summary>
        private void SelectLayerFilter()
        {
            RefreshDataLayersClearanceParts();

            switch (SelectedLayerFilter?.Name)
            {
                case "All Layers": SelectAllLayers();
                    break;
                case "Top/Middle/Bottom":
                    // A fresh list of specific layers is needed here, because the displayed rows
                    // now hold the Top/Middle/Bottom entries.
                    var currentDataLayers = GetCurrentDataLayersClearanceParts();

                    if (currentDataLayers.Any(p => p.IsSelected))
                    {
                        EditingService.DoInTransaction(() => currentDataLayers.ForEach(p => p.DeselectLayer()));
                    }
                    break;
                case "Layer Specific":
                    var currentTopMidBottomDataLayers = GetCurrentDataLayersClearancePartsByTopMidBottom();

                    if (currentTopMidBottomDataLayers.Any(p => p.IsSelected))
                    {
                        EditingService.DoInTransaction(() =>
                            currentTopMidBottomDataLayers.ForEach(p => p.DeselectLayer()));
                    }
                    break;
            }

            OnPropertyChanged(nameof(IsCanShowLayersPart));
            OnPropertyChanged(nameof(IsCanNotSelectLayer));
            OnPropertyChanged(nameof(IsAnyRowsSelected));
        }

        /// <summary>
        /// Opens a transaction only when something needs deselecting, so choosing All Layers with
        /// nothing selected records no edit.
        /// </summary>
        private void SelectAllLayers()
        {
            var currentDataLayers = GetCurrentDataLayersClearanceParts();
            var currentTopMidBottomDataLayers = GetCurrentDataLayersClearancePartsByTopMidBottom();

            var isAnySelected = currentDataLayers.Any(p => p.IsSelected);
            var isTopMidBottomAnySelected = currentTopMidBottomDataLayers.Any(p => p.IsSelected);


            if (isAnySelected || isTopMidBottomAnySelected)
            {
                EditingService.DoInTransaction(() =>
                {
                    if (isAnySelected)
                    {
                        currentDataLayers.ForEach(p => p.DeselectLayer());
                    }

                    if (isTopMidBottomAnySelected)
                    {
                        currentTopMidBottomDataLayers.ForEach(p => p.DeselectLayer());
                    }
                });
            }
        }

        /// <summary>
        /// Needs an open transaction and the current row set. In every row it overwrites the Arc
        /// column with that row's Track value, except the Arc row, which takes the Track row's
        /// Track value. For example, a Via row with Track 10 gets Arc 10. The Track row must exist,
        /// since First throws when nothing matches.
        /// </summary>
        private void ResetAdvanceSettings()
        {
            EditingService.CheckTransaction();

            foreach (var part in CurrentDataClearanceParts)
            {
                if (part.ClearanceType == ObjectClearanceType.Arc)
                {
                    var trackPart = CurrentDataClearanceParts.First(x => x.ClearanceType == ObjectClearanceType.Track);
                    part.SetValue(ObjectClearanceType.Arc, trackPart.Track.Value, "Arc", false);
                }
                else
                {
                    part.SetValue(ObjectClearanceType.Arc, part.Track.Value, "Arc", false);
                }
            }
        }

        /// <summary>
        /// Writes the cell keyed (destType, sourceType), then copies the value to related copper
        /// cells. For source Text or Hole with destination Fill, it sets (sourceType, each copper
        /// type). For source Poly with destination Track, Arc, SMDPad, THPad or Via, it sets (each
        /// copper type, destType). For source Poly with any other destination, it sets all nine
        /// copper-by-copper cells. Any other pair changes only the one cell. The matrix indexer
        /// requires every such key to exist.
        /// </summary>
        private static void SetGroupedValues(LengthValue value,
            ObjectClearanceType sourceType,
            ObjectClearanceType destType,
            ClearanceData ruleData,
            IEnumerable<ObjectClearanceType> copperClearanceTypes,
            IEditingService editingService)
        {
            editingService.CheckTransaction();
            var data = ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(destType, sourceType)];
            editingService.SetProperty(data, value, x => x.Minimum);

            // Because && binds tighter than ||, this reads as (Text and Fill) or (Hole and Fill).
            // For example, source Text, destination Fill and 0.3 write 0.3 to (Fill,Text),
            // (Text,Poly), (Text,Fill) and (Text,Region).
            if (sourceType == ObjectClearanceType.Text && destType == ObjectClearanceType.Fill ||
                sourceType == ObjectClearanceType.Hole && destType == ObjectClearanceType.Fill)
            {
                foreach (var type in copperClearanceTypes)
                {
                    var relatedClearanceData = ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(sourceType, type)];
                    editingService.SetProperty(relatedClearanceData, value, x => x.Minimum);
                }
            }

            else if (sourceType == ObjectClearanceType.Poly && destType == ObjectClearanceType.Track ||
                     (sourceType == ObjectClearanceType.Poly && destType == ObjectClearanceType.Arc) ||
                     (sourceType == ObjectClearanceType.Poly && destType == ObjectClearanceType.SMDPad) ||
                     (sourceType == ObjectClearanceType.Poly && destType == ObjectClearanceType.THPad) ||
                     (sourceType == ObjectClearanceType.Poly && destType == ObjectClearanceType.Via))
            {
                foreach (var type in copperClearanceTypes)
                {
                    var relatedClearanceData = ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(type, destType)];
                    editingService.SetProperty(relatedClearanceData, value, x => x.Minimum);
                }
            }
            else if (sourceType == ObjectClearanceType.Poly)
            {
                foreach (var type in copperClearanceTypes)
                {
                    foreach (var key in copperClearanceTypes)
                    {
                        var relatedClearanceData = ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(type, key)];
                        editingService.SetProperty(relatedClearanceData, value, x => x.Minimum);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing in advanced mode, where cells are edited one by one. Otherwise it updates
        /// the current rule data and each of its templated child data in a single transaction, so
        /// one undo step covers them all. Display values refresh after commit.
        /// </summary>
        public void SetGroupedValues(LengthValue value, ObjectClearanceType sourceType, ObjectClearanceType destType)
        {
            if (IsAdvancedMode)
                return;

            EditingService.DoInTransaction(() =>
            {
                SetGroupedValues(value, sourceType, destType, RuleData, CopperClearanceTypes, EditingService);
                // also apply to the same Rule child Rules
                foreach (ClearanceData childData in RuleData.TemplatedRules)
                    SetGroupedValues(value, sourceType, destType, childData, CopperClearanceTypes, EditingService);

                EditingService.ExecuteOnCommit(this, obj => obj.ResetDisplayValues());
            });
        }

        /// <summary>
        /// ResetClearanceParts keeps this selection across rebuilds by matching the row Name.
        /// </summary>
        public ClearancePart CurrentSelectedClearancePart
        {
            get { return _currentSelectedClearancePart; }
            set { Set(ref _currentSelectedClearancePart, value); }
        }

        public bool IsEnabledCurrentDataSelected
        {
            get { return _isEnabledCurrentDataSelected; }
            set
            {
                if (_isEnabledCurrentDataSelected != value)
                {
                    _isEnabledCurrentDataSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// From and To are the min and max of the selected length cells; both are null when no
        /// length cell is selected.
        /// </summary>
        public LengthValue? CurrentDataSelectedFrom => GetCurrentSelectedLimits(true,
            data => data as LengthValue?, CurrentDataSelected);

        public LengthValue? CurrentDataSelectedTo => GetCurrentSelectedLimits(false,
            data => data as LengthValue?, CurrentDataSelected);

        /// <summary>
        /// The getter returns the first selected length, or the default value with no selection.
        /// The setter is ignored until a selection has been made; an empty selection still lets it
        /// run. It writes no matrix cell itself: it publishes a copy through
        /// StartUpdateSelectedCell. After commit it sets RefreshUpdatedSelectedCell and
        /// re-announces this property, then clears the rule-changing flags.
        /// </summary>
        public LengthValue CurrentDataSelected
        {
            get { return _selectedCellLengthValue?.FirstOrDefault() ?? default(LengthValue); }
            set
            {
                if (_selectedCellLengthValue != null)
                {
                    IsRuleChanging = true;
                    IsStartRuleChanging = true;
                    EditingService.DoInTransaction(() =>
                    {
                        var tempValue = new LengthValue(value.Value, value.Unit);
                        StartUpdateSelectedCell = tempValue;
                        _currentDataSelected = tempValue;

                        EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
                        EditingService.ExecuteOnCommit(this, c => c.OnPropertyChanged(nameof(CurrentDataSelected)));
                    });

                    IsRuleChanging = false;
                    IsRuleChangingCancel = false;
                }
            }
        }

        /// <summary>
        /// Returns null for a missing or empty selection; otherwise the min (from) or max (to) of
        /// func over the values. For example, cells 0.2 and 0.5 give From 0.2 and To 0.5.
        /// </summary>
        private LengthValue? GetCurrentSelectedLimits(bool from, Func<object, LengthValue?> func, LengthValue fallbackValue)
        {
            LengthValue? result = null;
            if (_selectedCellLengthValue != null && _selectedCellLengthValue.Any())
            {
                var values = _selectedCellLengthValue;

                if (values.Any()) result = from ? values.Min(p => func(p)) : values.Max(p => func(p));
            }
            return result;
        }

        /// <summary>
        /// Always replaces the list, so it is non-null after the first call. It keeps only
        /// LengthValue cells: a selection of two length cells plus one text cell yields two values
        /// and enables the editor.
        /// </summary>
        private void FillSelectedCellLength(IEnumerable<object> selectedCell)
        {
            _selectedCellLengthValue = new List<LengthValue>();

            if (selectedCell != null)
            {
                foreach (var cell in _selectedCells)
                {
                    if (cell is LengthValue)
                    {
                        var lenVal = (LengthValue)cell;
                        _selectedCellLengthValue.Add(lenVal);
                    }
                }
            }

            IsEnabledCurrentDataSelected = _selectedCellLengthValue != null && _selectedCellLengthValue.Any();
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even with an equal value, so each write acts
        /// as a signal to bound views.
        /// </summary>
        public object StartUpdateSelectedCell
        {
            get { return _startUpdateSelectedCell; }
            set
            {
                _startUpdateSelectedCell = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true after each committed CurrentDataSelected edit; like StartUpdateSelectedCell,
        /// it notifies on every assignment.
        /// </summary>
        public object RefreshUpdatedSelectedCell
        {
            get { return _refreshUpdatedSelectedCell; }
            set
            {
                _refreshUpdatedSelectedCell = value;
                OnPropertyChanged();
            }
        }

        public NetScope CurrentDataNetScope
        {
            get { return GetPropertyValue(data => data.NetScope); }
            set
            {
                SetPropertyValue(data => data.NetScope, value);
            }
        }

        /// <summary>
        /// Initialize's Net Scope property uses this map to turn a data's NetScope into display
        /// text.
        /// </summary>
        public Dictionary<NetScope, string> AvailableNetScopes
        {
            get
            {
                if (_availableNetScopes == null)
                {
                    _availableNetScopes = new Dictionary<NetScope, string>();
                    var netScopeEnumValues = EnumHelper<NetScope>.GetValues();
                    foreach (NetScope value in netScopeEnumValues)
                    {
                        var displayValue = EnumHelper<NetScope>.GetDisplayValue(value);
                        _availableNetScopes.Add(value, displayValue);
                    }

                }
                return _availableNetScopes;
            }
        }

        /// <summary>
        /// After storing the cells, it rebuilds the length list and re-announces the selected value
        /// and its range, in that order, so bindings read the new list.
        /// </summary>
        public IEnumerable<object> SelectedCells
        {
            get => _selectedCells;
            set
            {
                _selectedCells = value;
                FillSelectedCellLength(_selectedCells);
                OnPropertyChanged(nameof(CurrentDataSelected));
                OnPropertyChanged(nameof(CurrentDataSelectedFrom));
                OnPropertyChanged(nameof(CurrentDataSelectedTo));
            }
        }

        /// <summary>
        /// Assigning the same collection is a no-op and raises no event.
        /// </summary>
        public ObservableCollection<ILayers> CurrentDataLayersClearanceParts
        {
            get { return _currentDataLayersClearanceParts; }
            private set
            {
                if (ReferenceEquals(_currentDataLayersClearanceParts, value))
                    return;
                _currentDataLayersClearanceParts = value;
                OnPropertyChanged(nameof(CurrentDataLayersClearanceParts));
            }
        }

        /// <summary>
        /// This rule owns the rows. Replacing the collection unsubscribes and disposes every old
        /// row, iterating a snapshot, then subscribes each new one. Reassigning the same instance
        /// returns early, so rows are never disposed while still in use, nor subscribed twice.
        /// </summary>
        public ObservableCollection<ClearancePart> CurrentDataClearanceParts
        {
            get { return _currentDataClearanceParts; }
            private set
            {
                if (ReferenceEquals(_currentDataClearanceParts, value))
                    return;

                if (_currentDataClearanceParts != null)
                {
                    foreach (var part in _currentDataClearanceParts.ToArray())
                    {
                        UnsubscribeClearancePartEvents(part);
                        part.Dispose();
                    }
                }

                _currentDataClearanceParts = value;

                if (_currentDataClearanceParts != null)
                {
                    foreach (var part in _currentDataClearanceParts)
                    {
                        SubscribeClearancePartEvents(part);
                    }
                }

                OnPropertyChanged(nameof(CurrentDataClearanceParts));
            }
        }

        /// <summary>
        /// Rebuilds the rows from the current data and reselects the row whose name matches the
        /// previous selection; the selection becomes null when no row matches or there is no rule
        /// data.
        /// </summary>
        private void ResetClearanceParts()
        {
            if (RuleData == null)
            {
                CurrentDataClearanceParts = null;
                CurrentSelectedClearancePart = null;
            }
            else
            {
                CurrentDataClearanceParts = CreateCurrentDataClearanceParts(RuleData);
                CurrentSelectedClearancePart = CurrentDataClearanceParts?.FirstOrDefault(p => p.Name == CurrentSelectedClearancePart?.Name);
            }
        }

        /// <summary>
        /// Builds three new rows, Top, Middle and Bottom, on every call; each reads its own
        /// selection state through CheckIsSelected.
        /// </summary>
        private ObservableCollection<ILayers> GetCurrentDataLayersClearancePartsByTopMidBottom()
        {
            var tmb = new ObservableCollection<ILayers>();

            var topLayer = new TopMiddleBottomLayers(this, (int)ClearanceLayerType.Top, "Top", EditingService);
            topLayer.CheckIsSelected();
            var midLayer = new TopMiddleBottomLayers(this, (int)ClearanceLayerType.Middle, "Middle", EditingService);
            midLayer.CheckIsSelected();
            var bottomLayer =
                new TopMiddleBottomLayers(this, (int)ClearanceLayerType.Bottom, "Bottom", EditingService);
            bottomLayer.CheckIsSelected();

            tmb.Add(topLayer);
            tmb.Add(midLayer);
            tmb.Add(bottomLayer);

            return tmb;
        }

        /// <summary>
        /// One row per non-predefined layer scope of the document, each checking its own selection;
        /// the result is empty when there is no editing service.
        /// </summary>
        private ObservableCollection<ILayers> GetCurrentDataLayersClearanceParts()
        {
            var clearanceLayers = new ObservableCollection<ILayers>();

            var availableLayers = EditingService?.Document.AvailableScopes[ScopeType.LayerDefinition].Where(p => !p.IsPredefined);

            if (availableLayers == null) return clearanceLayers;

            foreach (var availableLayer in availableLayers)
            {
                var clearanceLayer = new ClearanceLayers(availableLayer, this, EditingService);
                clearanceLayer.CheckIsSelected();
                clearanceLayers.Add(clearanceLayer);
            }

            return clearanceLayers;
        }

        /// <summary>
        /// Builds one row per distinct first type in the matrix, leaving out the Free types and
        /// ordering by enum value. Each row receives that type's cells keyed by the second type,
        /// plus a lookup callback. In simple mode the Arc, Region and Fill rows are left out, and
        /// Poly is shown as "Copper" for the whole copper group.
        /// </summary>
        private ObservableCollection<ClearancePart> CreateCurrentDataClearanceParts(ClearanceData ruleData)
        {
            // Finds the single cell with exactly (p, key) in the given data's matrix; Single
            // throws when there is no match or more than one.
            ClearanceByTypeData GetClearanceByTypeData(BaseRuleData baseRuleData, ObjectClearanceType p, ObjectClearanceType key)
            {
                return ((ClearanceData)baseRuleData).ClearanceByObjectTypeMatrix
                    .Where(x => x.Key.ClearanceType1 == p && x.Key.ClearanceType2 == key).Select(x => x.Value).Single();
            }

            var parts = new ObservableCollection<ClearancePart>();

            foreach (var fromKey in ruleData.ClearanceByObjectTypeMatrix
                .Select(x => x.Key.ClearanceType1)
                .Where(x => !NotAvailableClearanceTypes.Contains(x))
                .Distinct()
                .OrderBy(x => x))
            {
                // Rows of hidden types are still edited in simple mode, by ResetAdvanceSettings
                // for Arc and by SetGroupedValues for the copper group.
                if (IsAdvancedMode || (fromKey != ObjectClearanceType.Arc &&
                                       fromKey != ObjectClearanceType.Region &&
                                       fromKey != ObjectClearanceType.Fill))
                {
                    var part = new ClearancePart(fromKey, ruleData.ClearanceByObjectTypeMatrix
                            .Where(x => x.Key.ClearanceType1 == fromKey)
                            .ToDictionary(x => x.Key.ClearanceType2, x => x.Value),
                        this, EditingService, GetClearanceByTypeData, RuleType.Clearance);

                    if (!IsAdvancedMode && fromKey == ObjectClearanceType.Poly)
                    {
                        part.Name = "Copper";
                    }

                    parts.Add(part);
                }
            }
            return parts;
        }

        private void SubscribeClearancePartEvents(ClearancePart part)
        {
            part.PartPropertyChanging += PartChanging;
            part.PropertyChanged += PartChanged;
        }

        private void UnsubscribeClearancePartEvents(ClearancePart part)
        {
            part.PartPropertyChanging -= PartChanging;
            part.PropertyChanged -= PartChanged;
        }

        /// <summary>
        /// Forwards a row's pending value change as a pending change of the whole rule.
        /// </summary>
        private void PartChanging(object sender, PropertyChangingEventArgsEx args)
        {
            OnRuleValueChanging(args);
        }

        /// <summary>
        /// Any property change on a row marks the rule as changed.
        /// </summary>
        private void PartChanged(object sender, PropertyChangedEventArgs e)
        {
            OnRuleChanged();
        }

        /// <summary>
        /// Registers the properties used to show and compare rule data: Clearance To, Rooms, one
        /// entry per unordered pair of available object types, Net Scope, and Ignore Pad to Pad.
        /// Each pair registers both orders as done, so n types give n(n+1)/2 entries, diagonal
        /// included; for example, types A, B and C give AA, AB, AC, BB, BC and CC.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty(nameof(MeasureTo),
                "Clearance To",
                x => GetDataValue(x, (ClearanceData d) => FormatScopeData(d.MeasureTo)),
                (d, d1) => CompareValues(d, d1,
                    (ClearanceData data1, ClearanceData data2) =>
                        CompareScopeData(data1.MeasureTo, data2.MeasureTo)), true);

            RegisterCompatibleProperty("Rooms",
                "Rooms",
                x => GetDataValue(x, (ClearanceData d) => FormatScopesData(d, ScopeType.Room)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Room),true);

            var availableTypes = EnumHelper<ObjectClearanceType>.GetValues()
                .Where(x => !NotAvailableClearanceTypes.Contains(x)).ToList();

            var alreadyRegisteredProperties = new HashSet<Tuple<ObjectClearanceType, ObjectClearanceType>>();

            foreach (var from in availableTypes)
            {
                var fromDisplayValue = EnumHelper<ObjectClearanceType>.GetDisplayValue(from);

                foreach (var to in availableTypes)
                {
                    var property = new Tuple<ObjectClearanceType, ObjectClearanceType>(from, to);
                    var oppositeProperty = new
                        Tuple<ObjectClearanceType, ObjectClearanceType>(to, from);

                    if (!alreadyRegisteredProperties.Contains(property) &&
                        !alreadyRegisteredProperties.Contains(oppositeProperty))
                    {
                        var toDisplayValue = EnumHelper<ObjectClearanceType>.GetDisplayValue(to);


                        // The display and compare functions read only the (from, to) cell; the
                        // mirrored (to, from) cell has no property of its own.
                        RegisterCompatibleProperty($"{from}to{to}",
                            $"{fromDisplayValue} to {toDisplayValue}",
                            x => GetDataValue(x, (ClearanceData d) => GetDisplayValueFromMap(d, from, to)),
                            (d1, d2) => CompareBoardOutlineClearanceRule(d1, d2, from, to),
                            false);

                        alreadyRegisteredProperties.Add(property);
                        alreadyRegisteredProperties.Add(oppositeProperty);
                    }
                }
            }

            RegisterCompatibleProperty(nameof(ClearanceData.NetScope), "Net Scope",
                x => GetDataValue(x, (ClearanceData d) => AvailableNetScopes[d.NetScope]),
                (d, d1) => CompareValues(d, d1, (data1, data2) => data1.NetScope == data2.NetScope), false);

            RegisterCompatibleProperty("IgnorePadToPad",
                "Ignore Pad to Pad clearances",
                x => GetDataValue(x, (ClearanceData d) => BoolConverter.Convert(d.IgnorePadToPadClearance)),
                (d1, d2) => CompareValues(d1, d2,
                    (data1, data2) => data1.IgnorePadToPadClearance == data2.IgnorePadToPadClearance), false);
        }

        /// <summary>
        /// Returns the Minimum of the (from, to) cell, boxed; the indexer throws if the key is
        /// absent.
        /// </summary>
        private object GetDisplayValueFromMap(ClearanceData data, ObjectClearanceType from, ObjectClearanceType to)
        {
            return data.ClearanceByObjectTypeMatrix[new ClearanceKey(from, to)].Minimum;
        }

        /// <summary>
        /// Returns false when the two data fail IsPassedDataCorrect or either matrix lacks the
        /// (from, to) key; otherwise it compares the Minimum of that cell in both.
        /// </summary>
        private bool CompareBoardOutlineClearanceRule(IRuleData ruleData1,
            IRuleData ruleData2, ObjectClearanceType from, ObjectClearanceType to)
        {
            ClearanceData currentSelectedData;
            ClearanceData passedData;

            if (!IsPassedDataCorrect(ruleData1, ruleData2, out currentSelectedData, out passedData))
                return false;

            var key = new ClearanceKey(from, to);
            if (!currentSelectedData.ClearanceByObjectTypeMatrix.ContainsKey(key) ||
                !passedData.ClearanceByObjectTypeMatrix.ContainsKey(key))
                return false;

            return currentSelectedData.ClearanceByObjectTypeMatrix[key].Minimum ==
                   passedData.ClearanceByObjectTypeMatrix[key].Minimum;
        }

        public override bool AllowEmpty => false;

        /// <summary>
        /// Gets or sets the minimum clearance value of the constraint
        /// </summary>
        [ExportProperty("Minimum", "Minimum", null, 0, true)]
        [OverviewProperty("Minimum", 0)]
        public LengthValue Minimum
        {
            // The setter writes through SetPropertyValues, the plural form that IsMinimumChanged
            // also reads, while CurrentDataMinimum writes one data with SetPropertyValue; the
            // display value is rebuilt after commit.
            get { return GetPropertyValue(data => data.Minimum); }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Minimum, value, nameof(Minimum), true);
                    EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
                });
            }
        }

        public bool IsMinimumChanged
        {
            // True when any of the values is true; false when there are none.
            get { return GetPropertyValues(data => data.IsMinimumChanged)?.Any(x => x) ?? false; }
        }

        public string MinimumTitle => "Minimum";

        private DisplayValue _minimumDisplayValue;

        /// <summary>
        /// Cached from MinimumFrom and MinimumTo at creation, so anything that changes the matrix
        /// or Minimum must call ResetMinimumDisplayValue, or the shown range goes stale.
        /// </summary>
        public DisplayValue MinimumDisplayValue => _minimumDisplayValue ?? (_minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue)));

        /// <summary>
        /// Dropping the cache makes the next read build a new DisplayValue from the current range.
        /// </summary>
        protected void ResetMinimumDisplayValue()
        {
            _minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// After the base notifications it re-announces Minimum, rebuilds the display value, then
        /// refreshes the current-data values and range limits.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMinimum));
            OnPropertyChanged(nameof(CurrentDataIgnorePadToPadClearance));
            NotifyPropertiesChangedImpl();
        }

        /// <summary>
        /// Brackets the resets in a batch; the finally block ends the batch even when a reset
        /// throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinimumDisplayValue();
                ResetDisplayValuesImpl();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsMinimumChanged;

        /// <summary>
        /// Gets or sets the scope the clearance is measured to
        /// </summary>
        public IScopeData MeasureTo
        {
            // The setter skips equal values; Equals handles a null on either side.
            get { return RuleData?.MeasureTo; }
            set
            {
                if (Equals(MeasureTo, value)) return;
                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }

        private string _measureToStr;
        public string MeasureToStr
        {
            get => _measureToStr;
            set => Set(ref _measureToStr, value);
        }

        /// <summary>
        /// Empty when MeasureTo is null or predefined, because a null MeasureTo makes the
        /// comparison with false fail.
        /// </summary>
        public string CurrentMeasureToTypeDescription => MeasureTo?.IsPredefined == false ? EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType) : string.Empty;

        private ScopeType? _currentMeasureToType;

        public ScopeType CurrentMeasureToType
        {
            get
            {
                // An explicitly chosen type comes first, then the type of the current MeasureTo,
                // then the first available scope, or the enum default when that list is empty.
                return _currentMeasureToType ?? RuleData?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
            }
            set
            {
                SetAndRun(ref _currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription)), nameof(CurrentMeasureToType));
            }
        }

        /// <summary>
        /// Built once, so changes to SupportedScopeGroups after the first read are not reflected.
        /// </summary>
        public List<ScopeType> AvailableScopes =>
            _availableScopes ?? (_availableScopes =
                ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());

        private List<ScopeType> _availableScopes;

        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            var groupType = scopeType.ToScopeGroupType(out _);
            return SupportedScopeGroups.Contains(groupType);
        }

        /// <summary>
        /// Refreshes the measure-to text and notifications. The type is updated only when MeasureTo
        /// is set, so a null MeasureTo keeps the type chosen before. It then refreshes the scope
        /// rows, and the layer filter and clearance rows last.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));

            if (MeasureTo != null)
                CurrentMeasureToType = MeasureTo.Type;

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
            OnCurrentRuleChangedImpl();
        }

        /// <summary>
        /// Without a stored filter name it chooses one as on first load. With one, a
        /// Top/Middle/Bottom selection takes precedence over a specific-layer selection, the
        /// reverse of FirstLoadSelectedLayerFilter. With neither, the stored filter is reapplied.
        /// The clearance rows are rebuilt in every case.
        /// </summary>
        private void OnCurrentRuleChangedImpl()
        {
            if (RuleData?.CurrentLayerFilterName == null)
            {
                FirstLoadSelectedLayerFilter();
            }
            else
            {
                if (GetCurrentDataLayersClearancePartsByTopMidBottom().Any(p => p.IsSelected))
                {
                    SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Top/Middle/Bottom");
                }
                else
                {
                    if (GetCurrentDataLayersClearanceParts().Any(p => p.IsSelected))
                    {
                        SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
                    }
                    else
                    {
                        SelectLayerFilter();
                    }
                }
            }

            ResetClearanceParts();
        }

        /// <summary>
        /// Unlike Minimum, the setter writes one data through SetPropertyValue and refreshes the
        /// display value after commit.
        /// </summary>
        public LengthValue CurrentDataMinimum
        {
            get { return GetPropertyValue(data => data.Minimum); }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Minimum, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
                });
            }
        }

        public bool CurrentDataIgnorePadToPadClearance
        {
            get { return GetPropertyValue(data => data.IgnorePadToPadClearance); }
            set
            {
                SetPropertyValue(data => data.IgnorePadToPadClearance, value);
            }
        }

        /// <summary>
        /// Re-announces the current-data value, both range pairs and the net scope values so
        /// bindings re-read them.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            RaisePropertyChanged(nameof(CurrentDataMinimum));
            RaisePropertyChanged(nameof(CurrentDataMinimumFrom));
            RaisePropertyChanged(nameof(CurrentDataMinimumTo));
            OnPropertyChanged(nameof(MinimumFrom));
            OnPropertyChanged(nameof(MinimumTo));
            OnPropertyChanged(nameof(AvailableNetScopes));
            OnPropertyChanged(nameof(CurrentDataNetScope));
        }

        private void ResetDisplayValuesImpl()
        {
            NotifyPropertiesChangedImpl();
        }

        public override string Name => "Clearance";

        public override string Title => "Clearance";

        public override RuleClassType RuleClassType => RuleClassType.Clearance;

        /// <summary>
        /// Base defaults apply, except that new data in the Net group gets NetScope
        /// DifferentNetsOnly; a result that is not ClearanceData is returned unchanged.
        /// </summary>
        public override IRuleData CreateDefaultRuleData(bool addToConstraint, string propertyName = null)
        {
            var ruleData = base.CreateDefaultRuleData(addToConstraint, propertyName);
            if ((ruleData as ClearanceData) is ClearanceData clearanceData && GroupType == ScopeGroupType.Net)
            {
                clearanceData.NetScope = NetScope.DifferentNetsOnly;
            }
            return ruleData;
        }


        /// <summary>
        /// For concrete group types, the measure-to type follows the group's scope type; All,
        /// RuleScope and groups with no scope type leave it unchanged.
        /// </summary>
        protected override void OnGroupTypeChanged()
        {
            if (GroupType != ScopeGroupType.All && GroupType != ScopeGroupType.RuleScope)
            {
                var scopeType = GroupType.ToScopeType(false);
                if (!scopeType.HasValue)
                    return;

                CurrentMeasureToType = scopeType.Value;
            }
        }

        /// <summary>
        /// Re-announces both range pairs and rebuilds the cached display value, so views pick up
        /// new row values.
        /// </summary>
        public void UpdateParent()
        {
            RaisePropertyChanged(nameof(CurrentDataMinimumFrom));
            RaisePropertyChanged(nameof(MinimumFrom));
            RaisePropertyChanged(nameof(MinimumTo));
            RaisePropertyChanged(nameof(CurrentDataMinimumTo));
            ResetMinimumDisplayValue();
        }
    }
}
