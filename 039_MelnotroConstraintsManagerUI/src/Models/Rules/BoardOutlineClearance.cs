/*
 * Backs the board outline clearance rule in the constraints editor. It exposes one minimum length
 * and a matrix of per-object-type clearances, and reports the lowest and highest matrix minimums
 * as From/To limits. Layer selection follows a named filter ("All Layers", "Top/Middle/Bottom",
 * "Layer Specific") stored in RuleData.CurrentLayerFilterName. Changing that filter rebuilds the
 * layer rows and, inside an editing transaction, deselects rows that belong to the other modes.
 * Grid cell selection is copied into a list of length values that feeds the selected range and the
 * editable selected value, and clearance parts are rebuilt from the matrix whenever the current
 * rule changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models.ComponentSources;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.Data.Dimensional;
using EventArgs = Melnotro.ConstraintsManager.Infrastructure.EventArgs.PropertyChangingEventArgsEx;
using System.ComponentModel;

using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Registers the rule under the same name and title that Name and Title return, in the
    /// clearance class, with the Object1 scope group that the constructor also adds.
    /// </summary>
    [ExportRule("BoardOutlineClearance", "Board Outline Clearance", RuleClassType.Clearance, ScopeGroupType.Object1)]
    public class BoardOutlineClearance : BaseRule<BoardOutlineClearanceData>, IComplexRule
    {
        /// <summary>
        /// Supplies the filter collection view and the list that SelectedLayerFilter searches by
        /// name; a name missing from that list gives a null selection.
        /// </summary>
        private readonly LayerFilterManager clearanceLayerFilterManager = new LayerFilterManager();
        /// <summary>
        /// Object types allowed on the first side of a clearance pair. Initialize pairs each one
        /// with every entry of availableClearanceTo, so 5 × 9 = 45 pair properties are registered.
        /// </summary>
        private readonly ObjectClearanceType[] availableClearanceFrom = new[]
        {
            ObjectClearanceType.Track,
            ObjectClearanceType.Arc,
            ObjectClearanceType.Pad,
            ObjectClearanceType.Via,
            ObjectClearanceType.Copper
        };

        /// <summary>
        /// Second-side object types: the five first-side types plus region, fill, text and poly.
        /// </summary>
        private readonly ObjectClearanceType[] availableClearanceTo = new[]
        {
            ObjectClearanceType.Track,
            ObjectClearanceType.Arc,
            ObjectClearanceType.Pad,
            ObjectClearanceType.Via,
            ObjectClearanceType.Copper,
            ObjectClearanceType.Region,
            ObjectClearanceType.Fill,
            ObjectClearanceType.Text,
            ObjectClearanceType.Poly
        };

        public override bool IsSupportScopePartsLayersInConstraintProfile => true;

        public LengthValue? MinimumFrom { get { return GetMinimumLimit(true); } }
        public LengthValue? MinimumTo { get { return GetMinimumLimit(false); } }
        /// <summary>
        /// Takes every selected rule data with a non-empty matrix and flattens all of their cells.
        /// It returns the lowest Minimum for the From side or the highest for the To side; for
        /// example, cells of 5, 8 and 12 give From 5 and To 12. Data with a null or empty matrix is
        /// skipped, and when no data has cells the shared Minimum property is returned instead.
        /// </summary>
        private LengthValue? GetMinimumLimit(bool from)
        {
            if (RulesData?.Count > 0)
            {
                // This check runs first, so Min and Max below never see an empty sequence.
                var containsItem = RulesData.Any(x => x.ClearanceByObjectTypeMatrix != null &&
                                                      x.ClearanceByObjectTypeMatrix.Count > 0);
                if (containsItem)
                {
                    var getItems = RulesData.Where(x => x.ClearanceByObjectTypeMatrix != null && x.ClearanceByObjectTypeMatrix.Count > 0).SelectMany(x => x.ClearanceByObjectTypeMatrix);
                    return from ? getItems.Min(x => x.Value.Minimum) : getItems.Max(x => x.Value.Minimum);
                }
            }
            return Minimum;
        }

        /// <summary>
        /// Uses the same From/To rule as GetMinimumLimit but for one data object, the current rule.
        /// A null data object or an empty matrix falls back to Minimum.
        /// </summary>
        private LengthValue? GetCurrentDataMinimumLimit(BoardOutlineClearanceData clearanceData, bool from)
        {
            if (clearanceData?.ClearanceByObjectTypeMatrix != null && clearanceData.ClearanceByObjectTypeMatrix.Count > 0)
            {
                return from
                    ? clearanceData.ClearanceByObjectTypeMatrix.Min(x => x.Value.Minimum)
                    : clearanceData.ClearanceByObjectTypeMatrix.Max(x => x.Value.Minimum);
            }
            return Minimum;
        }

        public LengthValue? CurrentDataMinimumFrom
        {
            get
            {
                return GetCurrentDataMinimumLimit(RuleData, true);
            }
        }

        public LengthValue? CurrentDataMinimumTo
        {
            get
            {
                return GetCurrentDataMinimumLimit(RuleData, false);
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, layers are locked in three cases: an advanced
        /// rule, a default rule whose filter is not Top/Middle/Bottom (a null filter included), or
        /// any rule with All Layers selected.
        /// </summary>
        public bool IsCanNotSelectLayer => IsAdvancedRule ||
                      IsDefault && SelectedLayerFilter?.Name != "Top/Middle/Bottom" ||
                      SelectedLayerFilter?.Name == "All Layers";

        public override bool HasAdditionalContent => true;

        /// <summary>
        /// Layer rows are shown only for a rule that is neither default nor advanced and whose
        /// filter is not All Layers; a null filter counts as showing.
        /// </summary>
        public bool IsCanShowLayersPart => !IsDefault && !IsAdvancedRule && SelectedLayerFilter?.Name != "All Layers";

        public bool IsCanShowLayerFilter =>  !(IsDefault || IsAdvancedRule);

        public bool IsAnyRowsSelected
        {
            get
            {
                // Reads the rows built by RefreshDataLayersClearanceParts; before the first
                // refresh they are null and the result is false.
                var currentDataLayers = CurrentDataLayersClearanceParts;
                return currentDataLayers?.Any(p => p.IsSelected) == true;
            }
        }

        private ICollectionView layerFilterItems;
        public ICollectionView LayerFilterItems
        {
            get
            {
                // Built once, on first read. FirstLoadSelectedLayerFilter runs only after the
                // items are fetched, because it looks up filter names in the manager's list.
                if (layerFilterItems == null)
                {
                    layerFilterItems = clearanceLayerFilterManager.GetLayerFilterItems(ViewType, IsAdvancedRule);
                    FirstLoadSelectedLayerFilter();
                }

                return layerFilterItems;
            }
        }

        public IComponentSource SelectedLayerFilter
        {
            get
            {
                // No selection is stored here. It is derived on each read by matching
                // RuleData.CurrentLayerFilterName against the manager's list, so it follows
                // whichever rule is current. No match, or no rule data, yields null.
                return clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);
            }
            set
            {
                // Without rule data the assignment is ignored. Otherwise the name is stored,
                // bindings are notified, and SelectLayerFilter brings the layer rows in line with
                // the new mode.
                if (RuleData != null)
                {
                    RuleData.CurrentLayerFilterName = value?.Name;
                    OnPropertyChanged(nameof(SelectedLayerFilter));
                    SelectLayerFilter();
                }
            }
        }

        /// <summary>
        /// Picks a starting filter from what the data already has selected. Any selected specific
        /// layer means Layer Specific; otherwise any selected Top/Middle/Bottom row means that
        /// mode; otherwise All Layers. Each assignment goes through the SelectedLayerFilter setter,
        /// so it also runs SelectLayerFilter.
        /// </summary>
        private void FirstLoadSelectedLayerFilter()
        {
            if (RuleData != null)
            {
                var currentDataLayers = GetCurrentDataLayersClearanceParts();
                var currentTopMidBottomDataLayers =
                    GetCurrentDataLayersClearancePartsByTopMidBottom();

                var isAnySelected = currentDataLayers.Any(p => p.IsSelected);
                var isTopMidBottomAnySelected = currentTopMidBottomDataLayers.Any(p => p.IsSelected); 

                if (isAnySelected)
                {
                    SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
                    return;
                }
                if (isTopMidBottomAnySelected)
                {
                    SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                        p.Name == "Top/Middle/Bottom");
                    return;
                }

                SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "All Layers");
            }
        }

        /// <summary>
        /// Replaces the displayed rows with newly built objects. Top/Middle/Bottom gets its three
        /// rows; every other filter, including All Layers and a null filter, gets the document's
        /// layer rows.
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
        /// Keeps the two kinds of selection exclusive. All Layers clears both kinds,
        /// Top/Middle/Bottom clears specific-layer selections, and Layer Specific clears
        /// Top/Middle/Bottom selections. Each deselection runs in one editing transaction and only
        /// when something is selected, so switching modes without a conflict records no edit.
        /// </summary>
        private void SelectLayerFilter()
        {
            RefreshDataLayersClearanceParts();
            switch (SelectedLayerFilter?.Name)
            {
                case "All Layers":
                    SelectAllLayers();
                    break;
                case "Top/Middle/Bottom":
                    {
                        // Newly built document layer rows are used here, because
                        // CurrentDataLayersClearanceParts now holds the Top/Middle/Bottom rows
                        // just refreshed.
                        var currentDataLayers = GetCurrentDataLayersClearanceParts();
                        if (currentDataLayers.Any(p => p.IsSelected))
                        {
                            EditingService.DoInTransaction(() => { currentDataLayers.ForEach(p => p.DeselectLayer()); });
                        }
                        break;
                    }
                case "Layer Specific":
                    {
                        var currentTopMidBottomDataLayers = GetCurrentDataLayersClearancePartsByTopMidBottom();
                        if (currentTopMidBottomDataLayers.Any(p => p.IsSelected))
                        {
                            EditingService.DoInTransaction(() => { currentTopMidBottomDataLayers.ForEach(p => p.DeselectLayer()); });
                        }
                        break;
                    }
            }

            // These are notified after every filter change because all three depend on
            // SelectedLayerFilter or on the row selection.
            OnPropertyChanged(nameof(IsCanShowLayersPart));
            OnPropertyChanged(nameof(IsCanNotSelectLayer));
            OnPropertyChanged(nameof(IsAnyRowsSelected));
        }

        /// <summary>
        /// Both selection flags are captured before the transaction, so a row set is deselected
        /// only if it had a selection when the method began. With nothing selected, no transaction
        /// is opened.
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
                        currentDataLayers.ForEach(p => p.DeselectLayer());
                    if (isTopMidBottomAnySelected)
                        currentTopMidBottomDataLayers.ForEach(p => p.DeselectLayer());
                });
            }
        }
        
        /// <summary>
        /// Set by FillSelectedCellLength. It is true when at least one selected cell holds a length
        /// value, which enables editing of CurrentDataSelected.
        /// </summary>
        private bool isEnabledCurrentDataSelected;
        public bool IsEnabledCurrentDataSelected
        {
            get => isEnabledCurrentDataSelected;
            set
            {
                if (isEnabledCurrentDataSelected != value)
                {
                    isEnabledCurrentDataSelected = value;
                    OnPropertyChanged(nameof(IsEnabledCurrentDataSelected));
                }
            }
        }

        /// <summary>
        /// The lowest length among the selected cells, or null when none is selected;
        /// CurrentDataSelectedTo gives the highest.
        /// </summary>
        public LengthValue? CurrentDataSelectedFrom
        {
            get
            {
                return GetCurrentSelectedLimits(true, (data) => data as LengthValue?, CurrentDataSelected);
            }
        }

        public LengthValue? CurrentDataSelectedTo
        {
            get
            {
                return GetCurrentSelectedLimits(false, (data) => data as LengthValue?, CurrentDataSelected);
            }
        }

        private LengthValue currentDataSelected;
        /// <summary>
        /// Reads as the first selected length value, or as default when there is none. A write does
        /// nothing until cells have been captured. Otherwise, inside a transaction, it publishes a
        /// copy of the value through StartUpdateSelectedCell; on commit it sets
        /// RefreshUpdatedSelectedCell and notifies this property. The rule-changing flags are set
        /// before the transaction and cleared after it.
        /// </summary>
        public LengthValue CurrentDataSelected
        {
            get => selectedCellLengthValue?.FirstOrDefault() ?? default;
            set
            {
                if (selectedCellLengthValue != null)
                {
                    IsRuleChanging = true;
                    IsStartRuleChanging = true;
                    EditingService.DoInTransaction(() =>
                    {
                        var changeValue = new LengthValue(value.Value, value.Unit);
                        StartUpdateSelectedCell = changeValue;
                        currentDataSelected = changeValue;

                        EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);

                        EditingService.ExecuteOnCommit(this, c =>
                        {
                            c.OnPropertyChanged(nameof(CurrentDataSelected));
                        });
                    });
                    IsRuleChanging = false;
                    IsRuleChangingCancel = false;
                }
            }
        }

        /// <summary>
        /// Applies the converter to every captured cell and takes the minimum for From or the
        /// maximum for To. For example, selected cells of 10, 15 and 20 give 10 and 20. With no
        /// captured cells the result is null.
        /// </summary>
        private LengthValue? GetCurrentSelectedLimits(bool from, Func<object, LengthValue?> func, LengthValue fallbackValue)
        {
            LengthValue? returnValue = default;
            if (selectedCellLengthValue != null && selectedCellLengthValue.Any())
            {
                var items = selectedCellLengthValue;
                if (items.Any())
                {
                    returnValue = from ? items.Min(p => func(p)) : items.Max(p => func(p));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Length values taken from the current grid selection. The list is null until
        /// SelectedCells is first set and is rebuilt on every later set.
        /// </summary>
        private List<LengthValue> selectedCellLengthValue;
        /// <summary>
        /// Starts a new list on each call and keeps only cells that are LengthValue, dropping any
        /// other cell content. It then turns the selected-value editor on or off depending on
        /// whether anything was kept.
        /// </summary>
        private void FillSelectedCellLength(IEnumerable<object> selectedCell)
        {
            selectedCellLengthValue = new List<LengthValue>();
            if (selectedCell != null)
            {
                foreach (var cell in selectedCells)
                {
                    if (cell is LengthValue lengthValue)
                    {
                        selectedCellLengthValue.Add(lengthValue);
                    }
                }
            }

            if (selectedCellLengthValue != null && selectedCellLengthValue.Any())
            {
                IsEnabledCurrentDataSelected = true;
            }
            else
            {
                IsEnabledCurrentDataSelected = false;
            }
        }

        private object startUpdateSelectedCell;
        /// <summary>
        /// Raises a change notification on every assignment, even when the value is equal, so each
        /// write from CurrentDataSelected is seen.
        /// </summary>
        public object StartUpdateSelectedCell
        {
            get => startUpdateSelectedCell;
            set
            {
                startUpdateSelectedCell = value;
                OnPropertyChanged(nameof(StartUpdateSelectedCell));
            }
        }

        private object refreshUpdatedSelectedCell;
        /// <summary>
        /// Set to true when a selected-value edit commits; like StartUpdateSelectedCell, it
        /// notifies on every assignment.
        /// </summary>
        public object RefreshUpdatedSelectedCell
        {
            get => refreshUpdatedSelectedCell;
            set
            {
                refreshUpdatedSelectedCell = value;
                OnPropertyChanged(nameof(RefreshUpdatedSelectedCell));
            }
        }

        private IEnumerable<object> selectedCells;
        /// <summary>
        /// Setting the grid selection first rebuilds the length list and only then notifies the
        /// three properties derived from it, so bindings read the new list.
        /// </summary>
        public IEnumerable<object> SelectedCells
        {
            get => selectedCells;
            set
            {
                selectedCells = value;
                FillSelectedCellLength(selectedCells);
                OnPropertyChanged(nameof(CurrentDataSelected));
                OnPropertyChanged(nameof(CurrentDataSelectedFrom));
                OnPropertyChanged(nameof(CurrentDataSelectedTo));
            }
        }

        private ObservableCollection<ILayers> currentDataLayersClearanceParts;
        /// <summary>
        /// The rows shown in the layer list. Equality is checked by reference, and
        /// RefreshDataLayersClearanceParts always builds a new collection, so each refresh
        /// notifies.
        /// </summary>
        public ObservableCollection<ILayers> CurrentDataLayersClearanceParts
        {
            get => currentDataLayersClearanceParts;
            private set
            {
                if (currentDataLayersClearanceParts == value)
                {
                    return;
                }

                currentDataLayersClearanceParts = value;
                OnPropertyChanged(nameof(CurrentDataLayersClearanceParts));
            }
        }

        private ClearancePart currentSelectedClearancePart;
        public ClearancePart CurrentSelectedClearancePart
        {
            get => currentSelectedClearancePart;
            set => Set(ref currentSelectedClearancePart, value);
        }

        private ObservableCollection<ClearancePart> currentDataClearanceParts;
        /// <summary>
        /// Owns its parts. When the collection is replaced, the old parts are unsubscribed and
        /// disposed before the new ones are subscribed, so forwarded events come only from the live
        /// set. Setting the same instance returns early, which keeps the current parts from being
        /// disposed.
        /// </summary>
        public ObservableCollection<ClearancePart> CurrentDataClearanceParts
        {
            get => currentDataClearanceParts;
            private set
            {
                if (currentDataClearanceParts == value)
                {
                    return;
                }

                if (currentDataClearanceParts != null)
                {
                    foreach (var part in currentDataClearanceParts)
                    {
                        UnsubscribeClearancePartEvents(part);
                        part.Dispose();
                    }
                }

                currentDataClearanceParts = value;

                if (currentDataClearanceParts != null)
                {
                    foreach (var part in currentDataClearanceParts)
                    {
                        SubscribeClearancePartEvents(part);
                    }
                }

                OnPropertyChanged(nameof(CurrentDataClearanceParts));
            }
        }

        private void ResetClearanceParts()
        {
            CurrentDataClearanceParts = CreateCurrentDataClearanceParts();
            // Reselects, by name, the part that was selected before the rebuild, since that
            // instance was just disposed. The lambda still reads the old selection while
            // searching. With no match, or no earlier selection, the selection becomes null.
            CurrentSelectedClearancePart = CurrentDataClearanceParts?.FirstOrDefault(p => p.Name == CurrentSelectedClearancePart?.Name);
        }

        /// <summary>
        /// Always builds exactly three rows with indexes 0, 1 and 2 for Top, Middle and Bottom;
        /// each row loads its selected state from the rule data when it is created.
        /// </summary>
        private ObservableCollection<ILayers> GetCurrentDataLayersClearancePartsByTopMidBottom()
        {
            var currentDataLayers = new ObservableCollection<ILayers>();

            var layerTop = new TopMiddleBottomLayers(this, 0, "Top", EditingService);
            layerTop.CheckIsSelected();

            var layerMiddle = new TopMiddleBottomLayers(this, 1, "Middle", EditingService);
            layerMiddle.CheckIsSelected();

            var layerBottom = new TopMiddleBottomLayers(this, 2, "Bottom", EditingService);
            layerBottom.CheckIsSelected();

            currentDataLayers.Add(layerTop);
            currentDataLayers.Add(layerMiddle);
            currentDataLayers.Add(layerBottom);

            return currentDataLayers;
        }

        /// <summary>
        /// Builds one row per non-predefined layer scope of the document, each with its selected
        /// state loaded. Without an editing service, the null-conditional chain yields null and an
        /// empty collection is returned.
        /// </summary>
        private ObservableCollection<ILayers> GetCurrentDataLayersClearanceParts()
        {
            var currentDataLayers = new ObservableCollection<ILayers>();
            var layersFromCurrentData = EditingService?.Document.AvailableScopes[ScopeType.Layer]
                .Where(p => !p.IsPredefined);
            if (layersFromCurrentData == null)
            {
                return currentDataLayers;
            }

            foreach (var layer in layersFromCurrentData)
            {
                var clearanceLayers = new Electrical.ClearancePart.ClearanceLayers(layer, this, EditingService);
                clearanceLayers.CheckIsSelected();
                currentDataLayers.Add(clearanceLayers);
            }

            return currentDataLayers;
        }

        /// <summary>
        /// Groups the matrix by first object type in enum order and creates one ClearancePart per
        /// group, holding that row's values keyed by second type. For example, keys (Track,Pad),
        /// (Track,Via) and (Pad,Via) give two parts: Track with Pad and Via, and Pad with Via. It
        /// returns null when there is no current rule data.
        /// </summary>
        private ObservableCollection<ClearancePart> CreateCurrentDataClearanceParts()
        {
            if (RuleData == null)
            {
                return null;
            }

            var currentDataClearanceParts = new ObservableCollection<ClearancePart>();
            var clearanceTypeFrom = RuleData.ClearanceByObjectTypeMatrix
                .Select(x => x.Key.ClearanceType1)
                .Distinct()
                .OrderBy(x => x);

            foreach (var fromKey in clearanceTypeFrom)
            {
                // The matrix is keyed by type pair, so for a fixed first type each second type
                // occurs once and ToDictionary gets no duplicate keys.
                var clearanceTypeTo = RuleData.ClearanceByObjectTypeMatrix
                    .Where(x => x.Key.ClearanceType1 == fromKey)
                    .ToDictionary(x => x.Key.ClearanceType2, x => x.Value);

                // The accessor given to each part finds the cell for a (first type, second type)
                // pair in any rule data passed to it. Single needs exactly one match, which the
                // pair-keyed matrix gives when the pair exists.
                var clearancePart = new ClearancePart(fromKey, clearanceTypeTo, this, EditingService, (bRuleData, p, key)=> ((BoardOutlineClearanceData)bRuleData).ClearanceByObjectTypeMatrix
                    .Where(x => x.Key.ClearanceType1 == p && x.Key.ClearanceType2 == key)
                    .Select(x => x.Value).Single(),RuleType.BoardOutlineClearance);
                currentDataClearanceParts.Add(clearancePart);
            }

            return currentDataClearanceParts;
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
        /// Forwards a part's pending change as a rule value change, so edits made inside a part go
        /// through the rule's changing notification.
        /// </summary>
        private void PartChanging(object sender, EventArgs args)
        {
            OnRuleValueChanging(args);
        }

        /// <summary>
        /// Any property change on a part is reported as a change of the whole rule.
        /// </summary>
        private void PartChanged(object sender, PropertyChangedEventArgs e)
        {
            OnRuleChanged();
        }

        /// <summary>
        /// Registers the properties used to compare rules. One covers layer scopes; each from/to
        /// pair gets another, named like TracktoPad and titled from the enums' display values. Each
        /// lambda keeps its own pair because foreach declares a new loop variable per iteration.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Layers", "Layers",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);

            foreach (var from in availableClearanceFrom)
            {
                var fromDisplayText = EnumHelper<ObjectClearanceType>.GetDisplayValue(from);
                foreach (var to in availableClearanceTo)
                {
                    var toDisplayText = EnumHelper<ObjectClearanceType>.GetDisplayValue(to);

                    RegisterCompatibleProperty($"{from}to{to}", $"{fromDisplayText} to {toDisplayText}",
                        x => GetDataValue(x, d => GetDisplayValueFromMap(d, from, to)),
                        (d1, d2) => CompareBoardOutlineClearanceRule(d1, d2, from, to), false);
                }
            }
        }

        private object GetDisplayValueFromMap(BoardOutlineClearanceData data, ObjectClearanceType from, ObjectClearanceType to)
        {
            // Reads the Minimum of the single matrix cell for the pair.
            return data.ClearanceByObjectTypeMatrix[new ClearanceKey(from, to)].Minimum;
        }

        /// <summary>
        /// Two rule data match on a pair only when both pass IsPassedDataCorrect, both contain the
        /// pair, and their minimums are equal. A pair missing from either side counts as a
        /// difference.
        /// </summary>
        private bool CompareBoardOutlineClearanceRule(IRuleData ruleData1, IRuleData ruleData2, ObjectClearanceType from, ObjectClearanceType to)
        {
            if (!IsPassedDataCorrect(ruleData1, ruleData2, out var data1, out var data2))
            {
                return false;
            }

            var fromToKey = new ClearanceKey(from, to);

            if (!data1.ClearanceByObjectTypeMatrix.ContainsKey(fromToKey) ||
                !data2.ClearanceByObjectTypeMatrix.ContainsKey(fromToKey))
            {
                return false;
            }

            return data1.ClearanceByObjectTypeMatrix[fromToKey].Minimum == data2.ClearanceByObjectTypeMatrix[fromToKey].Minimum;
        }

        /// <summary>
        /// Notifies both the overall and the current-rule From/To limits, then rebuilds the display
        /// value, which caches those limits.
        /// </summary>
        public void UpdateParent()
        {
            RaisePropertyChanged(nameof(CurrentDataMinimumFrom));
            RaisePropertyChanged(nameof(MinimumFrom));
            RaisePropertyChanged(nameof(MinimumTo));
            RaisePropertyChanged(nameof(CurrentDataMinimumTo));
            ResetMinimumDisplayValue();
        }

        /// <summary>
        /// Adds the Object1 scope group and registers MinimumDisplayValue as a display property
        /// that is read through its lazy getter.
        /// </summary>
        public BoardOutlineClearance()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Object1);
            RegisterDisplayProperty(nameof(MinimumDisplayValue), () => MinimumDisplayValue);
        }

        [ExportProperty("Minimum", "Minimum", null, 0, true)]
        [OverviewProperty("Minimum", 0)]
        public LengthValue Minimum
        {
            // Reads Minimum across the selected rule data through the base helper. A write uses
            // SetPropertyValues in one transaction and rebuilds the display value only on commit.
            get => GetPropertyValue(data => data.Minimum, "Minimum");
            set => EditingService.DoInTransaction(() =>
            {
                this.SetPropertyValues(data => data.Minimum, value, "Minimum", true);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
            });
        }

        /// <summary>
        /// True when any selected rule data flags its minimum as changed; a null result from the
        /// helper counts as unchanged.
        /// </summary>
        public bool IsMinimumChanged => ((GetPropertyValues(data => data.IsMinimumChanged))?.Any(x => x)) ?? false;

        public string MinimumTitle => "Minimum";

        private DisplayValue minimumDisplayValue;
        /// <summary>
        /// Created on first read from the MinimumFrom and MinimumTo in effect at that moment and
        /// then cached, so it keeps those limits until ResetMinimumDisplayValue clears it.
        /// </summary>
        public DisplayValue MinimumDisplayValue => minimumDisplayValue ??
            (minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue)));

        /// <summary>
        /// Drops the cached display value so the next read rebuilds it from current limits, then
        /// notifies bindings and the base class.
        /// </summary>
        protected void ResetMinimumDisplayValue()
        {
            minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));

            OnDisplayValueReset();
        }

        /// <summary>
        /// After the base notifications, refreshes Minimum, the display value, the current-rule
        /// minimum and finally the From/To limits.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();

            OnPropertyChanged(nameof(CurrentDataMinimum));

            NotifyPropertiesChangedImpl();
        }

        public override void ResetDisplayValues()
        {
            // Wraps the reset in a display-value batch; the finally block ends the batch even if
            // the reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinimumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Change state depends only on the minimum flag; matrix cells and layer selections do not
        /// affect it.
        /// </summary>
        public override bool IsChanged => IsMinimumChanged;
        /// <summary>
        /// Runs when a different rule becomes current. It refreshes the scope parts, then restores
        /// the layer filter and rebuilds the clearance parts for the new rule.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
            OnCurrentRuleChangedImpl();
        }

        /// <summary>
        /// With no stored filter name, the filter is chosen from the selections, as on first load.
        /// With a stored name, selected Top/Middle/Bottom rows win over selected specific layers,
        /// the reverse of FirstLoadSelectedLayerFilter; with neither, the stored filter is
        /// reapplied through SelectLayerFilter. Clearance parts are rebuilt last in every case.
        /// </summary>
        private void OnCurrentRuleChangedImpl()
        {
            if (RuleData?.CurrentLayerFilterName == null)
            {
                FirstLoadSelectedLayerFilter();
            }
            else if (GetCurrentDataLayersClearancePartsByTopMidBottom().Any(p => p.IsSelected))
            {
                SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                    p.Name == "Top/Middle/Bottom");
            }
            else if (GetCurrentDataLayersClearanceParts().Any(p => p.IsSelected))
            {
                SelectedLayerFilter = clearanceLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                    p.Name == "Layer Specific");
            }
            else
            {
                SelectLayerFilter();
            }

            ResetClearanceParts();
        }

        public LengthValue CurrentDataMinimum
        {
            // Works like Minimum but reads and writes through the single-data helpers under the
            // CurrentDataMinimum name, with the display value again rebuilt on commit.
            get => GetPropertyValue(data => data.Minimum, nameof(CurrentDataMinimum));
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Minimum, value, nameof(CurrentDataMinimum));
                EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
            });
        }

        /// <summary>
        /// Only the overall limits are notified here; the current-rule limits are refreshed by
        /// UpdateParent.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            OnPropertyChanged(nameof(MinimumFrom));
            OnPropertyChanged(nameof(MinimumTo));
        }

        public override string Name => "BoardOutlineClearance";
        public override string Title => "Board Outline Clearance";
        public override RuleClassType RuleClassType => RuleClassType.Clearance;

        public bool IsAdvancedMode => false;

        public void SetGroupedValues(LengthValue value, ObjectClearanceType sourceType, ObjectClearanceType destType)
        {
        }
    }
}
