/*
 * Presents a differential pairs routing rule to a grid editor: rule-wide width, gap and
 * uncoupled-length values, plus per-stack, per-layer values held in DiffPairsRoutingByLayer parts.
 * A layer filter decides how grid rows map onto those parts: one placeholder row for all layers,
 * three rows for top, middle and bottom, one row per layer, or an impedance profile.
 * GetCurrentDataDiffPairsRoutingParts rebuilds the parts dictionary and the rows, and
 * CheckAllLayersFilter then derives the uniformity flags and lookup maps that the filters and grid
 * callbacks read. Edits run inside EditingService transactions with notifications queued on
 * commit, and every part change resets display values and revalidates.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
	using Melnotro.ConstraintsManager.Helpers;
	using Abstractions;
	using Abstractions.DataModel;
	using Melnotro.ConstraintsManager.Editing.RuleEditing;
	using Melnotro.ConstraintsManager.Implementation.Attributes;
	using Infrastructure;
	using Melnotro.ConstraintsManager.Infrastructure.Attributes;
	using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
	using Melnotro.ConstraintsManager.UI.Models.ComponentSources;
	using Melnotro.ConstraintsManager.UI.Models.Presenters;
	using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
	using Melnotro.ConstraintsManager.UI.Models.Rules.Routing;
	using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;
	using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;
	using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
	using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
	using Melnotro.ConstraintsManager.Validation.Interfaces;
	using Melnotro.Controls.Wpf;
	using Melnotro.Data.Dimensional;
	using DevExpress.Data.Extensions;
	using DevExpress.Xpf.Grid;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Input;
	using System.Collections.ObjectModel;
	using Melnotro.ConstraintsManager.Implementation.Rules;

	/// <summary>
	/// Represents a differential pairs routing rule with configuration for trace width, gaps, and layer-specific parts.
	/// </summary>
	[ExportRule("DiffPairsRouting", "Differential Pairs Routing", RuleClassType.Routing, ScopeGroupType.Pair)]
	public class DiffPairsRouting : BaseRule<Implementation.Rules.DiffPairsRoutingData>
	{
		/// <summary>
		/// Builds the grid's column bands in Columns. The BandId of each routing column is used as
		/// a key into dataDiffPairsRoutingParts, allLayerItem and topMidBottomLayersItems, which
		/// are all keyed by a stack's Id.ToString(), so band ids must follow the same form.
		/// </summary>
		private readonly DiffPairsRoutingColumnManager diffPairsRoutingColumnManager = new DiffPairsRoutingColumnManager();
		/// <summary>
		/// Rows shown in the grid. GetCurrentDataDiffPairsRoutingParts fills it with one row per
		/// distinct layer, and the All Layers and Top/Middle/Bottom filters clear it and put their
		/// placeholder rows in its place.
		/// </summary>
		private ObservableCollection<ILayers> сurrentDataDiffPairsRoutingParts;
		/// <summary>
		/// The three Top, Middle and Bottom rows from CreateTopMidBottomRow. They are kept after
		/// the grid switches mode so that switching to another filter can still clear their
		/// selection.
		/// </summary>
		private ObservableCollection<ILayers> topMiddleBottomLayers = new ObservableCollection<ILayers>();
		/// <summary>
		/// Lazy cache filled from RuleData.Impedances on first read. It stays null, and is retried
		/// on the next read, while no data is available.
		/// </summary>
		private ObservableCollection<ImpedanceProfile> availableImpedanceProfiles;
		/// <summary>
		/// Lazy cache of the rule's layer stacks, filled on first read that finds data. Every stack
		/// yields one entry in dataDiffPairsRoutingParts.
		/// </summary>
		private ObservableCollection<LayerStackData> availableLayerStacks;
		/// <summary>
		/// True while at least one selected cell is a LengthValueForDiffPairsRouting.
		/// FillSelectedCellLength sets it.
		/// </summary>
		private bool isEnabledCurrentDataSelected;
		/// <summary>
		/// Set by CheckAllLayersFilter: every min, preferred and max width and gap is equal across
		/// all layers of the current data, and no layer row is selected.
		/// </summary>
		private bool isSameAllLayersItemsValue;
		/// <summary>
		/// Set by CheckAllLayersFilter, and only while the all-layers flag is false and middle
		/// layers agree. The two uniformity flags are therefore never both true after a rebuild.
		/// </summary>
		private bool isSameTopMidBottomLayersItemsValue;
		/// <summary>
		/// Result of GetCheckMidTopBottomLayersAreEquals at the last rebuild.
		/// </summary>
		private bool isMidValuesEquals;
		/// <summary>
		/// Owns the list of layer filters. Filters are found by Name everywhere in this class, so
		/// the literals "All Layers", "Top/Middle/Bottom" and "Layer Specific" must match the names
		/// in that list.
		/// </summary>
		private readonly LayerFilterManager layerFilterManager = new LayerFilterManager();

		/// <summary>
		/// Parts per layer stack, keyed by the stack's Id.ToString(). Every grid write lands here.
		/// The dictionary is replaced on each rebuild, and handlers are moved from the old parts to
		/// the new ones at that time.
		/// </summary>
		private Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>> dataDiffPairsRoutingParts = new Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>>();

		/// <summary>
		/// Name of the rule last loaded through LoadCurrentDataByRuleData. OnCurrentRuleChangedImpl
		/// compares it to tell a newly current rule from a refresh of the same one.
		/// </summary>
		private string currentRuleDataName;
		/// <summary>
		/// The selected grid cells that are LengthValueForDiffPairsRouting values. It is null until
		/// SelectedCells is first assigned.
		/// </summary>
		List<LengthValueForDiffPairsRouting> selectedCellLengthValue;
		IEnumerable<object> selectedCells;
		private ICollectionView layerFilterItems;
		/// <summary>
		/// First part of each stack, keyed like dataDiffPairsRoutingParts. The single All Layers
		/// row reads its values here, and FillAllLayersItemsValue copies from it. A stack with no
		/// parts maps to null.
		/// </summary>
		private Dictionary<string, DiffPairsRoutingByLayer> allLayerItem;
		/// <summary>
		/// For each stack, its first top, first middle and first bottom part, in that order, with
		/// absent types left out. The Top/Middle/Bottom rows read through this map.
		/// </summary>
		private Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>> topMidBottomLayersItems;
		
		private ICommand unboundDataCommand;
		private object refreshUpdatedSelectedCell;
		/// <summary>
		/// Conclusions of the differential pairs pattern check for the current rule, refreshed by
		/// ValidateAllValue.
		/// </summary>
		private IEnumerable<IValidationConclusion> validationValueResults;

		/// <summary>
		/// The five display values are built lazily by their getters and set back to null by the
		/// matching Reset method, so the next read recomputes the range.
		/// </summary>
		private DisplayValue minimumWidthDisplayValue;
		private DisplayValue maximumWidthDisplayValue;
		private DisplayValue minimumGapDisplayValue;
		private DisplayValue maximumGapDisplayValue;
		private DisplayValue maximumUncoupledLengthDisplayValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="DiffPairsRouting"/> class.
		/// Sets up supported scope groups and display properties.
		/// </summary>
		public DiffPairsRouting()
		{
			SupportedScopeGroups.Add(ScopeGroupType.Pair);

			// The lambdas defer the read, so each call sees the current cached value or builds a
			// new one, not the value that existed at construction.
			RegisterDisplayProperty(nameof(MinimumWidthDisplayValue), () => MinimumWidthDisplayValue);
			RegisterDisplayProperty(nameof(MaximumWidthDisplayValue), () => MaximumWidthDisplayValue);
			RegisterDisplayProperty(nameof(MinimumGapDisplayValue), () => MinimumGapDisplayValue);
			RegisterDisplayProperty(nameof(MaximumGapDisplayValue), () => MaximumGapDisplayValue);
			RegisterDisplayProperty(nameof(MaximumUncoupledLengthDisplayValue), () => MaximumUncoupledLengthDisplayValue);
		}

		/// <summary>
		/// Gets a value indicating whether this rule supports scope parts layer in constraint profile.
		/// </summary>
		public override bool IsSupportScopePartsLayersInConstraintProfile => true;

		/// <summary>
		/// Gets the lower bound of the minimum width range across all layers.
		/// </summary>
		public LengthValue? MinimumWidthFrom => GetLimits(from: true, x => x.MinimumWidth, MinimumWidth);

		/// <summary>
		/// Gets the upper bound of the minimum width range across all layers.
		/// </summary>
		public LengthValue? MinimumWidthTo => GetLimits(from: false, x => x.MinimumWidth, MinimumWidth);

		/// <summary>
		/// Gets the lower bound of the preferred width range across all layers.
		/// </summary>
		public LengthValue? PreferredWidthFrom => GetLimits(from: true, x => x.PreferredWidth, RuleData?.PreferredWidth ?? default(LengthValue));

		/// <summary>
		/// Gets the upper bound of the preferred width range across all layers.
		/// </summary>
		public LengthValue? PreferredWidthTo => GetLimits(from: false, x => x.PreferredWidth, RuleData?.PreferredWidth ?? default(LengthValue));

		/// <summary>
		/// Gets the lower bound of the maximum width range across all layers.
		/// </summary>
		public LengthValue? MaximumWidthFrom => GetLimits(from: true, x => x.MaximumWidth, MaximumWidth);

		/// <summary>
		/// Gets the upper bound of the maximum width range across all layers.
		/// </summary>
		public LengthValue? MaximumWidthTo => GetLimits(from: false, x => x.MaximumWidth, MaximumWidth);

		/// <summary>
		/// Gets the lower bound of the minimum gap range across all layers.
		/// </summary>
		public LengthValue? MinimumGapFrom => GetLimits(from: true, x => x.MinimumGap, MinimumGap);

		/// <summary>
		/// Gets the upper bound of the minimum gap range across all layers.
		/// </summary>
		public LengthValue? MinimumGapTo => GetLimits(from: false, x => x.MinimumGap, MinimumGap);

		/// <summary>
		/// Gets the lower bound of the preferred gap range across all layers.
		/// </summary>
		public LengthValue? PreferredGapFrom => GetLimits(from: true, x => x.PreferredGap, RuleData?.PreferredGap ?? default(LengthValue));

		/// <summary>
		/// Gets the upper bound of the preferred gap range across all layers.
		/// </summary>
		public LengthValue? PreferredGapTo => GetLimits(from: false, x => x.PreferredGap, RuleData?.PreferredGap ?? default(LengthValue));

		/// <summary>
		/// Gets the lower bound of the maximum gap range across all layers.
		/// </summary>
		public LengthValue? MaximumGapFrom => GetLimits(from: true, x => x.MaximumGap, MaximumGap);

		/// <summary>
		/// Gets the upper bound of the maximum gap range across all layers.
		/// </summary>
		public LengthValue? MaximumGapTo => GetLimits(from: false, x => x.MaximumGap, MaximumGap);

		public override bool HasAdditionalContent => true;

		/// <summary>
		/// Takes the min (from true) or max (from false) of one field over every layer entry of
		/// every selected rule whose layer map is non-empty. Rules with null or empty maps are
		/// skipped. If none has entries, the fallback is returned. Example: one rule with minimum
		/// widths 4 and 5, another with 6, give From 4 and To 6.
		/// </summary>
		private LengthValue? GetLimits(bool from, Func<DiffPairsRoutingByLayerData, LengthValue> func, LengthValue? fallbackValue)
		{
			if (RulesData?.Count > 0)
			{
				// This check keeps Min and Max from running over an empty sequence and lets the
				// fallback cover rules that have no layer data.
				if (RulesData.Any(x => x.DiffPairsRoutingByLayerMap != null && x.DiffPairsRoutingByLayerMap.Count > 0))
				{
					var allValues = RulesData
						.Where(x => x.DiffPairsRoutingByLayerMap != null && x.DiffPairsRoutingByLayerMap.Count > 0)
						.SelectMany(x => x.DiffPairsRoutingByLayerMap);
					return from ? allValues.Min(x => func(x)) : allValues.Max(x => func(x));
				}
			}

			return fallbackValue;
		}

		/// <summary>
		/// Gets the lower bound of the minimum width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMinimumWidthFrom => GetCurrentDataLimits(RuleData, from: true, x => x.MinimumWidth, MinimumWidth);

		/// <summary>
		/// Gets the upper bound of the minimum width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMinimumWidthTo => GetCurrentDataLimits(RuleData, from: false, x => x.MinimumWidth, MinimumWidth);

		/// <summary>
		/// Gets the lower bound of the preferred width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataPreferredWidthFrom => GetCurrentDataLimits(RuleData, from: true, x => x.PreferredWidth, RuleData?.PreferredWidth ?? default(LengthValue));

		/// <summary>
		/// Gets the upper bound of the preferred width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataPreferredWidthTo => GetCurrentDataLimits(RuleData, from: false, x => x.PreferredWidth, RuleData?.PreferredWidth ?? default(LengthValue));

		/// <summary>
		/// Gets the lower bound of the maximum width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMaximumWidthFrom => GetCurrentDataLimits(RuleData, from: true, x => x.MaximumWidth, MaximumWidth);

		/// <summary>
		/// Gets the upper bound of the maximum width range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMaximumWidthTo => GetCurrentDataLimits(RuleData, from: false, x => x.MaximumWidth, MaximumWidth);

		/// <summary>
		/// Gets the lower bound of the preferred gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataPreferredGapFrom => GetCurrentDataLimits(RuleData, from: true, x => x.PreferredGap, RuleData?.PreferredGap ?? default(LengthValue));

		/// <summary>
		/// Gets the upper bound of the preferred gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataPreferredGapTo => GetCurrentDataLimits(RuleData, from: false, x => x.PreferredGap, RuleData?.PreferredGap ?? default(LengthValue));

		/// <summary>
		/// Gets the lower bound of the minimum gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMinimumGapFrom => GetCurrentDataLimits(RuleData, from: true, x => x.MinimumGap, MinimumGap);

		/// <summary>
		/// Gets the upper bound of the minimum gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMinimumGapTo => GetCurrentDataLimits(RuleData, from: false, x => x.MinimumGap, MinimumGap);

		/// <summary>
		/// Gets the lower bound of the maximum gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMaximumGapFrom => GetCurrentDataLimits(RuleData, from: true, x => x.MaximumGap, MaximumGap);

		/// <summary>
		/// Gets the upper bound of the maximum gap range in the current data context.
		/// </summary>
		public LengthValue? CurrentDataMaximumGapTo => GetCurrentDataLimits(RuleData, from: false, x => x.MaximumGap, MaximumGap);

		/// <summary>
		/// Same min or max as GetLimits, but over one data object only. Initialize also calls it
		/// with other rules' data to format their ranges. Null data, a null map or an empty map
		/// returns the fallback.
		/// </summary>
		private LengthValue? GetCurrentDataLimits(Implementation.Rules.DiffPairsRoutingData data, bool from, Func<DiffPairsRoutingByLayerData, LengthValue> func, LengthValue? fallbackValue)
		{
			if (data?.DiffPairsRoutingByLayerMap != null && data.DiffPairsRoutingByLayerMap.Count > 0)
			{
				var map = data.DiffPairsRoutingByLayerMap;
				return from ? map.Min(x => func(x)) : map.Max(x => func(x));
			}

			return fallbackValue;
		}

		/// <summary>
		/// Gets the lower bound of the currently selected cell length value.
		/// </summary>
		public LengthValue? CurrentDataSelectedFrom => GetCurrentSelectedLimits(from: true, func: data => (data as LengthValueForDiffPairsRouting)?.LengthValue, CurrentDataSelected);

		/// <summary>
		/// Gets the upper bound of the currently selected cell length value.
		/// </summary>
		public LengthValue? CurrentDataSelectedTo => GetCurrentSelectedLimits(from: false, func: data => (data as LengthValueForDiffPairsRouting)?.LengthValue, CurrentDataSelected);

		/// <summary>
		/// Gets or sets the updated selected cell after refresh.
		/// </summary>
		public object RefreshUpdatedSelectedCell
		{
			get => refreshUpdatedSelectedCell;
			set
			{
				// Raises the notification on every assignment, even when the value is unchanged.
				// Commit callbacks set it to true again and again, so each commit still produces
				// an event.
				refreshUpdatedSelectedCell = value;
				OnPropertyChanged(nameof(RefreshUpdatedSelectedCell));
			}
		}

		/// <summary>
		/// Gets or sets the length value of the currently selected cell.
		/// </summary>
		public LengthValue CurrentDataSelected
		{
			get
			{
				// Shows the first selected cell's value. With nothing selected, a default
				// LengthValue is returned.
				return selectedCellLengthValue?.FirstOrDefault()?.LengthValue ?? new LengthValue();
			}

			set
			{
				// Until SelectedCells has been assigned once, the list is null and any assignment
				// is ignored.
				if (selectedCellLengthValue != null)
				{
					// Marks a rule change in progress around the transaction below. IsRuleChanging
					// is cleared again after the branches finish.
					IsRuleChanging = true;
					IsStartRuleChanging = true;
					// In All Layers mode a selected cell stands for every layer of its stack. Each
					// selected cell therefore writes the value into its column for all parts of
					// its stack.
					if (SelectedLayerFilter?.Name == "All Layers")
					{
						EditingService.DoInTransaction(() =>
						{
							foreach (var selectedItem in selectedCellLengthValue)
							{
								// A new LengthValue is built for each item, so parts do not share
								// one instance.
								LengthValue newValue = new LengthValue(value.Value, value.Unit);

								switch (selectedItem.DiffPairsRoutingColumnNames)
								{
									case DiffPairsRoutingColumnNames.MinimumWidth:
										// StackId must be a key of dataDiffPairsRoutingParts; an
										// unknown id makes the indexer throw KeyNotFoundException.
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.MinimumWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MinimumGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.MinimumGap.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.PreferredWidth:
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.PreferredWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.PreferredGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.PreferredGap.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MaximumWidth:
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.MaximumWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MaximumGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].ForEach(p => p.MaximumGap.LengthValue = newValue);
										break;
								}
							}

							// Queued until commit, so the view refreshes only after every part in
							// the transaction has been written.
							EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
						});
					}
					else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
					{
						// In Top/Middle/Bottom mode a cell stands for all layers of its type in
						// its stack. Example: a cell on the Middle row in a stack with four middle
						// layers writes to all four.
						EditingService.DoInTransaction(() =>
						{
							foreach (var selectedItem in selectedCellLengthValue)
							{
								LengthValue newValue = new LengthValue(value.Value, value.Unit);
								switch (selectedItem.DiffPairsRoutingColumnNames)
								{
									case DiffPairsRoutingColumnNames.MinimumWidth:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.MinimumWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MinimumGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.MinimumGap.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.PreferredWidth:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.PreferredWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.PreferredGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.PreferredGap.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MaximumWidth:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.MaximumWidth.LengthValue = newValue);
										break;
									case DiffPairsRoutingColumnNames.MaximumGap:
										dataDiffPairsRoutingParts[selectedItem.StackId].Where(p => p.LayerType == selectedItem.LayerType).ForEach(p => p.MaximumGap.LengthValue = newValue);
										break;
								}
							}
							EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
						});
					}
					else
					{
						// In per-layer and impedance modes the selected cell objects are written
						// directly. An extra notification of CurrentDataSelected follows on
						// commit, so the editor shows the new value.
						EditingService.DoInTransaction(() =>
						{
							foreach (LengthValueForDiffPairsRouting diffPairsRouting in selectedCellLengthValue)
							{
								diffPairsRouting.LengthValue = new LengthValue(value.Value, value.Unit);
							}

							EditingService.ExecuteOnCommit(this, c => c.OnPropertyChanged(nameof(CurrentDataSelected)));
							EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
						});
					}

					// Only IsRuleChanging and IsRuleChangingCancel are reset here;
					// IsStartRuleChanging keeps the value set above.
					IsRuleChanging = false;
					IsRuleChangingCancel = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether CurrentDataSelected is enabled.
		/// </summary>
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
		/// Gets a value indicating whether layer selection is not allowed.
		/// </summary>
		public bool IsCanNotSelectLayer
		{
			get
			{
				// Advanced rules are always locked. Otherwise, a default rule outside
				// Top/Middle/Bottom mode is also locked. Every other case is locked only in All
				// Layers mode. Example: a non-default, non-advanced rule in Layer Specific mode
				// returns false.
				if (!IsAdvancedRule)
				{
					if (!IsDefault || SelectedLayerFilter?.Name == "Top/Middle/Bottom")
					{
						return SelectedLayerFilter?.Name == "All Layers";
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether layer colors can be shown.
		/// </summary>
		public bool IsCanShowLayerColor
		{
			// False only in Top/Middle/Bottom mode, whose three rows are built by
			// CreateTopMidBottomRow rather than taken from layers.
			get => SelectedLayerFilter?.Name != "Top/Middle/Bottom";
		}

		/// <summary>
		/// Gets a value indicating whether any layer rows are selected.
		/// </summary>
		public bool IsAnyRowsSelected => CurrentDataDiffPairsRoutingParts?.Any(p => p.IsSelected) ?? false;

		/// <summary>
		/// Min or max of the selected cells' LengthValue, using the cast in func. With no selection
		/// it returns null, not the fallback. Example: cells holding 4 and 6 give From 4 and To 6,
		/// while CurrentDataSelected shows 4, the first cell.
		/// </summary>
		private LengthValue? GetCurrentSelectedLimits(bool from, Func<object, LengthValue?> func, LengthValue fallbackValue)
		{
			if (selectedCellLengthValue?.Any() == true)
			{
				var allValues = selectedCellLengthValue;
				if (allValues.Any())
				{
					return from ? allValues.Min(p => func(p)) : allValues.Max(p => func(p));
				}
			}

			return default;
		}

		/// <summary>
		/// Gets the command for handling unbound data in the grid.
		/// </summary>
		public ICommand UnboundDataCommand
		{
			// Created on first use and reused. Grid unbound-column requests for both reading and
			// writing go to UnboundData.
			get => unboundDataCommand ?? (unboundDataCommand = new RelayCommand<GridColumnDataEventArgs>(UnboundData));
		}

		/// <summary>
		/// Gets or sets the selected cells in the grid.
		/// </summary>
		public IEnumerable<object> SelectedCells
		{
			get => selectedCells;
			set
			{
				// The field must be stored and filtered before the notifications are raised,
				// because the getters they trigger read selectedCellLengthValue.
				selectedCells = value;
				FillSelectedCellLength(selectedCells);
				OnPropertyChanged(nameof(CurrentDataSelected));
				OnPropertyChanged(nameof(CurrentDataSelectedFrom));
				OnPropertyChanged(nameof(CurrentDataSelectedTo));
			}
		}

		/// <summary>
		/// Gets the column band view models for the grid, organized by layer stacks.
		/// </summary>
		public IEnumerable<ColumnBandViewModel> Columns
		{
			get
			{
				// Rebuilt on every read. SelectLayerFilter raises Columns after each filter
				// change, so the bands follow the lock state, layer colours and impedance mode.
				return diffPairsRoutingColumnManager.GetBandsWithColumns(AvailableLayerStacks, IsCanNotSelectLayer, IsCanShowLayerColor, CurrentDataUseImpedanceProfile);
			}
		}

		/// <summary>
		/// Gets the available impedance profiles for selection.
		/// </summary>
		public ObservableCollection<ImpedanceProfile> AvailableImpedanceProfiles
		{
			get
			{
				// Wraps each impedance of the current data in a new ImpedanceProfile once. Later
				// changes to RuleData.Impedances are not picked up while the cache is set.
				if (availableImpedanceProfiles == null)
				{
					if (RuleData?.Impedances != null)
					{
						availableImpedanceProfiles = new ObservableCollection<ImpedanceProfile>(RuleData.Impedances.Select(x => new ImpedanceProfile(x)));
					}
				}

				return availableImpedanceProfiles;
			}
		}

		/// <summary>
		/// Gets or sets the currently selected impedance profile.
		/// </summary>
		public ImpedanceProfile CurrentDataImpedanceProfile
		{
			get
			{
				if (RuleData?.Impedance == null)
				{
					return default;
				}
				// The profile is matched by Id, because the cached wrappers are separate objects
				// from RuleData.Impedance.
				return AvailableImpedanceProfiles.FirstOrDefault(x => x.Id == RuleData.Impedance.Id);
			}
			set
			{
				// Skips the write when the profile is already current. A caller that needs to
				// re-apply the same profile must go through the editor, as
				// SelectImpedanceLayerFilter does.
				if (CurrentDataImpedanceProfile != value)
				{
					SetPropertyValue(x => x.Impedance, value?.Data);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether impedance profile should be used.
		/// </summary>
		public bool CurrentDataUseImpedanceProfile
		{
			get => GetPropertyValue(x => x.UseImpedanceProfile);

			set 
			{
				if (CurrentDataUseImpedanceProfile != value)
				{
					SetPropertyValue(x => x.UseImpedanceProfile, value);
				}
			}
		}

		/// <summary>
		/// Gets the available layer stacks.
		/// </summary>
		public ObservableCollection<LayerStackData> AvailableLayerStacks
		{
			get
			{
				if (availableLayerStacks == null)
				{
					// Reads the stacks of the current data only, not of every selected rule.
					var data = GetPropertyValue(d => d.LayerStacks);
					if (data != null)
					{
						availableLayerStacks = new ObservableCollection<LayerStackData>(data);
					}
				}
				return availableLayerStacks; 
			}
		}

		/// <summary>
		/// Gets the layer filter items collection view.
		/// </summary>
		public ICollectionView LayerFilterItems
		{
			get
			{
				// Builds the filter list and the rows only once, on the first read that finds
				// RuleData. It then picks the starting filter: the impedance profile if one is in
				// use, otherwise a filter already stored on the data, otherwise the first of All
				// Layers, Top/Middle/Bottom and Layer Specific that the uniformity flags allow.
				if (layerFilterItems == null && RuleData != null)
				{
					layerFilterItems = layerFilterManager.GetLayerFilterItemsWithImpedance(AvailableImpedanceProfiles, ViewType, IsAdvancedRule);
					// Building the rows also runs CheckAllLayersFilter, so the uniformity flags
					// used below are current only once this has run.
					if (сurrentDataDiffPairsRoutingParts == null)
					{
						сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();
					}
					if (RuleData != null)
					{
						if (RuleData.UseImpedanceProfile && RuleData.Impedance != null)
						{
							var filterName = RuleData.Impedance.Name;
							// The name is stored before the setter runs.
							// SelectImpedanceLayerFilter then sees the name already in place,
							// skips its transaction and only rebuilds the rows.
							RuleData.CurrentLayerFilterName = filterName;
							SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == filterName);
							OnPropertyChanged(nameof(SelectedLayerFilter));
						}

						// A filter name already stored on the data wins over the uniformity flags.
						if (SelectedLayerFilter != null)
						{
							SelectLayerFilter(SelectedLayerFilter);
						}
						else if (isSameAllLayersItemsValue)
						{
							SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "All Layers");
						}
						else if (isSameTopMidBottomLayersItemsValue)
						{
							SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Top/Middle/Bottom");
						}
						else
						{
							SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
						}
					}
				}

				return layerFilterItems;
			}
		}

		/// <summary>
		/// Gets or sets the selected layer filter.
		/// </summary>
		public IComponentSource SelectedLayerFilter
		{
			// No backing field: the filter is looked up from the name stored on RuleData, so it
			// follows undo and changes of the current rule. It is null when the name matches no
			// filter.
			get => layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);

			set
			{
				// A null assignment is ignored, which keeps the stored filter name when a lookup
				// fails.
				if (value == null)
				{
					return;
				}
				SelectLayerFilter(value);
			}
		}

		/// <summary>
		/// Gets the collection of current diff pairs routing layer parts.
		/// </summary>
		public ObservableCollection<ILayers> CurrentDataDiffPairsRoutingParts => сurrentDataDiffPairsRoutingParts;

		/// <summary>
		/// Rebuilds the per-stack parts and the per-layer rows from the current data, then
		/// recomputes the uniformity flags. Callers assign the result to the rows field and raise
		/// the notification themselves.
		/// </summary>
		private ObservableCollection<ILayers> GetCurrentDataDiffPairsRoutingParts()
		{
			// Handlers come off the old parts before the dictionary is replaced, so parts that are
			// no longer shown stop raising rule changes. The validation handler is removed here
			// and added back below, keeping one subscription.
			UnsubscribeFromDiffPairsRoutingByLayers(dataDiffPairsRoutingParts);
			// Clears the selection, because selected cells would otherwise point into the parts
			// being replaced.
			SelectedCells = new List<object>();

			ObservableCollection<ILayers> resultLayers = new ObservableCollection<ILayers>();
			dataDiffPairsRoutingParts = new Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>>();

			if (AvailableLayerStacks != null)
			{
				foreach (var item in AvailableLayerStacks)
				{
					// With no RuleData, every stack gets an empty list of parts.
					var layerDataItems = RuleData?.GetDiffPairsRoutingByLayerMapByLayerStack(item).Select(x => x.Value)
						?? Enumerable.Empty<DiffPairsRoutingByLayerData>();
					// Two models are built over the same layer data: rows for the grid, and parts
					// that hold the editable values.
					var layersModel = new ObservableCollection<ILayers>(layerDataItems
						.Select(x => new DiffPairsRoutingLayers(x, this, EditingService)));
					var layerParts = new ObservableCollection<DiffPairsRoutingByLayer>(layerDataItems
						.Select(x => new DiffPairsRoutingByLayer(x, item.Id.ToString(), item.Name, EditingService)));
					// Dictionary.Add throws ArgumentException if two stacks share an Id.
					dataDiffPairsRoutingParts.Add(item.Id.ToString(), layerParts);

					foreach (var layerItem in layersModel)
					{
						// A layer present in several stacks gets one row, taken from the first
						// stack that has it. Example: stacks A and B that both hold layer 3 yield
						// a single row for layer 3, from A.
						if (resultLayers.All(p => p.LayerId != layerItem.LayerId))
						{
							layerItem.CheckIsSelected();
							resultLayers.Add(layerItem);
						}
					}
				}
			}

			// Taken before reordering; selection does not depend on order.
			var isAnySelected = resultLayers.Any(p => p.IsSelected);
			resultLayers = new ObservableCollection<ILayers>(resultLayers.OrderBy(x => x.Order));

			// Subscription comes before CheckAllLayersFilter, so the lookup maps it builds point
			// at parts that already report changes.
			SubscribeOnDiffPairsRoutingByLayers(dataDiffPairsRoutingParts);
			CheckAllLayersFilter(isAnySelected);

			return resultLayers;
		}

		/// <summary>
		/// Sets the uniformity flags from the current data's from/to ranges and the mid-layer
		/// check, then rebuilds allLayerItem and topMidBottomLayersItems from the parts dictionary.
		/// Both maps get one entry per stack key.
		/// </summary>
		private void CheckAllLayersFilter(bool isAnySelected)
		{
			var areMinimumWidthFromAndToEqual = CurrentDataMinimumWidthFrom.Equals(CurrentDataMinimumWidthTo);
			var areMinimumGapFromAndToEqual = CurrentDataMinimumGapFrom.Equals(CurrentDataMinimumGapTo);
			var arePreferredWidthFromAndToEqual = CurrentDataPreferredWidthFrom.Equals(CurrentDataPreferredWidthTo);
			var arePreferredGapFromAndToEqual = CurrentDataPreferredGapFrom.Equals(CurrentDataPreferredGapTo);
			var areMaximumWidthFromAndToEqual = CurrentDataMaximumWidthFrom.Equals(CurrentDataMaximumWidthTo);
			var areMaximumGapFromAndToEqual = CurrentDataMaximumGapFrom.Equals(CurrentDataMaximumGapTo);

			// Example: minimum widths of 4, 4 and 5 give From 4 and To 5, so the flag is false. If
			// every range collapses but a layer row is selected, the flag is still false.
			isSameAllLayersItemsValue =  areMinimumWidthFromAndToEqual
				&& areMinimumGapFromAndToEqual
				&& arePreferredWidthFromAndToEqual
				&& arePreferredGapFromAndToEqual
				&& areMaximumWidthFromAndToEqual
				&& areMaximumGapFromAndToEqual 
				&& !isAnySelected;

			isMidValuesEquals = GetCheckMidTopBottomLayersAreEquals();

			isSameTopMidBottomLayersItemsValue = !isSameAllLayersItemsValue && isMidValuesEquals;

			allLayerItem = new Dictionary<string, DiffPairsRoutingByLayer>();
			topMidBottomLayersItems = new Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>>();

			foreach (var item in dataDiffPairsRoutingParts)
			{
				// The first part of each stack is the source for the All Layers row. For a stack
				// with no parts the entry is null.
				allLayerItem.Add(item.Key, item.Value.FirstOrDefault());
				var topMidBottomLayers = new ObservableCollection<DiffPairsRoutingByLayer>();

				// Only the first part of each type is kept, so the Top, Middle and Bottom rows
				// read from one representative each.
				var top = item.Value.FirstOrDefault(p => p.LayerType == Abstractions.DataModel.LayerTypeEnum.TopLayer);
				var mid = item.Value.FirstOrDefault(p => p.LayerType == Abstractions.DataModel.LayerTypeEnum.MidLayer);
				var bot = item.Value.FirstOrDefault(p => p.LayerType == Abstractions.DataModel.LayerTypeEnum.BottomLayer);

				if (top != null)
				{
					topMidBottomLayers.Add(top);
				}
				if (mid != null)
				{
					topMidBottomLayers.Add(mid);
				}
				if (bot != null)
				{
					topMidBottomLayers.Add(bot);
				}

				topMidBottomLayersItems.Add(item.Key, topMidBottomLayers);
			}
		}

		/// <summary>
		/// Checks, per stack, that all middle layers agree on every min, preferred and max width
		/// and gap. The first disagreement returns false. Stacks without middle layers leave the
		/// result as it is, so if no stack has middle layers the result is false. Example: stacks
		/// with middle gaps 3,3 and 3,4 give false.
		/// </summary>
		private bool GetCheckMidTopBottomLayersAreEquals()
		{
			var result = false;
			foreach (var dpRoutingItem in dataDiffPairsRoutingParts)
			{
				var midItems = dpRoutingItem.Value.Where(p => p.LayerType == LayerTypeEnum.MidLayer);
				if (midItems != null && midItems.Any())
				{
					var midMinimumGapMin = midItems.Min(p => p.MinimumGap.LengthValue);
					var midMinimumGapMax = midItems.Max(p => p.MinimumGap.LengthValue);
					if (!midMinimumGapMax.Equals(midMinimumGapMin))
					{
						result = false;
						break;
					}

					var midMinimumWidthMin = midItems.Min(p => p.MinimumWidth.LengthValue);
					var midMinimumWidthMax = midItems.Max(p => p.MinimumWidth.LengthValue);
					if (!midMinimumWidthMax.Equals(midMinimumWidthMin))
					{
						result = false;
						break;
					}

					var midPreferredGapMin = midItems.Min(p => p.PreferredGap.LengthValue);
					var midPreferredGapMax = midItems.Max(p => p.PreferredGap.LengthValue);
					if (!midPreferredGapMax.Equals(midPreferredGapMin))
					{
						result = false;
						break;
					}

					var midPreferredWidthMin = midItems.Min(p => p.PreferredWidth.LengthValue);
					var midPreferredWidthMax = midItems.Max(p => p.PreferredWidth.LengthValue);
					if (!midPreferredWidthMax.Equals(midPreferredWidthMin))
					{
						result = false;
						break;
					}

					var midMaximumGapMin = midItems.Min(p => p.MaximumGap.LengthValue);
					var midMaximumGapMax = midItems.Max(p => p.MaximumGap.LengthValue);
					if (!midMaximumGapMax.Equals(midMaximumGapMin))
					{
						result = false;
						break;
					}

					var midMaximumWidthMin = midItems.Min(p => p.MaximumWidth.LengthValue);
					var midMaximumWidthMax = midItems.Max(p => p.MaximumWidth.LengthValue);
					if (!midMaximumWidthMax.Equals(midMaximumWidthMin))
					{
						result = false;
						break;
					}

					// Set after each agreeing stack, so the final value comes from the last stack
					// that has middle layers, unless an earlier stack broke out with false.
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Each part is wired to both handlers, and the validation service handler is added once.
		/// UnsubscribeFromDiffPairsRoutingByLayers must be given the same dictionary before it is
		/// dropped.
		/// </summary>
		private void SubscribeOnDiffPairsRoutingByLayers(Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>> diffPairsRoutingByLayersDictionary)
		{
			if (ValidationService != null)
			{
				ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
			}

			foreach (var diffPairsRoutingByLayerValues in  diffPairsRoutingByLayersDictionary.Values)
			{
				foreach (var diffPairsRoutingByLayer in diffPairsRoutingByLayerValues)
				{
					diffPairsRoutingByLayer.PropertyChangingEvent += DiffPairsRoutingByLayerChangingHandler;
					diffPairsRoutingByLayer.PropertyChanged += DiffPairsRoutingByLayerChangedHandler;
				}
			}
		}

		private void UnsubscribeFromDiffPairsRoutingByLayers(Dictionary<string, ObservableCollection<DiffPairsRoutingByLayer>> diffPairsRoutingByLayersDictionary)
		{
			if (ValidationService != null)
			{
				ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
			}

			foreach (var diffPairsRoutingByLayerValues in diffPairsRoutingByLayersDictionary.Values)
			{
				foreach (var diffPairsRoutingByLayer in diffPairsRoutingByLayerValues)
				{
					diffPairsRoutingByLayer.PropertyChangingEvent -= DiffPairsRoutingByLayerChangingHandler;
					diffPairsRoutingByLayer.PropertyChanged -= DiffPairsRoutingByLayerChangedHandler;
				}
			}
		}

		private void DiffPairsRoutingByLayerChangingHandler(object sender, PropertyChangingEventArgsEx args)
		{
			// Passes the part's changing event to the rule, so changes to a layer value go through
			// the same path as rule-level edits.
			OnRuleValueChanging(args);
		}

		private void DiffPairsRoutingByLayerChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// After a part changes, the rule is marked changed, the cached ranges are discarded
			// and validation runs again, in that order, so validation sees the new values.
			OnRuleChanged();
			ResetDisplayValues();
			ValidateCurrentRule();
		}

		/// <summary>
		/// Makes every layer of each stack equal to that stack's first part when the values are not
		/// already uniform, and clears row selection first. Example: widths 4, 5 and 6 in one stack
		/// all become 4. The flag is set at the end, so a second call does nothing.
		/// </summary>
		private void FillAllLayersItemsValue()
		{
			if (!isSameAllLayersItemsValue)
			{
				EditingService.DoInTransaction(() =>
				{
					// Selected rows would keep isSameAllLayersItemsValue false at the next
					// rebuild, so they are deselected inside the same transaction as the copy.
					if (сurrentDataDiffPairsRoutingParts.Any(p => p.IsSelected))
					{
						сurrentDataDiffPairsRoutingParts.ForEach(p => p.DeselectLayer());
					}
					if (topMiddleBottomLayers.Any(p => p.IsSelected))
					{
						topMiddleBottomLayers.ForEach(p => p.DeselectLayer());
					}

					foreach (var dpRoutingDict in dataDiffPairsRoutingParts)
					{
						foreach (var diffPairsRoutingByLayer in dpRoutingDict.Value)
						{
							// A null first part ends the whole lambda early. The remaining stacks
							// are not copied and the flag stays false.
							if (allLayerItem[dpRoutingDict.Key] == null)
							{
								return;
							}
							// The first part is also visited, and it receives its own values
							// again.
							diffPairsRoutingByLayer.MinimumWidth.LengthValue = allLayerItem[dpRoutingDict.Key].MinimumWidth.LengthValue;
							diffPairsRoutingByLayer.MinimumGap.LengthValue = allLayerItem[dpRoutingDict.Key].MinimumGap.LengthValue;
							diffPairsRoutingByLayer.PreferredWidth.LengthValue = allLayerItem[dpRoutingDict.Key].PreferredWidth.LengthValue;
							diffPairsRoutingByLayer.PreferredGap.LengthValue = allLayerItem[dpRoutingDict.Key].PreferredGap.LengthValue;
							diffPairsRoutingByLayer.MaximumWidth.LengthValue = allLayerItem[dpRoutingDict.Key].MaximumWidth.LengthValue;
							diffPairsRoutingByLayer.MaximumGap.LengthValue = allLayerItem[dpRoutingDict.Key].MaximumGap.LengthValue;
						}
					}
					isSameAllLayersItemsValue = true;
				});
			}
		}
		
		/// <summary>
		/// Copies the first middle part of each stack into every middle layer of that stack; top
		/// and bottom layers are left as they are. It has no transaction of its own, so callers
		/// wrap it in one. Because the T/M/B flag is true only when middle layers already agree,
		/// this test passes exactly when they differ.
		/// </summary>
		private void FillTopMidBottomItemsValue()
		{
			if (!isSameTopMidBottomLayersItemsValue && !isMidValuesEquals)
			{
				foreach (var dpRoutingDict in dataDiffPairsRoutingParts)
				{
					foreach (var diffPairsRoutingByLayer in dpRoutingDict.Value)
					{
						if (diffPairsRoutingByLayer.LayerType == Abstractions.DataModel.LayerTypeEnum.MidLayer)
						{
							// The key always exists here, since both maps are built over the same
							// stack keys by CheckAllLayersFilter.
							var data = topMidBottomLayersItems[dpRoutingDict.Key].FirstOrDefault(p => p.LayerType == Abstractions.DataModel.LayerTypeEnum.MidLayer);
							if (data != null)
							{
								diffPairsRoutingByLayer.MinimumWidth.LengthValue = data.MinimumWidth.LengthValue;
								diffPairsRoutingByLayer.MinimumGap.LengthValue = data.MinimumGap.LengthValue;
								diffPairsRoutingByLayer.PreferredWidth.LengthValue = data.PreferredWidth.LengthValue;
								diffPairsRoutingByLayer.PreferredGap.LengthValue = data.PreferredGap.LengthValue;
								diffPairsRoutingByLayer.MaximumWidth.LengthValue = data.MaximumWidth.LengthValue;
								diffPairsRoutingByLayer.MaximumGap.LengthValue = data.MaximumGap.LengthValue;
							}
						}
					}
				}
				// Marks the mode as uniform, so a repeat call copies nothing.
				isSameTopMidBottomLayersItemsValue = true;
			}
		}

		/// <summary>
		/// Applies one filter by name, or by the Impedance group for profile filters, then raises
		/// the lock state, the columns and the row-selection flag. With no RuleData it returns
		/// before any of these notifications.
		/// </summary>
		private void SelectLayerFilter(IComponentSource layerFilter)
		{
			if (RuleData == null)
			{
				return;
			}

			switch (layerFilter.Name)
			{
				case "All Layers":
					SelectAllLayersFilter(layerFilter);
					break;
				case "Top/Middle/Bottom":
					SelectTopMidBottomLayerFilter(layerFilter);
					break;
				case "Layer Specific":
					SelectSpecificLayerFilter(layerFilter);
					break;
				default:
					// A filter that is neither a named mode nor in the Impedance group changes
					// nothing, though the notifications below still fire.
					if (layerFilter.GroupName == "Impedance")
					{
						SelectImpedanceLayerFilter(layerFilter);
					}
					break;
			}

			OnPropertyChanged(nameof(IsCanNotSelectLayer));
			OnPropertyChanged(nameof(Columns));
			OnPropertyChanged(nameof(IsAnyRowsSelected));
		}

		/// <summary>
		/// Switches to a profile filter. When the stored name differs, one transaction clears all
		/// row selection, stores the name, turns on impedance use and applies the profile. In every
		/// case the rows are rebuilt at the end.
		/// </summary>
		private void SelectImpedanceLayerFilter(IComponentSource layerFilter)
		{
			// The rows are rebuilt first, so the rows deselected below are those of the current
			// data.
			сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();
			// When the name is already stored, as after LayerFilterItems or
			// SelectFirstLayerFilterItem, the transaction is skipped and only the refresh below
			// runs.
			if (RuleData.CurrentLayerFilterName != layerFilter.Name)
			{
				EditingService?.DoInTransaction(() =>
				{
					foreach (var item in topMiddleBottomLayers)
					{
						item.DeselectLayer();
					}
					foreach (var item in сurrentDataDiffPairsRoutingParts)
					{
						item.DeselectLayer();
					}

					SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name);

					// Matched by name, since filters carry a name and no profile id; no match
					// gives null.
					var prop = AvailableImpedanceProfiles.FirstOrDefault(p => p.Name == layerFilter.Name);

					CurrentDataUseImpedanceProfile = true;
					// The profile setter ignores a value equal to the current one, so re-applying
					// the same profile goes to the editor directly to update the data.
					if (CurrentDataImpedanceProfile == prop)
					{
						(Editor as DiffPairsRoutingEditor)?.SetImpedance(RuleData, prop?.Data);
					}
					else
					{
						CurrentDataImpedanceProfile = prop;
					}
					// Both notifications wait for the commit, so the view reads the new filter
					// name and rows only after the transaction.
					EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));
					EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts)));
				});
			}
			// The second rebuild reads the data after the profile has been applied.
			RefreshDataDataDiffPairsRoutingParts();
		}

		/// <summary>
		/// Switches to one row per layer. Any selected Top/Middle/Bottom row is cleared in a
		/// transaction together with the name change. Without such a selection the name is written
		/// outside any transaction. Templated rules of the same type receive the same name in both
		/// cases.
		/// </summary>
		private void SelectSpecificLayerFilter(IComponentSource layerFilter)
		{
			if (topMiddleBottomLayers.Any(p => p.IsSelected))
			{
				EditingService.DoInTransaction(() =>
				{
					foreach (var item in topMiddleBottomLayers)
					{
						item.DeselectLayer();
					}
					SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name);
					SetTemplatedRulesLayerFilterName(layerFilter.Name);
				});
			}
			else
			{
				RuleData.CurrentLayerFilterName = layerFilter.Name;
				SetTemplatedRulesLayerFilterName(layerFilter.Name);
			}

			OnPropertyChanged(nameof(SelectedLayerFilter));
			// Leaving profile mode turns impedance use off before the rows are rebuilt.
			CurrentDataUseImpedanceProfile = false;
			RefreshDataDataDiffPairsRoutingParts();
		}

		/// <summary>
		/// Switches to three rows. The first time this mode is entered with middle layers that
		/// differ, one transaction stores the name, turns off impedance, copies middle values and
		/// builds the rows. Otherwise any selected per-layer rows are cleared and the rows are
		/// rebuilt without copying.
		/// </summary>
		private void SelectTopMidBottomLayerFilter(IComponentSource layerFilter)
		{
			сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();

			// This depends on the flags just recomputed by the rebuild above. As with
			// FillTopMidBottomItemsValue, it passes exactly when the middle layers differ.
			if (!isSameTopMidBottomLayersItemsValue && !isMidValuesEquals)
			{
				// When the mode is already stored, for example on a unit-system change, values are
				// not copied again and the path below runs.
				if (RuleData?.CurrentLayerFilterName != "Top/Middle/Bottom")
				{
					IsRuleChanging = true;
					IsStartRuleChanging = true;
					EditingService?.DoInTransaction(() =>
					{
						SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name);
						CurrentDataUseImpedanceProfile = false;
						FillTopMidBottomItemsValue();
						CreateTopMidBottomRow();
						EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));
						EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts)));
					});
					IsRuleChanging = false;
					IsRuleChangingCancel = false;
					// Returns before the path below, which would otherwise rebuild the rows
					// outside the transaction.
					return;
				}
			}

			// Row selection is cleared in the same transaction as the name change; with nothing
			// selected the name is written directly.
			if (сurrentDataDiffPairsRoutingParts.Any(p => p.IsSelected))
			{
				EditingService.DoInTransaction(() =>
				{
					foreach (var item in сurrentDataDiffPairsRoutingParts)
					{
						item.DeselectLayer();
					}
					SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name);
				});
			}
			else
			{
				RuleData.CurrentLayerFilterName = layerFilter.Name;
			}

			OnPropertyChanged(nameof(SelectedLayerFilter));
			CurrentDataUseImpedanceProfile = false;
			// The rows are replaced with the three placeholders only after the name is stored, so
			// reads of SelectedLayerFilter return this mode.
			CreateTopMidBottomRow();
			OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts));
		}

		/// <summary>
		/// Switches to one placeholder row. When values differ and the mode is not stored yet, one
		/// transaction stores the name, turns off impedance, makes every layer equal to its stack's
		/// first part and builds the row. Otherwise the name is stored directly and the row is
		/// rebuilt.
		/// </summary>
		private void SelectAllLayersFilter(IComponentSource layerFilter)
		{
			сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();
			// The flag comes from the rebuild on the line above, so it reflects the data as it is
			// now.
			if (!isSameAllLayersItemsValue)
			{
				if (RuleData?.CurrentLayerFilterName != "All Layers")
				{
					IsRuleChanging = true;
					IsStartRuleChanging = true;
					EditingService?.DoInTransaction(() =>
					{
						SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name);
						CurrentDataUseImpedanceProfile = false;
						FillAllLayersItemsValue();
						CreataAllLayerRow();
						EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));
						EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts)));
					});

					IsRuleChanging = false;
					IsRuleChangingCancel = false;
					return;
				}
			}

			// Reached when values already agree or the mode is already stored, so no data changes
			// and no transaction is needed.
			RuleData.CurrentLayerFilterName = layerFilter.Name;

			OnPropertyChanged(nameof(SelectedLayerFilter));
			CurrentDataUseImpedanceProfile = false;
			CreataAllLayerRow();
			OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts));
		}

		/// <summary>
		/// Only templated rules that are DiffPairsRoutingData receive the name; others are skipped.
		/// </summary>
		private void SetTemplatedRulesLayerFilterName(string layerFilterName)
		{
			foreach (BaseRuleData templatedRule in RuleData.TemplatedRules)
			{
				if (templatedRule is Implementation.Rules.DiffPairsRoutingData)
				{
					(templatedRule as Implementation.Rules.DiffPairsRoutingData).CurrentLayerFilterName = layerFilterName;
				}
			}
		}

		/// <summary>
		/// Replaces every row with one placeholder. In this mode the grid ignores which row is
		/// asked for and reads allLayerItem by band.
		/// </summary>
		private void CreataAllLayerRow()
		{
			сurrentDataDiffPairsRoutingParts.Clear();
			EmptyLayers emptyLayers = new EmptyLayers(0, "All Layers", EditingService);
			сurrentDataDiffPairsRoutingParts.Add(emptyLayers);
		}

		/// <summary>
		/// Replaces the rows with Top, Middle and Bottom at indexes 0 to 2. These names are matched
		/// as text in TryGetLayerModelByColumn and TrySetValuesByTopMidBottom, so they must stay as
		/// they are.
		/// </summary>
		private void CreateTopMidBottomRow()
		{
			сurrentDataDiffPairsRoutingParts.Clear();
			topMiddleBottomLayers.Clear();

			topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this, 0, "Top", EditingService));
			topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this, 1, "Middle", EditingService));
			topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this, 2, "Bottom", EditingService));

			// The same row objects sit in both collections, so clearing selection through
			// topMiddleBottomLayers also clears it in the grid rows.
			Melnotro.ConstraintsManager.Helpers.CollectionExtensions.AddRange(сurrentDataDiffPairsRoutingParts, topMiddleBottomLayers);
		}

		private void RefreshDataDataDiffPairsRoutingParts()
		{
			// Stores and raises the rebuilt rows together, so the grid never keeps rows from a
			// stale parts dictionary.
			сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();
			OnPropertyChanged(nameof(CurrentDataDiffPairsRoutingParts));
		}

		/// <summary>
		/// Called when the unit system is changed. Reapplies the current layer filter.
		/// </summary>
		public override void OnChangeUnitSystem()
		{
			// Applies the stored filter again, which rebuilds rows and columns; a name that
			// matches no filter leaves everything as it is.
			var currentLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);
			if (currentLayerFilter == null)
			{
				return;
			}
			SelectLayerFilter(currentLayerFilter);
		}

		/// <summary>
		/// Picks a filter when the data stores none: impedance if it is in use, then All Layers or
		/// Top/Middle/Bottom when values agree, else Layer Specific. The rebuild on entry makes the
		/// uniformity flags current for this choice.
		/// </summary>
		private void SelectFirstLayerFilterItem()
		{
			сurrentDataDiffPairsRoutingParts = GetCurrentDataDiffPairsRoutingParts();
			if (RuleData != null && RuleData.UseImpedanceProfile && RuleData.Impedance != null)
			{
				var filterName = RuleData.Impedance.Name;
				// The name is stored before the setter for the same reason as in LayerFilterItems:
				// the impedance switch then only refreshes the rows.
				RuleData.CurrentLayerFilterName = filterName;
				SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == filterName);
				OnPropertyChanged(nameof(SelectedLayerFilter));
			}
			else if (isSameAllLayersItemsValue)
			{
				SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "All Layers");
			}
			else if (isSameTopMidBottomLayersItemsValue)
			{
				SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Top/Middle/Bottom");
			}
			else
			{
				SelectedLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
			}
		}

		/// <summary>
		/// Records which rule is loaded, copies its impedance setting and applies the filter. With
		/// no RuleData nothing is recorded.
		/// </summary>
		private void LoadCurrentDataByRuleData(IComponentSource currentLayerFilter)
		{
			if (RuleData != null)
			{
				currentRuleDataName = RuleData.Name;
				
				CurrentDataUseImpedanceProfile = RuleData.UseImpedanceProfile;
				
				SelectLayerFilter(currentLayerFilter);
			}
		}

		/// <summary>
		/// Answers the grid's unbound-column requests. Reads put a layer name or a part value
		/// object into the cell. Writes parse the text into a LengthValue and route it by the
		/// current filter mode to one part, all layers of one type, or all layers of the band's
		/// stack.
		/// </summary>
		private void UnboundData(GridColumnDataEventArgs arg)
		{

			// if Get
			if (arg.IsGetData && CurrentDataDiffPairsRoutingParts != null)
			{
				// The row index comes from the grid's list source; if no row is found there,
				// nothing is returned.
				CurrentDataDiffPairsRoutingParts.TryGetValue(arg.ListSourceRowIndex, out ILayers diffPairsRoutingLayers);
				if (diffPairsRoutingLayers == null)
				{
					return;
				}

				// The layer-name column shows the row's name, which is also Top, Middle, Bottom or
				// All Layers for placeholder rows.
				if (arg.Column.FieldName == "Layers")
				{
					arg.Value = diffPairsRoutingLayers.LayerName;
				}
				else
				{
					if (arg.Column.DataContext != null)
					{
						if (arg.Column.DataContext is RoutingColumnViewModel columnViewModel)
						{
							// Columns without a RoutingColumnViewModel, or without a matching
							// part, leave the cell value unset.
							DiffPairsRoutingByLayer value = TryGetLayerModelByColumn(columnViewModel, diffPairsRoutingLayers);
							if (value != null)
							{
								FillValueByColumnName(arg, columnViewModel, value);
							}
						}
					}
				}
			}

			// if Set
			if (arg.IsSetData && CurrentDataDiffPairsRoutingParts != null)
			{
				// The row is looked up here too, but only the Layer Specific and Top/Middle/Bottom
				// paths use it.
				CurrentDataDiffPairsRoutingParts.TryGetValue(arg.ListSourceRowIndex, out ILayers diffPairsRoutingLayers);

				if (arg.Column.DataContext != null)
				{
					if (arg.Column.DataContext is RoutingColumnViewModel columnViewModel)
					{
						// The cell text is cast to string and parsed. Text that does not parse is
						// dropped without changing anything.
						if (!LengthValue.TryParse((string)arg.Value, out LengthValue newValue))
						{
							return;
						}
						
						if (SelectedLayerFilter?.Name == "All Layers")
						{
							TrySetValuesForAllLayersByColumn(columnViewModel, newValue);
						}
						else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
						{
							TrySetValuesByTopMidBottom(columnViewModel, diffPairsRoutingLayers, newValue);
						}
						else
						{
							TrySetValueForSpecificModel(columnViewModel, diffPairsRoutingLayers, newValue);
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the part in the band's stack whose LayerId matches the row, and sets the column's
		/// field on it. An unknown band, an unknown layer or an unknown property name leaves the
		/// data unchanged.
		/// </summary>
		private void TrySetValueForSpecificModel(RoutingColumnViewModel columnViewModel, ILayers diffPairsRoutingLayers, LengthValue newValue)
		{
			dataDiffPairsRoutingParts.TryGetValue(columnViewModel.BandId, out var dpRoutingPart);
			var diffPairsRoutingByLayerItem = dpRoutingPart?.FirstOrDefault(p => p.LayerId == diffPairsRoutingLayers.LayerId);
			if (diffPairsRoutingByLayerItem != null)
			{
				switch (columnViewModel.PropertyName)
				{
					case nameof(DiffPairsRoutingByLayer.MinimumWidth):
						diffPairsRoutingByLayerItem.MinimumWidth.LengthValue = newValue;
						break;
					case nameof(DiffPairsRoutingByLayer.MinimumGap):
						diffPairsRoutingByLayerItem.MinimumGap.LengthValue = newValue;
						break;
					case nameof(DiffPairsRoutingByLayer.PreferredWidth):
						diffPairsRoutingByLayerItem.PreferredWidth.LengthValue = newValue;
						break;
					case nameof(DiffPairsRoutingByLayer.PreferredGap):
						diffPairsRoutingByLayerItem.PreferredGap.LengthValue = newValue;
						break;
					case nameof(DiffPairsRoutingByLayer.MaximumWidth):
						diffPairsRoutingByLayerItem.MaximumWidth.LengthValue = newValue;
						break;
					case nameof(DiffPairsRoutingByLayer.MaximumGap):
						diffPairsRoutingByLayerItem.MaximumGap.LengthValue = newValue;
						break;
				}
			}
		}

		/// <summary>
		/// The map lookup only checks that the band has T/M/B entries; the write itself reaches
		/// every layer of the row's type. Example: editing the Middle row sets all middle layers of
		/// that stack, not just the first.
		/// </summary>
		private void TrySetValuesByTopMidBottom(RoutingColumnViewModel columnViewModel, ILayers diffPairsRoutingLayers, LengthValue newValue)
		{
			topMidBottomLayersItems.TryGetValue(columnViewModel.BandId, out var topMidBottomItemsParl);
			if (topMidBottomItemsParl != null)
			{
				switch (diffPairsRoutingLayers.LayerName)
				{
					case "Top":
						SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.TopLayer, newValue);
						break;
					case "Middle":
						SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.MidLayer, newValue);
						break;
					case "Bottom":
						SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.BottomLayer, newValue);
						break;
				}
			}
		}

		/// <summary>
		/// Writes the value into the column's field of every part in the band's stack, in one
		/// transaction per edit. The band id must be a key of the parts dictionary, or the indexer
		/// throws.
		/// </summary>
		private void TrySetValuesForAllLayersByColumn(RoutingColumnViewModel columnViewModel, LengthValue newValue)
		{
			IsRuleChanging = true;
			IsStartRuleChanging = true;
			switch (columnViewModel.PropertyName)
			{
				case nameof(DiffPairsRoutingByLayer.MinimumWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.MinimumWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MinimumGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.MinimumGap.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.PreferredWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.PreferredGap.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.MaximumWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].ForEach(p => p.MaximumGap.LengthValue = newValue));
					break;
			}
			IsRuleChanging = false;
			IsRuleChangingCancel = false;
		}

		/// <summary>
		/// The cell receives the part's value object for that column, not a copy of its
		/// LengthValue. An unknown property name leaves the cell empty.
		/// </summary>
		private void FillValueByColumnName(GridColumnDataEventArgs arg, RoutingColumnViewModel columnViewModel, DiffPairsRoutingByLayer value)
		{
			switch (columnViewModel.PropertyName)
			{
				case nameof(DiffPairsRoutingByLayer.MinimumWidth):
					arg.Value = value.MinimumWidth;
					break;
				case nameof(DiffPairsRoutingByLayer.MinimumGap):
					arg.Value = value.MinimumGap;
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredWidth):
					arg.Value = value.PreferredWidth;
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredGap):
					arg.Value = value.PreferredGap;
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumWidth):
					arg.Value = value.MaximumWidth;
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumGap):
					arg.Value = value.MaximumGap;
					break;
			}
		}

		/// <summary>
		/// Returns the part a cell reads from, based on the filter: the stack's first part in All
		/// Layers mode, the first part of the row's type in Top/Middle/Bottom mode, or the part
		/// with the row's LayerId otherwise.
		/// </summary>
		private DiffPairsRoutingByLayer TryGetLayerModelByColumn(RoutingColumnViewModel columnViewModel, ILayers diffPairsRoutingLayers)
		{
			DiffPairsRoutingByLayer value;
			if (SelectedLayerFilter?.Name == "All Layers")
			{
				// A missing band gives null, which UnboundData treats as no value.
				allLayerItem.TryGetValue(columnViewModel.BandId, out value);
			}
			else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
			{
				// Placeholder rows are matched by their fixed names; any other name yields null.
				topMidBottomLayersItems.TryGetValue(columnViewModel.BandId, out var topMidBottomItemsParl);
				switch (diffPairsRoutingLayers.LayerName)
				{
					case "Top":
						value = topMidBottomItemsParl.FirstOrDefault(p => p.LayerType == LayerTypeEnum.TopLayer);
						break;
					case "Middle":
						value = topMidBottomItemsParl.FirstOrDefault(p => p.LayerType == LayerTypeEnum.MidLayer);
						break;
					case "Bottom":
						value = topMidBottomItemsParl.FirstOrDefault(p => p.LayerType == LayerTypeEnum.BottomLayer);
						break;
					default:
						value = null;
						break;
				}
			}
			else
			{
				// In per-layer and impedance modes, rows and parts are joined by LayerId within
				// the band's stack.
				dataDiffPairsRoutingParts.TryGetValue(columnViewModel.BandId, out var dpRoutingPart);
				value = dpRoutingPart.FirstOrDefault(p => p.LayerId == diffPairsRoutingLayers.LayerId);
			}
			return value;
		}

		/// <summary>
		/// Writes the value into the column's field for every part of the given type in the band's
		/// stack, inside one transaction, with the rule-change flags set around it.
		/// </summary>
		private void SetDataWidthPartsValueByLayerType(RoutingColumnViewModel columnViewModel, LayerTypeEnum layerType, LengthValue newValue)
		{
			IsRuleChanging = true;
			IsStartRuleChanging = true;

			switch (columnViewModel.PropertyName)
			{
				case nameof(DiffPairsRoutingByLayer.MinimumWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.MinimumWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MinimumGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.MinimumGap.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.PreferredWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.PreferredGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.PreferredGap.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumWidth):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.MaximumWidth.LengthValue = newValue));
					break;
				case nameof(DiffPairsRoutingByLayer.MaximumGap):
					EditingService.DoInTransaction(() => dataDiffPairsRoutingParts[columnViewModel.BandId].Where(p => p.LayerType == layerType).ForEach(p => p.MaximumGap.LengthValue = newValue));
					break;
			}

			IsRuleChanging = false;
			IsRuleChangingCancel = false;
		}

		/// <summary>
		/// Rebuilds the rows, which drops the current cell selection as part of the rebuild.
		/// </summary>
		private void OnShowUsedLayersOnly(object obj) => RefreshDataDataDiffPairsRoutingParts();

		/// <summary>
		/// Keeps only the selected items that are LengthValueForDiffPairsRouting and enables the
		/// value editor when at least one remains.
		/// </summary>
		private void FillSelectedCellLength(IEnumerable<object> selectedCell)
		{
			selectedCellLengthValue = new List<LengthValueForDiffPairsRouting>();
			if (selectedCell != null)
			{
				// Reads from the field, so callers must have stored the selection before calling,
				// as the SelectedCells setter does.
				foreach (var selectedCellItem in selectedCells)
				{
					if (selectedCellItem is LengthValueForDiffPairsRouting selectedValue)
					{
						selectedCellLengthValue.Add(selectedValue);
					}
				}
			}

			// An empty selection disables the editor, so CurrentDataSelected cannot receive values
			// while nothing is selected.
			if (selectedCellLengthValue != null && selectedCellLengthValue.Any())
			{
				IsEnabledCurrentDataSelected = true;
			} 
			else
			{
				IsEnabledCurrentDataSelected = false;
			}
		}

		/// <summary>
		/// Gets or sets the preferred width value.
		/// </summary>
		public LengthValue PreferredWidth
		{
			get => GetPropertyValue(data => data.PreferredWidth);

			// The value is written to every rule in the selection, even one that already
			// holds it.
			set => SetPropertyValues(data => data.PreferredWidth, value);
		}

		/// <summary>
		/// Gets or sets the preferred gap value.
		/// </summary>
		public LengthValue PreferredGap
		{
			get => GetPropertyValue(data => data.PreferredGap);

			set => SetPropertyValues(data => data.PreferredGap, value);
		}

		/// <summary>
		/// Initializes the rule and registers compatible properties with their comparison functions.
		/// </summary>
		protected override void Initialize()
		{
			// Registers each comparable property with a title, a formatter for one rule's data and
			// an equality test used to compare rules. Rooms compare by room scopes.
			RegisterCompatibleProperty("Rooms", "Rooms", 
				x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Room)), (d, d1) => CompareScopesData(d, d1, ScopeType.Room), true);
			// Width and gap values are shown as the from/to range over the data's layers, and
			// compared layer by layer through CompareLayerMaps.
			RegisterCompatibleProperty(nameof(MinimumWidth), MinimumWidthTitle, 
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.MinimumWidth, MinimumWidth), GetCurrentDataLimits(d, false, x => x.MinimumWidth, MinimumWidth))), CompareMinimumWidthProperty);
			RegisterCompatibleProperty(nameof(PreferredWidth), "Preferred Width",
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.PreferredWidth, PreferredWidth), GetCurrentDataLimits(d, false, x => x.PreferredWidth, PreferredWidth))),
				ComparePreferredWidthProperty);
			RegisterCompatibleProperty(nameof(MaximumWidth), MaximumWidthTitle, 
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.MaximumWidth, MaximumWidth), GetCurrentDataLimits(d, false, x => x.MaximumWidth, MaximumWidth))), CompareMaximumWidthProperty);
			RegisterCompatibleProperty(nameof(MinimumGap), MinimumGapTitle,
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.MinimumGap, MinimumGap), GetCurrentDataLimits(d, false, x => x.MinimumGap, MinimumGap))), CompareMinimumGapProperty);
			RegisterCompatibleProperty(nameof(PreferredGap), "Preferred Gap",
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.PreferredGap, PreferredGap), GetCurrentDataLimits(d, false, x => x.PreferredGap, PreferredGap))),
				ComparePreferredGapProperty);
			RegisterCompatibleProperty(nameof(MaximumGap), MaximumGapTitle,
				x => GetDataValue(x, d => RangeConverter.Convert(GetCurrentDataLimits(d, true, x => x.MaximumGap, MaximumGap), GetCurrentDataLimits(d, false, x => x.MaximumGap, MaximumGap))), CompareMaximumGapProperty);

			// The uncoupled length has a single value per rule, so its plain value is shown and
			// compared directly.
			RegisterCompatibleProperty(nameof(MaximumUncoupledLength), MaximumUncoupledLengthTitle, 
				x => GetDataValue(x, d => d.MaximumUncoupledLength),
				(d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaximumUncoupledLength == data2.MaximumUncoupledLength));
			// Impedance use is shown through BoolConverter and compared as a flag.
			RegisterCompatibleProperty("UseImpedanceProfile", "Use Impedance Profile", 
				x => GetDataValue(x, d => BoolConverter.Convert(d.UseImpedanceProfile)),
				(d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseImpedanceProfile == data2.UseImpedanceProfile));
			// Profiles are compared by Id, and a missing profile shows UndefinedValue.
			RegisterCompatibleProperty("ImpedanceProfile", "Impedance Profile", 
				x => GetDataValue(x, d => d.Impedance?.Name ?? UndefinedValue),
				(d1, d2) => CompareValues(d1, d2, (data1, data2) => data1?.Impedance?.Id == data2?.Impedance?.Id));
		}

		/// <summary>
		/// Data that fails IsPassedDataCorrect counts as different. Data that passes is compared
		/// one field at a time through CompareLayerMaps; the five methods below differ only in that
		/// field.
		/// </summary>
		private bool CompareMinimumGapProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.MinimumGap);
			}

			return false;
		}

		private bool ComparePreferredGapProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.PreferredGap);
			}

			return false;
		}

		private bool CompareMaximumGapProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.MaximumGap);
			}

			return false;
		}

		private bool CompareMinimumWidthProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.MinimumWidth);
			}

			return false;
		}

		private bool ComparePreferredWidthProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.PreferredWidth);
			}

			return false;
		}
		private bool CompareMaximumWidthProperty(IRuleData ruleData1, IRuleData ruleData2)
		{
			if (IsPassedDataCorrect(ruleData1, ruleData2, out DiffPairsRoutingData routing1, out DiffPairsRoutingData routing2))
			{
				return CompareLayerMaps(routing1, routing2, x => x.MaximumWidth);
			}

			return false;
		}

		/// <summary>
		/// Only the keys of the first map are walked. The result is true when every stack and layer
		/// of routing1 exists in routing2 with an equal value. Example: a layer at 5 in one and 6 in
		/// the other gives false.
		/// </summary>
		private bool CompareLayerMaps(DiffPairsRoutingData routing1, DiffPairsRoutingData routing2, Func<DiffPairsRoutingByLayerData, LengthValue> func)
		{
			foreach (var stack in routing1.LayerStackToLayerDataMap)
			{
				if (!routing2.LayerStackToLayerDataMap.ContainsKey(stack.Key))
				{
					return false;
				}

				var layers1 = routing1.LayerStackToLayerDataMap[stack.Key];
				var layers2 = routing2.LayerStackToLayerDataMap[stack.Key];

				foreach (var layer in layers1)
				{
					if (!layers2.ContainsKey(layer.Key))
					{
						return false;
					}
					else
					{
						if (func(layer.Value) != func(layers2[layer.Key]))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Runs the differential pairs pattern check on the current data, then reads back its
		/// conclusions. Without RuleData, nothing runs.
		/// </summary>
		private void ValidateCurrentRule()
		{
			if (RuleData != null)
			{
				ValidationService?.ValidateRule(RuleData, ValidationKind.ScopePartsRuleObjectDiffPairsPatternNotMatched);
				ValidateAllValue();
			}
		}

		private void ValidateAllValue()
		{
			// Keeps only conclusions of the pattern kind for this rule, so the view shows just
			// this rule's pattern results.
			var conclusions = ValidationService?.DocumentValidationResults?.GetObjectConclusions(RuleData);
			ValidationValueResults = conclusions?.Where(p => p.ValidationKind == ValidationKind.ScopePartsRuleObjectDiffPairsPatternNotMatched);
		}

		/// <summary>
		/// Called when the document's results change for any reason, so the filtered list stays
		/// current without a new validation run.
		/// </summary>
		private void OnDocumentValidationResultsChanged(object sender, Melnotro.ConstraintsManager.Validation.Interfaces.ValidationEventArgs e)
		{
			ValidateAllValue();
		}

		/// <summary>
		/// Gets or sets the validation conclusions for the differential pairs pattern of the current rule.
		/// </summary>
		public IEnumerable<IValidationConclusion> ValidationValueResults
		{
			get => validationValueResults;
			set
			{
				validationValueResults = value;
				OnPropertyChanged(nameof(ValidationValueResults));
			}
		}

		public override bool AllowEmpty => false;

		/// <summary>
		/// Gets or sets the minimum width value.
		/// </summary>
		[OverviewProperty("Min Width", 0)]
		[ExportProperty("MinimumWidth", "Minimum Width", null, 0, true)]
		public LengthValue MinimumWidth
		{
			// Reads the current data's value; the setter writes to every selected rule.
			get => GetPropertyValue(data => data.MinimumWidth);

			set
			{
				// The display reset is queued until commit, so the cached range is rebuilt from
				// the committed values.
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValues(data => data.MinimumWidth, value);
					EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumWidthDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets a value indicating whether the minimum width was changed in any rule data.
		/// </summary>
		public bool IsMinimumWidthChanged => GetPropertyValues(data => data.IsMinimumWidthChanged)?.Any(x => x) ?? false;

		public string MinimumWidthTitle => "Minimum Width";

		/// <summary>
		/// Gets the display value of the minimum width range.
		/// </summary>
		public DisplayValue MinimumWidthDisplayValue => minimumWidthDisplayValue ?? (minimumWidthDisplayValue = new DisplayValue(this, MinimumWidthFrom, MinimumWidthTo, nameof(MinimumWidthDisplayValue)));

		/// <summary>
		/// Dropping the cache makes the next read of the display value build a new one from the
		/// current ranges.
		/// </summary>
		protected void ResetMinimumWidthDisplayValue()
		{
			minimumWidthDisplayValue = null;
			OnPropertyChanged(nameof(MinimumWidthDisplayValue));
			// Tells the base class that a reset happened, which ResetDisplayValues batches through
			// Begin and End.
			OnDisplayValueReset();
		}

		/// <summary>
		/// Gets or sets the maximum width value.
		/// </summary>
		[OverviewProperty("Maх Width", 1)]
		[ExportProperty("MaximumWidth", "Maximum Width", null, 1, true)]
		public LengthValue MaximumWidth
		{
			get => GetPropertyValue(data => data.MaximumWidth);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValues(data => data.MaximumWidth, value);
					EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumWidthDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets a value indicating whether the maximum width was changed in any rule data.
		/// </summary>
		public bool IsMaximumWidthChanged => GetPropertyValues(data => data.IsMaximumWidthChanged)?.Any(x => x) ?? false;

		public string MaximumWidthTitle => "Maximum Width";

		/// <summary>
		/// Gets the display value of the maximum width range.
		/// </summary>
		public DisplayValue MaximumWidthDisplayValue => maximumWidthDisplayValue ?? (maximumWidthDisplayValue = new DisplayValue(this, MaximumWidthFrom, MaximumWidthTo, nameof(MaximumWidthDisplayValue)));

		protected void ResetMaximumWidthDisplayValue()
		{
			maximumWidthDisplayValue = null;
			OnPropertyChanged(nameof(MaximumWidthDisplayValue));
			OnDisplayValueReset();
		}

		/// <summary>
		/// Gets or sets the minimum gap value.
		/// </summary>
		[OverviewProperty("Min Gap", 2)]
		[ExportProperty("MinimumGap", "Minimum Gap", null, 2, true)]
		public LengthValue MinimumGap
		{
			get => GetPropertyValue(data => data.MinimumGap);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValues(data => data.MinimumGap, value);
					EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumGapDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets a value indicating whether the minimum gap was changed in any rule data.
		/// </summary>
		public bool IsMinimumGapChanged => GetPropertyValues(data => data.IsMinimumGapChanged)?.Any(x => x) ?? false;

		public string MinimumGapTitle => "Minimum Gap";

		/// <summary>
		/// Gets the display value of the minimum gap range.
		/// </summary>
		public DisplayValue MinimumGapDisplayValue => minimumGapDisplayValue ?? (minimumGapDisplayValue = new DisplayValue(this, MinimumGapFrom, MinimumGapTo, nameof(MinimumGapDisplayValue)));

		protected void ResetMinimumGapDisplayValue()
		{
			minimumGapDisplayValue = null;
			OnPropertyChanged(nameof(MinimumGapDisplayValue));
			OnDisplayValueReset();
		}

		/// <summary>
		/// Gets or sets the maximum gap value.
		/// </summary>
		[OverviewProperty("Maх Gap", 3)]
		[ExportProperty("MaximumGap", "Maximum Gap", null, 3, true)]
		public LengthValue MaximumGap
		{
			get => GetPropertyValue(data => data.MaximumGap);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValues(data => data.MaximumGap, value);
					EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumGapDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets a value indicating whether the maximum gap was changed in any rule data.
		/// </summary>
		public bool IsMaximumGapChanged => GetPropertyValues(data => data.IsMaximumGapChanged)?.Any(x => x) ?? false;

		public string MaximumGapTitle => "Maximum Gap";

		/// <summary>
		/// Gets the display value of the maximum gap range.
		/// </summary>
		public DisplayValue MaximumGapDisplayValue => maximumGapDisplayValue ?? (maximumGapDisplayValue = new DisplayValue(this, MaximumGapFrom, MaximumGapTo, nameof(MaximumGapDisplayValue)));

		protected void ResetMaximumGapDisplayValue()
		{
			maximumGapDisplayValue = null;
			OnPropertyChanged(nameof(MaximumGapDisplayValue));
			OnDisplayValueReset();
		}

		/// <summary>
		/// Gets or sets the maximum uncoupled length value.
		/// </summary>
		[OverviewProperty("Uncoupled", 4)]
		[ExportProperty("MaximumUncoupledLength", "Uncoupled", null, 4, true)]
		public LengthValue MaximumUncoupledLength
		{
			get => GetPropertyValue(data => data.MaximumUncoupledLength);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValues(data => data.MaximumUncoupledLength, value);
					EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumUncoupledLengthDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets a value indicating whether the maximum uncoupled length was changed in any rule data.
		/// </summary>
		public bool IsMaximumUncoupledLengthChanged => GetPropertyValues(data => data.IsMaximumUncoupledLengthChanged)?.Any(x => x) ?? false;

		public string MaximumUncoupledLengthTitle => "Uncoupled";

		/// <summary>
		/// Gets the display value of the maximum uncoupled length range.
		/// </summary>
		public DisplayValue MaximumUncoupledLengthDisplayValue => maximumUncoupledLengthDisplayValue ?? (maximumUncoupledLengthDisplayValue = new DisplayValue(this, MaximumUncoupledLengthFrom, MaximumUncoupledLengthTo, nameof(MaximumUncoupledLengthDisplayValue)));

		protected void ResetMaximumUncoupledLengthDisplayValue()
		{
			maximumUncoupledLengthDisplayValue = null;
			OnPropertyChanged(nameof(MaximumUncoupledLengthDisplayValue));
			OnDisplayValueReset();
		}

		/// <summary>
		/// Gets the lower bound of the maximum uncoupled length across all rule data.
		/// </summary>
		public LengthValue? MaximumUncoupledLengthFrom
		{
			// Smallest uncoupled length over the selected rules; a null value list gives null.
			get
			{
				var values = GetPropertyValues(data => data.MaximumUncoupledLength);
				if (values == null)
				{
					return default;
				}
				return values.Min();
			}
		}

		/// <summary>
		/// Gets the upper bound of the maximum uncoupled length across all rule data.
		/// </summary>
		public LengthValue? MaximumUncoupledLengthTo
		{
			get
			{
				var values = GetPropertyValues(data => data.MaximumUncoupledLength);
				if (values == null)
				{
					return default;
				}
				return values.Max();
			}
		}

		/// <summary>
		/// After the base notification, each rule-wide property is raised and its cached range
		/// discarded, and the current-data values are raised so the views re-read them.
		/// </summary>
		protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
		{
			base.NotifyPropertiesChanged(sender, e);
			OnPropertyChanged(nameof(MinimumWidth));
			ResetMinimumWidthDisplayValue();
			OnPropertyChanged(nameof(MaximumWidth));
			ResetMaximumWidthDisplayValue();
			OnPropertyChanged(nameof(MinimumGap));
			ResetMinimumGapDisplayValue();
			OnPropertyChanged(nameof(MaximumGap));
			ResetMaximumGapDisplayValue();
			OnPropertyChanged(nameof(MaximumUncoupledLength));
			ResetMaximumUncoupledLengthDisplayValue();
			OnPropertyChanged(nameof(CurrentDataMinimumWidth));
			OnPropertyChanged(nameof(CurrentDataPreferredWidth));
			OnPropertyChanged(nameof(CurrentDataMaximumWidth));
			OnPropertyChanged(nameof(CurrentDataMinimumGap));
			OnPropertyChanged(nameof(CurrentDataPreferredGap));
			OnPropertyChanged(nameof(CurrentDataMaximumGap));
			OnPropertyChanged(nameof(CurrentDataMaximumUncoupledLength));
		}

		public override void ResetDisplayValues()
		{
			// The batch is closed in finally, so an exception in one reset still ends the batch.
			BeginDisplayValueBatchReset();
			try
			{
				ResetMinimumWidthDisplayValue();
				ResetMaximumWidthDisplayValue();
				ResetMinimumGapDisplayValue();
				ResetMaximumGapDisplayValue();
				ResetMaximumUncoupledLengthDisplayValue();
			}
			finally
			{
				EndDisplayValueBatchReset();
			}
		}

		/// <summary>
		/// Combines the five change flags reported by the selected rules.
		/// </summary>
		public override bool IsChanged => IsMinimumWidthChanged || IsMaximumWidthChanged || IsMinimumGapChanged || IsMaximumGapChanged || IsMaximumUncoupledLengthChanged;

		protected override void OnCurrentRuleChanged()
		{
			// Scope parts are refreshed before the layer filter is applied, since the layer rows
			// depend on the new rule.
			CurrentDataScopeParts?.NotifyCollectionChanged();
			OnPropertyChanged(nameof(CurrentDataScopeParts));
			OnCurrentRuleChangedImpl();
		}

		/// <summary>
		/// Makes sure a filter is stored, then either re-applies it, for the same rule with built
		/// rows, or loads the new rule and applies it, and revalidates in both cases. If the stored
		/// name matches no filter, it returns before validation.
		/// </summary>
		private void OnCurrentRuleChangedImpl()
		{
			// A rule with no stored filter gets one chosen by SelectFirstLayerFilterItem.
			if (string.IsNullOrEmpty(RuleData?.CurrentLayerFilterName))
			{
				SelectFirstLayerFilterItem();
			}

			var currentLayerFilter = layerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);
			if (currentLayerFilter == null)
			{
				return;
			}

			// The same rule, reached through a refresh, is only re-applied once its rows exist,
			// which avoids building them here ahead of LayerFilterItems.
			if (RuleData == null || currentRuleDataName == RuleData.Name)
			{
				if (CurrentDataDiffPairsRoutingParts != null)
				{
					SelectLayerFilter(currentLayerFilter);
				}
			}
			else
			{
				LoadCurrentDataByRuleData(currentLayerFilter);
			}
			ValidateCurrentRule();
		}

		/// <summary>
		/// Gets or sets the minimum width of the current rule data.
		/// </summary>
		public LengthValue CurrentDataMinimumWidth
		{
			// Reads and writes only the current data item, unlike MinimumWidth, whose setter
			// writes to every selected rule.
			get => GetPropertyValue(data => data.MinimumWidth);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					// The display reset is queued on commit like the rule-wide setter, since the
					// cached range covers the current data too.
					SetPropertyValue(data => data.MinimumWidth, value);
					EditingService.ExecuteOnCommit(this, x => x.ResetMinimumWidthDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets or sets the preferred width of the current rule data.
		/// </summary>
		public LengthValue CurrentDataPreferredWidth
		{
			get => GetPropertyValue(data => data.PreferredWidth);

			// Preferred width and gap write without a transaction or a display reset, since no
			// display value is registered for them.
			set => SetPropertyValue(data => data.PreferredWidth, value);
		}

		/// <summary>
		/// Gets or sets the maximum width of the current rule data.
		/// </summary>
		public LengthValue CurrentDataMaximumWidth
		{
			get => GetPropertyValue(data => data.MaximumWidth);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValue(data => data.MaximumWidth, value);
					EditingService.ExecuteOnCommit(this, x => x.ResetMaximumWidthDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets or sets the minimum gap of the current rule data.
		/// </summary>
		public LengthValue CurrentDataMinimumGap
		{
			get => GetPropertyValue(data => data.MinimumGap);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValue(data => data.MinimumGap, value);
					EditingService.ExecuteOnCommit(this, x => x.ResetMinimumGapDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets or sets the preferred gap of the current rule data.
		/// </summary>
		public LengthValue CurrentDataPreferredGap
		{
			get => GetPropertyValue(data => data.PreferredGap);

			set => SetPropertyValue(data => data.PreferredGap, value);
		}

		/// <summary>
		/// Gets or sets the maximum gap of the current rule data.
		/// </summary>
		public LengthValue CurrentDataMaximumGap
		{
			get => GetPropertyValue(data => data.MaximumGap);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValue(data => data.MaximumGap, value);
					EditingService.ExecuteOnCommit(this, x => x.ResetMaximumGapDisplayValue());
				});
			}
		}

		/// <summary>
		/// Gets or sets the maximum uncoupled length of the current rule data.
		/// </summary>
		public LengthValue CurrentDataMaximumUncoupledLength
		{
			get => GetPropertyValue(data => data.MaximumUncoupledLength);

			set
			{
				EditingService.DoInTransaction(() =>
				{
					SetPropertyValue(data => data.MaximumUncoupledLength, value);
					EditingService.ExecuteOnCommit(this, x => x.ResetMaximumUncoupledLengthDisplayValue());
				});
			}
		}

		public override string Name => "DiffPairsRouting";

		public override string Title => "Differential Pairs Routing";

		public override RuleClassType RuleClassType => RuleClassType.Routing;
	}
}
