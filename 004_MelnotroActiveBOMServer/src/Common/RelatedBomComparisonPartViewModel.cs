/*
 * A view model for one item in a related-BOM comparison. It sorts the item's parameter updates
 * into removed, added and changed lists, and builds lookup texts from changes to the manufacturer,
 * supplier and revision parameters. It also wraps the item's added and removed alternates in their
 * own view models. Commands apply diffs through ComparisonDiffsApplier, open component searches,
 * toggle the item's selection in the BOM, or open a health URL. Health data arrives through
 * InitFromHealthItem, which the constructor calls last and which can be called again. Every Can*
 * check reads IItem.Updates directly, so those checks reflect the item as it is at the time of the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Export.Contracts;
using JsonCompare = Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.Common;

public class RelatedBomComparisonPartViewModel : NotifyPropertyChangedBase
{
	public JsonCompare.IItem IItem { get; }

	public string? Designator { get; }
	public string? Comment { get; }

	public string? CompareMpnText { get; }
	public string? ExploreMpnText { get; }
	public string? ExploreSpnText { get; }
	public string? ExploreSuggestedText { get; }

	/// <summary>
	/// Nothing raises a change for this on its own, so it is refreshed only when InitFromHealthItem
	/// raises it explicitly.
	/// </summary>
	public bool IsAnyMenuCommandEnabled => CanCompareMpn() || CanExploreComponent() || CanExploreSuggestedComponent() || CanOpenInBomPortal();
	/// <summary>
	/// True only when both menu groups have an entry: at least one compare or explore entry, and
	/// the portal entry.
	/// </summary>
	public bool IsSeparatorVisible => (CanCompareMpn() || CanExploreComponent() || CanExploreSuggestedComponent()) && CanOpenInBomPortal();

	public int AddedParametersCount => AddedParameters.Count;
	public int ChangedParametersCount => ChangedParameters.Count;
	public int RemovedParametersCount => RemovedParameters.Count;

	public int AlternativesCount => Alternatives.Count;

	public JsonCompare.ModificationType ModificationType { get; }

	private IssueLevel issueLevel = IssueLevel.None;
	public IssueLevel IssueLevel
	{
		get => issueLevel;
		set => Set(ref issueLevel, value);
	}

	private string? issuesSummary;
	public string? IssuesSummary
	{
		get => issuesSummary;
		set => Set(ref issuesSummary, value);
	}

	private string? url;
	public string? Url
	{
		get => url;
		set => Set(ref url, value);
	}

	private bool isSelected;
	public bool IsSelected
	{
		get => isSelected;
		set => Set(ref isSelected, value);
	}

	public ICommand ApplyCommand { get; }

	public ICommand ApplySpecificCommand { get; }

	public ICommand CompareMpnCommand { get; }

	public ICommand ExploreComponentCommand { get; }

	public ICommand ExploreSuggestedComponentCommand { get; }

	public ICommand SelectComponentInBomCommand { get; }

	public ICommand OpenInBomPortalCommand { get; }

	/// <summary>
	/// Holds only updates whose old and new values are both non-empty, keyed without regard to
	/// case, so two keys that differ only in case make Add throw.
	/// </summary>
	private Dictionary<string, JsonCompare.IUpdateValue?> allChangedParameters = new(StringComparer.OrdinalIgnoreCase);

	public List<RelatedBomComparisonParameterViewModel> AddedParameters { get; } = [];
	public List<RelatedBomComparisonParameterViewModel> ChangedParameters { get; } = [];
	public List<RelatedBomComparisonParameterViewModel> RemovedParameters { get; } = [];

	public List<RelatedBomComparisonAlternativeViewModel> Alternatives { get; } = [];

	private readonly ComparisonDiffsApplier diffsApplier;
	private readonly IActiveBomManager? bomManager;
	private readonly Action<IEnumerable<IActiveBomCatalogItem>?, bool, RelatedBomComparisonPartViewModel>? setSelectedItems;
	private readonly Func<string, BomItem?>? getHealthBomItem;
	private readonly Func<string, string, BomItem?>? getAlternativeHealthBomItem;

	/// <summary>
	/// Filled lazily by the ApplyKind property and then reused, so the applier is queried only
	/// once.
	/// </summary>
	private ComparisonDiffsApplier.ApplyKind[]? applyKind;
	/// <summary>
	/// Built on first read of ApplyMenuItems and kept, so later reads return the same MenuItem
	/// instances.
	/// </summary>
	private List<MenuItem>? applyMenuItems;

	public RelatedBomComparisonPartViewModel(
		JsonCompare.IItem iitem,
		IActiveBomManager bomManager,
		Func<IProject?> getProject,
		Action<bool, bool> refreshCurrentBomChanges,
		Action<IEnumerable<IActiveBomCatalogItem>?, bool, RelatedBomComparisonPartViewModel> setSelectedItems,
		Func<string, BomItem?> getHealthBomItem,
		Func<string, string, BomItem?> getAlternativeHealthBomItem)
	{
		IItem = iitem;
		this.setSelectedItems = setSelectedItems;
		this.getHealthBomItem = getHealthBomItem;
		this.getAlternativeHealthBomItem = getAlternativeHealthBomItem;

		this.bomManager = bomManager;

		// When Parameters is null, Designator and Comment stay null; otherwise a missing
		// designator becomes an empty string.
		if (IItem.Parameters != null)
		{
			Designator = IItem.Parameters.TryGetValue("Designator", out var _designator)
				? _designator
				: string.Empty;

			if (IItem.Parameters.TryGetValue("Comment", out var _comment))
				Comment = _comment;

			// A missing or blank comment falls back to the localized placeholder name.
			if (string.IsNullOrWhiteSpace(Comment))
				Comment = Properties.Resources.NoComponentName;
		}

		// A null modification type becomes the enum's zero value.
		ModificationType = IItem.ModificationType.GetValueOrDefault();

		// Without updates, the three parameter lists stay empty and the four lookup texts stay
		// null.
		if (IItem?.Updates is not null)
		{
			Dictionary<string, JsonCompare.IUpdateValue?> removedParameters = [];
			Dictionary<string, JsonCompare.IUpdateValue?> addedParameters = [];

			// Empty NewValue wins first, so an update with both values empty counts as removed.
			// Example: "10k"→"" is removed, ""→"10k" is added, and "10k"→"12k" is changed.
			foreach (var update in IItem.Updates.Where(update => update.Value is not null))
			{
				if (string.IsNullOrEmpty(update.Value!.NewValue))
					removedParameters.Add(update.Key, update.Value);
				else if (string.IsNullOrEmpty(update.Value.OldValue))
					addedParameters.Add(update.Key, update.Value);
				else
					allChangedParameters.Add(update.Key, update.Value);
			}

			RemovedParameters.AddRange(CreateParameterViewModels(removedParameters, JsonCompare.ModificationType.Removed));
			AddedParameters.AddRange(CreateParameterViewModels(addedParameters, JsonCompare.ModificationType.Added));
			ChangedParameters.AddRange(CreateParameterViewModels(allChangedParameters, JsonCompare.ModificationType.Changed));

			CompareMpnText = GetCompareMpnText();
			ExploreMpnText = GetExploreMpnText();
			ExploreSpnText = GetExploreSpnText();
			ExploreSuggestedText = GetExploreSuggestedText();
		}

		if (IItem?.Alternates is not null)
		{
			// Alternates with any other modification type are dropped, and the rest are ordered by
			// the enum's numeric value.
			Alternatives.AddRange(
				IItem.Alternates
					.Where(alt => alt.ModificationType == JsonCompare.ModificationType.Added || alt.ModificationType == JsonCompare.ModificationType.Removed)
					.OrderBy(alternative => alternative.ModificationType)
					.Select(alternate => new RelatedBomComparisonAlternativeViewModel(IItem, alternate, bomManager, getProject, refreshCurrentBomChanges, getAlternativeHealthBomItem))
			);
		}

		// After an apply, the refresh callback runs with the arguments (false, true).
		diffsApplier = new ComparisonDiffsApplier(iitem, bomManager, getProject, () => refreshCurrentBomChanges?.Invoke(false, true));

		// Parameter names listed in ParametersExcludedFromDisplaying are left out of the lists,
		// matched without regard to case.
		IEnumerable<RelatedBomComparisonParameterViewModel> CreateParameterViewModels(Dictionary<string, JsonCompare.IUpdateValue?> parameters, JsonCompare.ModificationType modificationType)
		{
			return parameters
				.Where(p => !RelatedBomHelper.ParametersExcludedFromDisplaying.Contains(p.Key, StringComparer.OrdinalIgnoreCase))
				.Select(p => new RelatedBomComparisonParameterViewModel(p.Key, p.Value!.OldValue, p.Value.NewValue, modificationType));
		}

		// CanApply and Apply read ApplyKind, which calls diffsApplier, so the commands must be
		// created after the applier.
		ApplyCommand = new SimpleCommand(Apply, CanApply);
		ApplySpecificCommand = new RelayCommand<ComparisonDiffsApplier.ApplyKind>(ApplySpecific);
		CompareMpnCommand = new SimpleCommand(CompareMpn, CanCompareMpn);
		ExploreComponentCommand = new SimpleCommand(ExploreComponent, CanExploreComponent);
		ExploreSuggestedComponentCommand = new SimpleCommand(ExploreSuggestedComponent, CanExploreSuggestedComponent);
		SelectComponentInBomCommand = new SimpleCommand(SelectComponentInBom);
		OpenInBomPortalCommand = new SimpleCommand(OpenInBomPortal, CanOpenInBomPortal);

		// Runs last because it walks Alternatives and raises notifications for the properties that
		// depend on the commands.
		InitFromHealthItem();
	}

	private bool CanApply() => ApplyKind.Length != 0;

	private void Apply()
	{
		// The plain apply uses the first remaining kind, in the order that GetApplyKind returns.
		if (ApplyKind.Length != 0)
			ApplySpecific(ApplyKind.First());
	}

	private void ApplySpecific(ComparisonDiffsApplier.ApplyKind kind)
	{
		diffsApplier.Apply(kind);
	}

	private ComparisonDiffsApplier.ApplyKind[] ApplyKind
	{
		get
		{
			if (applyKind == null)
			{
				// The two alternate kinds are removed from this part's apply options.
				var alternateKinds = new[] { ComparisonDiffsApplier.ApplyKind.DeleteAlternates, ComparisonDiffsApplier.ApplyKind.AddAlternates };
				applyKind = diffsApplier.GetApplyKind().Except(alternateKinds).ToArray();
			}

			return applyKind;
		}
	}

	/// <summary>
	/// The extended menu appears only when more than one kind remains after that filtering.
	/// </summary>
	public bool IsExtendedApplyEnabled => ApplyKind.Length > 1;

	/// <summary>
	/// Each menu item passes its own kind as the parameter to ApplySpecificCommand.
	/// </summary>
	public List<MenuItem> ApplyMenuItems => applyMenuItems ??= IsExtendedApplyEnabled
		? ApplyKind.Select(kind => new MenuItem
		{
			Header = ComparisonDiffsHelper.DisplayName(kind),
			CommandParameter = kind,
			Command = ApplySpecificCommand
		}).ToList()
		: [];

	private void CompareMpn()
	{
		RelatedBomHelper.CompareInMPS(CompareMpnText);
	}

	private bool CanCompareMpn() => ModificationType == JsonCompare.ModificationType.Changed && !string.IsNullOrEmpty(CompareMpnText);

	private void ExploreComponent()
	{
		if (!string.IsNullOrEmpty(ExploreMpnText))
		{
			RelatedBomHelper.OpenInMPS(ExploreMpnText);
			return;
		}

		// The manufacturer text takes priority, and the supplier text is used only when the
		// manufacturer text is empty.
		if (!string.IsNullOrEmpty(ExploreSpnText))
			RelatedBomHelper.OpenInMPS(ExploreSpnText);
	}

	private bool CanExploreComponent()
	{
		// Exploring is hidden when a compare text exists and RevisionGUID changed at the same
		// time.
		var isRevisionChanged = GetChangedParameterValue("RevisionGUID", out _, out _);
		var hasCompareMpnText = !string.IsNullOrEmpty(CompareMpnText);

		return ModificationType == JsonCompare.ModificationType.Changed
			&& (!string.IsNullOrEmpty(ExploreMpnText) || !string.IsNullOrEmpty(ExploreSpnText))
			&& !(hasCompareMpnText && isRevisionChanged);
	}

	private void ExploreSuggestedComponent()
	{
		RelatedBomHelper.OpenInComponents(ExploreSuggestedText);
	}

	private bool CanExploreSuggestedComponent() => ModificationType == JsonCompare.ModificationType.Changed && !string.IsNullOrEmpty(ExploreSuggestedText);

	private void SelectComponentInBom()
	{
		// For an Added item the lookups are skipped, so an empty list is passed on.
		IEnumerable<IActiveBomCatalogItem>? items = new List<IActiveBomCatalogItem>();

		if (ModificationType != JsonCompare.ModificationType.Added)
		{
			items = ComparisonExtensions.GetBomCatalogItemsByComparisonItemInstances(IItem, bomManager);

			// When the lookup against BOM catalog items finds nothing, it falls back to plain
			// catalog items.
			if (items == null || !items.Any())
				items = ComparisonExtensions.GetCatalogItemsByComparisonItemInstances(IItem, bomManager);
		}

		// Each call toggles the selection, and the callback receives the new state together with
		// this view model.
		IsSelected = !IsSelected;
		setSelectedItems?.Invoke(items, IsSelected, this);
	}

	private string GetCompareMpnText()
	{
		List<string> lines = [];

		// Scans manufacturer slots 0 to 3 and stops at the first slot whose name or part number
		// changed. An unchanged half falls back to its current value. Example: at slot 1 the part
		// number goes from "A1" to "A2" and the name stays "Acme", which gives "A1 Acme" and "A2
		// Acme".
		for (int depth = 0; depth < 4; depth++)
		{
			var nameParameter = ParameterName.Manufacturer.Name(depth);
			var partNumberParameter = ParameterName.Manufacturer.PartNumber(depth);

			var isNameChanged = GetChangedParameterValue(nameParameter, out var oldName, out var newName);
			var isPartNumberChanged = GetChangedParameterValue(partNumberParameter, out var oldPartNumber, out var newPartNumber);

			if (isNameChanged || isPartNumberChanged)
			{
				lines.Add(oldPartNumber + " " + oldName);
				lines.Add(newPartNumber + " " + newName);
				break;
			}
		}

		// The list holds either zero or two lines, so a count of one or less means no slot
		// changed.
		return lines.Count <= 1 ? string.Empty : string.Join("\n", lines);
	}

	private string GetExploreMpnText()
	{
		GetChangedNameAndPartNumber(ParameterName.Manufacturer.Name, ParameterName.Manufacturer.PartNumber,
			out var isNameChanged, out var newName, out var isPartNumberChanged, out var newPartNumber);

		// The new part number and the new name must both be non-empty, even if only one of them
		// changed.
		if (!(isNameChanged || isPartNumberChanged) || string.IsNullOrEmpty(newPartNumber) || string.IsNullOrEmpty(newName))
			return string.Empty;

		return newPartNumber + " " + newName;
	}

	private string GetExploreSpnText()
	{
		GetChangedNameAndPartNumber(ParameterName.Supplier.Name, ParameterName.Supplier.PartNumber,
			out var isNameChanged, out var newName, out var isPartNumberChanged, out var newPartNumber);

		if (!(isNameChanged || isPartNumberChanged) || string.IsNullOrEmpty(newPartNumber) || string.IsNullOrEmpty(newName))
			return string.Empty;

		return newPartNumber + " " + newName;
	}

	private string GetExploreSuggestedText()
	{
		// A suggestion exists only when Revision ID and RevisionGUID both changed, and it returns
		// the new Revision ID.
		var isRevisionIdChanged = GetChangedParameterValue("Revision ID", out _, out var newRevisionId);
		var isRevisionGuidChanged = GetChangedParameterValue("RevisionGUID", out _, out _);

		if (!(isRevisionGuidChanged && isRevisionIdChanged) || string.IsNullOrEmpty(newRevisionId))
			return string.Empty;

		return newRevisionId;
	}

	/// <summary>
	/// Name and part number are read from the same slot, the first one that changed.
	/// </summary>
	private void GetChangedNameAndPartNumber(Func<int, string> name, Func<int, string> partNumber,
		out bool isNameChanged, out string? newName, out bool isPartNumberChanged, out string? newPartNumber)
	{
		isNameChanged = isPartNumberChanged = false;
		newName = newPartNumber = null;

		for (int depth = 0; depth < 4; depth++)
		{
			// Both flags are overwritten on every pass, so a scan with no change ends holding slot
			// 3's unchanged state and current values.
			isNameChanged = GetChangedParameterValue(name(depth), out _, out newName);
			isPartNumberChanged = GetChangedParameterValue(partNumber(depth), out _, out newPartNumber);

			if (isNameChanged || isPartNumberChanged)
				break;
		}
	}

	/// <summary>
	/// Starts from slot 0's current value and takes the old and new values of the first slot that
	/// changed.
	/// </summary>
	private bool GetChangedParameterValueWithDepth(Func<int, string> parameterName, out string? oldValue, out string? newValue)
	{
		var isChanged = false;

		RelatedBomHelper.TryGetParameterValue(IItem, parameterName(0), out var value);
		oldValue = newValue = value;

		for (int depth = 0; depth < 4; depth++)
		{
			if (GetChangedParameterValue(parameterName(depth), out var changedOldValue, out var changedNewValue))
			{
				isChanged = true;
				oldValue = changedOldValue;
				newValue = changedNewValue;
				break;
			}
		}

		return isChanged;
	}

	private bool GetChangedParameterValue(string parameterName, out string? oldValue, out string? newValue)
	{
		// Only updates with non-empty old and new values count as changes. When Updates is null,
		// the ?? yields a default pair whose Value is null.
		var update = IItem.Updates?.FirstOrDefault(u =>
			u.Value is not null
			&& !string.IsNullOrEmpty(u.Value.OldValue)
			&& !string.IsNullOrEmpty(u.Value.NewValue)
			&& string.Equals(parameterName, u.Key, StringComparison.OrdinalIgnoreCase)) ?? default;

		var isChanged = update.Value is not null
			&& !string.IsNullOrEmpty(update.Key)
			&& !string.IsNullOrEmpty(update.Value.OldValue)
			&& !string.IsNullOrEmpty(update.Value.NewValue);

		if (isChanged)
		{
			oldValue = update.Value!.OldValue;
			newValue = update.Value.NewValue;
			return true;
		}

		// When there is no real change, both outputs hold the item's current value and the method
		// returns false.
		RelatedBomHelper.TryGetParameterValue(IItem, parameterName, out var value);
		oldValue = newValue = value;
		return false;
	}

	public void InitFromHealthItem()
	{
		// Looks up health data by the first instance's designator, and passes null when there are
		// no instances.
		var healthItem = getHealthBomItem?.Invoke(IItem.Instances.FirstOrDefault()?.Designator!);

		if (healthItem is not null)
		{
			IssueLevel = RelatedBomHelper.GetIssueLevel(healthItem);
			IssuesSummary = RelatedBomHelper.GetIssuesSummary(healthItem);
			Url = healthItem.CrossProbeUrl;

			// Makes WPF re-run CanExecute, because CanOpenInBomPortal depends on the Url just set.
			CommandManager.InvalidateRequerySuggested();
			RaisePropertyChanged(nameof(IsAnyMenuCommandEnabled));
			RaisePropertyChanged(nameof(IsSeparatorVisible));
		}

		// The alternatives refresh their own health data even when this part has none.
		foreach (var alternative in Alternatives)
			alternative.InitFromHealthItem();
	}

	private void OpenInBomPortal()
	{
		RelatedBomHelper.OpenPartialUrl(Url);
	}

	/// <summary>
	/// Removed items never open in the portal, because only Added and Changed pass this check.
	/// </summary>
	private bool CanOpenInBomPortal() => !string.IsNullOrEmpty(Url)
		&& (ModificationType == JsonCompare.ModificationType.Added || ModificationType == JsonCompare.ModificationType.Changed);
}
