/*
 * Builds and maintains the columns of a bill-of-materials grid for each view mode: a per-mode map
 * of columns keyed by parameter name, the ordered visible list for each mode, user-defined custom
 * columns, and the set offered for selection. Construction and NotifyManagerOptionsChanged load
 * saved options from the BOM manager. Visibility, alias and custom-column edits are queued on the
 * Changing scope and written back to the manager's options. Update registers columns from BOM
 * parameters, initial defaults, custom columns and the solution, variant and item-detail sections,
 * then UpdateTotalityLists prunes obsolete columns and rebuilds the available set and All. The
 * initializing flag suppresses change events and modification marks while options load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Server.Columns.Core;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.SupplyChain.Views;

namespace Melnotro.ActiveBOM.Server.Columns;

/// <summary>
/// Central column model for one BomViewModel; nested section classes describe the generated
/// solution, variant and item-detail columns and register them through byParameters and
/// MakeVisible.
/// </summary>
public class BomColumnsSetup : NotifyPropertyChangedBase, IConfigurableColumnSet
{
	/// <summary>
	/// Band header given to ordinary parameter columns, custom columns, the line-number column and
	/// the item-details section.
	/// </summary>
	public const string ItemDetailsBandTitle = "Item Details";

	/// <summary>
	/// User aliases keyed by column IdName; merged from saved options and written back by
	/// SendBackAliasesToManager.
	/// </summary>
	private readonly Dictionary<string, string> aliases;
	/// <summary>
	/// Columns known per view mode, keyed by parameter name; lookups take a mode, while some
	/// registrations use the mode-less EnsureContains overload.
	/// </summary>
	private readonly ModeDependedColumnsDictionary byParameters;
	/// <summary>
	/// True during construction and option reloads; the Changing callback returns early, and the
	/// SendBack methods skip Bom.NotifyModified while it is set.
	/// </summary>
	private bool initializing;

	public SpecialColumnsSettings SpecialColumns { get; }


	/// <summary>
	/// Index 0 gives "Primary Solution"; with 2 solutions, index 1 gives "Secondary Solution"; with
	/// 3 solutions, indexes 1 and 2 give "Secondary Solution 1" and "Secondary Solution 2".
	/// </summary>
	private static string ComposeSolutionHeader(int index, int solutionsTotal)
	{
		if (index == 0)
			return "Primary Solution";
		if (solutionsTotal == 2)
			return "Secondary Solution";

		return $"Secondary Solution {index}";
	}

	/// <summary>
	/// Nestable update scope used by nearly every mutating method; OnOccurred records a change, and
	/// InvokeOnceEnded queues a callback registered against the scope.
	/// </summary>
	private BeginEndUpdate<BomColumnsSetup> Changing { get; }

	/// <summary>
	/// Columns shown in the column chooser; replaced as a whole in UpdateTotalityLists only when
	/// its content differs.
	/// </summary>
	private Dictionary<string, BomColumn> available = new Dictionary<string, BomColumn>();

	/// <summary>
	/// Changing is created first because Update and SetVisibleDefaults open scopes on it;
	/// initializing stays true until the end so the initial build raises no Changed event.
	/// </summary>
	public BomColumnsSetup(BomViewModel owner)
	{
		initializing = true;
		// Outside initialization, a recorded change defers InvokeChangedEvents until the BOM's own
		// Changing scope ends, so a batch of edits on the BOM yields a single round of
		// notifications.
		Changing = new BeginEndUpdate<BomColumnsSetup>(this, (_, _) =>
		{
			if (initializing)
				return;

			owner.Bom.Changing.InvokeOnceEnded(InvokeChangedEvents);
		});

		BomViewModel = owner;
		Bom = owner.Bom;
		Bom.PropertyChanged += Bom_PropertyChanged;
		Bom.Changed += Bom_Changed;

		byParameters = new ModeDependedColumnsDictionary();
		All = new ObservableCollectionEx<BomColumn>();
		// Any replacement of All is surfaced as a property change of All for bindings.
		All.CollectionChanged += (_, _) => OnPropertyChanged(nameof(All));

		SpecialColumns = new SpecialColumnsSettings(this);
		VisibleColumns = new ModeDependedColumnSet();
		CustomColumns = new CustomColumnsSet();
		// A header is treated as free when no column in All currently uses it as its Header.
		NameUniqueness = new NameUniqueness(n => All.All(c => c.Header != n));
		aliases = new Dictionary<string, string>();

		// A visibility edit queues the write-back of visible columns to the manager and records a
		// change.
		VisibleColumns.Changed += (_, _) =>
		{
			Changing.InvokeOnceEnded(SendBackVisibilitiesToManager);
			Changing.OnOccurred();
		};
		CustomColumns.Changed += (_, _) => OnCustomColumnsOnChanged();
		// Only edits to header or parameter names rebuild the lists; other property changes, such
		// as width, do not.
		CustomColumns.ItemChanged += (sender, e) =>
		{
			var propertyName = e.PropertyName;
			if (propertyName == "Header" || propertyName == "DefaultHeader" || propertyName == "ParameterName")
				OnCustomColumnsOnChanged();
		};

		// Update must run before SetVisibleDefaults because the defaults are looked up in
		// byParameters. Options are applied last so saved visible lists replace the defaults.
		using (Changing.BeginEnd())
		{
			Update();
			foreach (var mode in BomViewModes.All)
				SetVisibleDefaults(mode);
			UpdateOptionsFrom(Bom.Manager);
		}

		initializing = false;
	}

	/// <summary>
	/// Reloads options from the manager with initializing set, so the reload raises no Changed
	/// event and does not mark the BOM modified; the finally block resets the flag even if loading
	/// throws.
	/// </summary>
	public void NotifyManagerOptionsChanged()
	{
		initializing = true;
		try
		{
			UpdateOptionsFrom(Bom.Manager);
		}
		finally
		{
			initializing = false;
		}
	}

	public BomViewModel BomViewModel { get; }
	public BillOfMaterials Bom { get; }
	public CustomColumnsSet CustomColumns { get; }
	public ModeDependedColumnSet VisibleColumns { get; }
	public ObservableCollectionEx<BomColumn> All { get; }

	public IEnumerable<BomColumn> Availables => available.Values;

	/// <summary>
	/// Returns an empty sequence until the BOM is initialized and hides columns whose CanBeVisible
	/// is false. The setter replaces the visible list of the current mode only.
	/// </summary>
	public IEnumerable<IColumn> CurrentlyVisibleColumns
	{
		get
		{
			if (!Bom.Initialized)
				return Enumerable.Empty<IColumn>();

			return VisibleColumns[Bom.ViewMode].AsEnumerable().Where(c => c.CanBeVisible).ToList();
		}
		set
		{
			VisibleColumns.Set(Bom.ViewMode, value.Cast<BomColumn>().ToList());
			OnPropertyChanged(nameof(CurrentlyVisibleColumns));
		}
	}

	public event EventHandler? Changed;

	/// <summary>
	/// Converts each column to its saved form, IdName plus width; a null width stays null, and
	/// other widths go through an int cast.
	/// </summary>
	private static IEnumerable<GridColumnInfo> ToOptions(IEnumerable<BomColumn> columns) =>
		columns
			.Select(col => new { col, width = col.Width.HasValue ? (int)col.Width.Value : (int?)null })
			.Select(a => new GridColumnInfo(a.col.IdName, a.width));

	/// <summary>
	/// Keeps an existing alias. For example, a "Comment" column with no alias receives "Name".
	/// </summary>
	private static void ApplyDefaultsTo(BomColumn col)
	{
		if (defaultAliases.TryGetValue(col.IdName, out var alias))
			col.Alias = col.Alias ?? alias;
	}

	/// <summary>
	/// Loads custom columns, aliases and per-mode visible lists from the manager options, all
	/// inside one Changing scope.
	/// </summary>
	private void UpdateOptionsFrom(IActiveBomManager bomManager)
	{
		var options = bomManager.Options;
		using (Changing.BeginEnd())
		{
			// Replaces the custom columns with the saved ones, each with its saved width under the
			// Item Details band.
			CustomColumns.Assign(options.CustomColumns.Select(o => new BomParameterColumn(this, o.Item1, true)
			{
				Width = o.Item2,
				ParentHeader = ItemDetailsBandTitle,
			}));
			// Runs after custom columns are assigned so that they are registered in byParameters.
			Update();

			// Saved aliases overwrite entries with the same key, but keys absent from the options
			// stay in the dictionary.
			foreach (var alias in options.ColumnsAliases)
				aliases[alias.Item1] = alias.Item2;

			foreach (var mode in BomViewModes.All)
			{
				var columnInfos = options.VisibleColumns[mode];
				// A mode with an empty saved list keeps its current visible columns, for example
				// the defaults set in the constructor.
				if (!columnInfos.Any())
					continue;

				var columns = new List<BomColumn>();
				foreach (var col in columnInfos)
				{
					BomColumn column;
					// Resolution order: the mode's known column, then a custom column with that
					// name, otherwise a new column is created for that mode, so saved columns for
					// parameters not currently present still reappear.
					if (!byParameters.TryGet(mode, col.ColumnParameterName, out column)
						&& !CustomColumns.TryGetByName(col.ColumnParameterName, out column))
					{
						column = byParameters.EnsureContains(mode, col.ColumnParameterName, () => CreateColumn(col.ColumnParameterName, ItemDetailsBandTitle));
					}

					// The saved width is written onto the column object itself; a null saved width
					// clears it.
					column.Width = col.Width;
					columns.Add(column);
				}

				VisibleColumns.Set(mode, columns);
			}
		}
	}

	/// <summary>
	/// Creates a non-custom parameter column. When the name matches a part extra-data definition,
	/// its display name comes from the alias info or the provider alias, and its band becomes a
	/// solution header, which overrides parentHeader. A missing solution index counts as 0, giving
	/// "Primary Solution".
	/// </summary>
	private BomParameterColumn CreateColumn(string paramName, string? parentHeader = null)
	{
		var column = new BomParameterColumn(this, paramName, false);
		if (parentHeader != null)
			column.ParentHeader = parentHeader;

		var extraDataProvider = Bom.Manager.Catalog.PartExtraDataProvider;
		if (extraDataProvider.ParameterDefinitions.Find(paramName, true) != null)
		{
			var aliasInfo = extraDataProvider.GetParameterAliasInfo(paramName);
			column.DisplayName = aliasInfo?.NameAlias ?? extraDataProvider.GetParameterAlias(paramName);
			column.ParentHeader = ComposeSolutionHeader(aliasInfo?.SolutionIdx ?? 0, Bom.SolutionsPerItem);
		}

		ApplyDefaultsTo(column);
		return column;
	}

	/// <summary>
	/// Raised after a batch of changes; besides Changed, it refreshes the three bindable views of
	/// the column lists.
	/// </summary>
	private void InvokeChangedEvents()
	{
		Changed?.Invoke(this, EventArgs.Empty);
		OnPropertyChanged(nameof(Availables));
		OnPropertyChanged(nameof(VisibleColumns));
		OnPropertyChanged(nameof(CurrentlyVisibleColumns));
	}

	/// <summary>
	/// Defers the rebuild until the BOM's change scope ends, so several property changes in one
	/// batch cause one Update.
	/// </summary>
	private void OnNeedUpdate()
	{
		Bom.Changing.InvokeOnceEnded(Update);
	}

	/// <summary>
	/// EnsureContains leaves existing entries alone, so columns already registered keep their
	/// widths, aliases and settings. Special sections are applied before the totality lists so that
	/// their columns are included.
	/// </summary>
	private void Update()
	{
		using (Changing.BeginEnd())
		{
			byParameters.EnsureContains("Line #", () => new LineNumberColumn(this) { ParentHeader = ItemDetailsBandTitle });

			foreach (var col in CustomColumns)
				byParameters.EnsureContains(col.ParameterName, () => col);

			// Parameters come from the BOM plus the initial defaults of the current view mode,
			// filtered by license.
			foreach (var paramName in GetAvailableParameters(Bom.ViewMode))
				byParameters.EnsureContains(paramName, () => CreateColumn(paramName, ItemDetailsBandTitle));

			SpecialColumns.ApplyTo(this);
			UpdateTotalityLists();
		}
	}

	/// <summary>
	/// Prunes obsolete columns, then recomputes the available set and All from byParameters and the
	/// visible lists.
	/// </summary>
	private void UpdateTotalityLists()
	{
		using (Changing.BeginEnd())
		{
			var isComponentsLifecycleAllowed = Bom.Manager.Repository.IsComponentsLifecycleAllowed;

			// Custom columns still in All but no longer in CustomColumns have their stored values
			// dropped from every component's custom parameters.
			var removedCustomParameters = All.Where(IsRemovedCustomColumn).Select(c => c.FiledName).ToList();
			if (removedCustomParameters.Any())
			{
				foreach (var component in Bom.Manager.Schema.Components)
					removedCustomParameters.ForEach(paramName => component.CatalogItem.AsActiveBom().CustomParameters.Remove(paramName));
			}

			// Obsolete means a removed custom column, or "Revision State" when component lifecycle
			// is not allowed.
			bool IsObsolete(BomColumn c) =>
				IsRemovedCustomColumn(c) || !IsParameterAllowedByLicense(isComponentsLifecycleAllowed, c.FiledName);

			byParameters.Remove(IsObsolete);
			VisibleColumns.Remove(IsObsolete);

			// Later writes win: custom columns keyed by ParameterName, then current-mode columns
			// that have data, then visible columns. This way every visible column is available
			// even without data.
			var newAvailable = new Dictionary<string, BomColumn>();
			foreach (var column in CustomColumns)
				newAvailable[column.ParameterName] = column;

			foreach (var column in byParameters[Bom.ViewMode])
			{
				if (column.IsDataAvailable)
					newAvailable[column.IdName] = column;
			}

			foreach (var column in VisibleColumns[Bom.ViewMode].AsEnumerable())
				newAvailable[column.IdName] = column;

			// All is keyed by DefaultHeader across every mode, so columns sharing a default header
			// collapse to the last one enumerated.
			var allColumns = new Dictionary<string, BomColumn>();
			foreach (var column in BomViewModes.All.SelectMany(mode => byParameters[mode]))
				allColumns[column.DefaultHeader] = column;

			// Only a real content difference replaces the set and records a change, which avoids
			// redundant Changed events.
			if (!newAvailable.ContentEquals(available))
			{
				available = newAvailable;
				Changing.OnOccurred();
			}

			All.AssignBulk(allColumns.Values);
		}
	}

	/// <summary>
	/// A column is counted as removed custom when it is marked custom but is not in CustomColumns.
	/// </summary>
	private bool IsRemovedCustomColumn(BomColumn c) => c.IsCustomColumn && !CustomColumns.Contains(c);

	/// <summary>
	/// Example: for a single-board project with no vault-linked components and no managed-project
	/// GUID, Base mode yields "Line #", "Comment", "Description", "Designator" and "Quantity".
	/// </summary>
	private IEnumerable<string> GetInitiallyVisibleColumns(ActiveBomViewMode mode)
	{
		var columns = initiallyVisibleColumns[mode];
		bool hasVaultComponents = Bom.Manager.Schema.Components.Any(c => c.CatalogItem.LinkedToVault);
		bool isMultiboardProject = Bom.Manager.Repository.IsMultiboardProject;
		bool isManagedProject = !string.IsNullOrEmpty(Bom.Project?.DM_ManagedProjectGUID());

		IEnumerable<string> result = hasVaultComponents || isManagedProject
			? columns
			: columns.Where(c => !initiallyVisibleColumnsManagedOnly.Contains(c));

		if (!isMultiboardProject)
			return result.Where(c => !initiallyVisibleColumnsMbaOnly.Contains(c));

		return result;
	}

	/// <summary>
	/// Union removes names that appear both as BOM parameters and as defaults.
	/// </summary>
	private IEnumerable<string> GetAvailableParameters(ActiveBomViewMode mode)
	{
		var isComponentLifecycleAllowed = Bom.Manager.Repository.IsComponentsLifecycleAllowed;
		return Bom.Parameters
			.Select(p => p.Name)
			.Union(GetInitiallyVisibleColumns(mode))
			.Where(name => IsParameterAllowedByLicense(isComponentLifecycleAllowed, name));
	}

	/// <summary>
	/// Only "Revision State" is gated; every other name passes.
	/// </summary>
	private bool IsParameterAllowedByLicense(bool isComponentLifecycleAllowed, string parameterName) =>
		parameterName != "Revision State" || isComponentLifecycleAllowed;

	/// <summary>
	/// Default visible list for a mode: the initial defaults that exist in byParameters, then the
	/// initially visible solution columns, and, in Variants mode only, the variant columns. From
	/// adds any column it creates to available.
	/// </summary>
	private void SetVisibleDefaults(ActiveBomViewMode mode)
	{
		using (Changing.BeginEnd())
		{
			var columns = new List<BomColumn>();
			foreach (var paramName in GetInitiallyVisibleColumns(mode))
			{
				if (byParameters.TryGet(mode, paramName, out var column))
					columns.Add(column);
			}

			columns.AddRange(SpecialColumns.Solutions.Sections.SelectMany(s => s.From(this, available, true)));
			if (mode == ActiveBomViewMode.Variants)
				columns.AddRange(SpecialColumns.Variants.From(this, available, true));

			VisibleColumns.Set(mode, columns);
		}
	}

	/// <summary>
	/// Only these BOM properties affect which columns exist; the rebuild is deferred through
	/// OnNeedUpdate.
	/// </summary>
	private void Bom_PropertyChanged(object? sender, PropertyChangedEventArgs args)
	{
		switch (args.PropertyName)
		{
			case "ViewMode":
			case "SolutionsPerItem":
			case "SuppliersPerSolution":
			case "IncludePcbParameters":
			case "Parameters":
			case "IncludeDatabaseParameters":
			case "IncludeVaultParameters":
				OnNeedUpdate();
				break;
		}
	}

	/// <summary>
	/// Any BOM change is recorded so the Changing callback can raise Changed once the scope ends.
	/// </summary>
	private void Bom_Changed(object? sender, EventArgs e)
	{
		Changing.OnOccurred();
	}

	/// <summary>
	/// Each column not yet visible is inserted after the last visible column with the same
	/// ParentHeader, else appended. Example: [A(Item Details), B(Primary), C(Item Details)] plus
	/// D(Primary) gives [A, B, D, C]. With resetWidths, widths are cleared first.
	/// </summary>
	private void MakeVisible(IEnumerable<BomColumn> columns, ActiveBomViewMode? forMode, bool resetWidths = false)
	{
		columns = columns.Distinct().ToList();
		if (resetWidths)
			columns.ForEach(c => c.Width = null);

		var mode = forMode ?? Bom.ViewMode;
		var newVisible = VisibleColumns[mode].AsEnumerable().ToList();
		foreach (var col in columns)
		{
			if (newVisible.Contains(col))
				continue;

			int lastOfGroup = newVisible.FindLastIndex(existing => col.ParentHeader == existing.ParentHeader);
			if (lastOfGroup >= 0)
				newVisible.Insert(lastOfGroup + 1, col);
			else
				newVisible.Add(col);
		}

		newVisible.AddRange(columns.Where(c => !newVisible.Contains(c)));
		VisibleColumns.Set(mode, newVisible);
	}

	/// <summary>
	/// Inserts into the current mode next to insertAfter, or at the first position when insertAfter
	/// is null.
	/// </summary>
	public void MakeVisible(BomColumn column, BomColumn? insertAfter)
	{
		VisibleColumns.Insert(Bom.ViewMode, insertAfter != null ? ColumnPosition.NextTo(insertAfter) : ColumnPosition.First, column);
	}

	public void EnsureVisible(string bomParameter, ColumnPosition position)
	{
		SetVisible(bomParameter, true, position);
	}

	/// <summary>
	/// Showing runs Update first so the column exists, then inserts it in every mode that knows the
	/// parameter, by default at the end. Hiding removes parameter columns with that name through
	/// the predicate overload.
	/// </summary>
	public void SetVisible(string bomParameter, bool visible, ColumnPosition? position = null)
	{
		if (visible)
		{
			Update();
			foreach (var mode in BomViewModes.All)
			{
				if (byParameters.TryGet(mode, bomParameter, out var column))
					VisibleColumns.Insert(mode, position ?? ColumnPosition.Last, column);
			}
		}
		else
		{
			VisibleColumns.Remove(c => (c as BomParameterColumn)?.ParameterName == bomParameter);
		}
	}

	/// <summary>
	/// Acts on the current mode only and returns the result reported by the visible set.
	/// </summary>
	public bool SetVisible(BomColumn column, bool visible)
	{
		if (!visible)
			return VisibleColumns.Remove(Bom.ViewMode, column);

		return VisibleColumns.Insert(Bom.ViewMode, ColumnPosition.Last, column);
	}

	/// <summary>
	/// All three conditions must hold; an uninitialized BOM reports false.
	/// </summary>
	public bool GetVisible(BomColumn column) =>
		Bom.Initialized && VisibleColumns[Bom.ViewMode].Contains(column) && column.CanBeVisible;

	public NameUniqueness NameUniqueness { get; }

	/// <summary>
	/// The suffix passed to Ensure is one more than the current number of custom columns; for
	/// example, 2 existing custom columns give 3.
	/// </summary>
	public string ComposeNewCustomColumnName(string prefix = "Custom column")
	{
		int customColumnsCount = All.Count(col => col.IsCustomColumn);
		return NameUniqueness.Ensure(prefix, customColumnsCount + 1);
	}

	/// <summary>
	/// The name is made unique against BOM parameter names, and the column is registered in every
	/// mode before the lists are rebuilt.
	/// </summary>
	public BomParameterColumn CreateCustomColumn(string? desiredName = null)
	{
		var name = Bom.ParameterNameUniqueness.Ensure(desiredName ?? ComposeNewCustomColumnName(), null);
		var column = new BomParameterColumn(this, name, true) { ParentHeader = ItemDetailsBandTitle };
		CustomColumns.Add(column);
		foreach (var mode in BomViewModes.All)
			byParameters.Set(mode, column.ParameterName, column);

		UpdateTotalityLists();
		return column;
	}

	/// <summary>
	/// An empty value removes the alias. An unchanged value, or clearing a missing alias, returns
	/// without queuing a write-back or recording a change.
	/// </summary>
	public void SetAlias(BomColumn bomColumn, string value)
	{
		var key = bomColumn.IdName;
		if (string.IsNullOrEmpty(value))
		{
			if (!aliases.ContainsKey(key))
				return;

			aliases.Remove(key);
		}
		else
		{
			if (aliases.TryGetValue(key, out var existing) && value == existing)
				return;

			aliases[bomColumn.IdName] = value;
		}

		Changing.InvokeOnceEnded(SendBackAliasesToManager);
		Changing.OnOccurred();
	}

	public bool TryGetAlias(BomColumn bomColumn, out string? alias) =>
		aliases.TryGetValue(bomColumn.IdName, out alias);

	/// <summary>
	/// Writes every alias to the manager options and marks the BOM modified unless options are
	/// being loaded.
	/// </summary>
	private void SendBackAliasesToManager()
	{
		Bom.Manager.Options.ColumnsAliases.Set(aliases.Select(pair => Tuple.Create(pair.Key, pair.Value)));
		if (!initializing)
			Bom.NotifyModified();
	}

	/// <summary>
	/// Writes each mode's visible columns to the options and rebuilds VisibleOrder from the current
	/// mode. The BOM is notified only when some mode differed and neither initialization nor
	/// supplier-data loading is in progress.
	/// </summary>
	private void SendBackVisibilitiesToManager()
	{
		List<string> GetVisibleColumns() =>
			Bom.Manager.Options.VisibleColumns[Bom.ViewMode].Select(column => column.ColumnParameterName).ToList();

		bool wereChanges = false;
		// Captured before the options are overwritten, and only for the current view mode, so the
		// notification compares the old and new lists of that mode.
		var previouslyVisible = GetVisibleColumns();
		foreach (var mode in BomViewModes.All)
		{
			var columnInfos = ToOptions(VisibleColumns[mode].AsEnumerable()).ToList();
			if (!columnInfos.SequenceEqual<IGridColumnInfo>(Bom.Manager.Options.VisibleColumns[mode]))
				wereChanges = true;

			Bom.Manager.Options.VisibleColumns[mode] = columnInfos;
		}

		Bom.Manager.Options.VisibleOrder.Set(Bom.Manager.Options.VisibleColumns[Bom.ViewMode].ToVisibleOrder());

		if (wereChanges && !initializing && !Bom.IsLoadingSuppliersData)
			Bom.OnVisibleColumnCollectionChanged(previouslyVisible, GetVisibleColumns());
	}

	/// <summary>
	/// Queues the write-back before rebuilding, so the write-back is registered for the same change
	/// batch.
	/// </summary>
	private void OnCustomColumnsOnChanged()
	{
		Changing.InvokeOnceEnded(SendBackCustomColumnsToManager);
		UpdateTotalityLists();
		Changing.OnOccurred();
	}

	private void SendBackCustomColumnsToManager()
	{
		Bom.Manager.Options.CustomColumns.Set(ToOptions(CustomColumns).ToOptions(-1));
		if (!initializing)
			Bom.NotifyModified();
	}

	/// <summary>
	/// Offered columns are sorted by Header.
	/// </summary>
	IEnumerable<IColumn> IConfigurableColumnSet.GetAvailableColumns() =>
		available.Values.OrderBy(c => c.Header);

	/// <summary>
	/// Unlike CurrentlyVisibleColumns, this view does not filter by CanBeVisible and does not check
	/// Bom.Initialized.
	/// </summary>
	IReadOnlyList<IColumn> IConfigurableColumnSet.ChosenColumns
	{
		get => VisibleColumns[Bom.ViewMode].AsEnumerable().ToList();
		set => VisibleColumns.Set(Bom.ViewMode, value.Cast<BomColumn>().ToList());
	}

	/// <summary>
	/// Per-mode default column names; Flat differs from Base and Variants only by lacking
	/// "Quantity".
	/// </summary>
	private static readonly Dictionary<ActiveBomViewMode, string[]> initiallyVisibleColumns = new Dictionary<ActiveBomViewMode, string[]>
	{
		{ ActiveBomViewMode.Base, new[] { "Line #", "Comment", "Description", "Designator", "Revision ID", "Revision State", "Revision Status", "ModuleAssembly", "Quantity" } },
		{ ActiveBomViewMode.Flat, new[] { "Line #", "Comment", "Description", "Designator", "Revision ID", "Revision State", "Revision Status", "ModuleAssembly" } },
		{ ActiveBomViewMode.Variants, new[] { "Line #", "Comment", "Description", "Designator", "Revision ID", "Revision State", "Revision Status", "ModuleAssembly", "Quantity" } },
	};

	/// <summary>
	/// Defaults kept only when components are linked to a vault or the project is managed.
	/// </summary>
	private static readonly HashSet<string> initiallyVisibleColumnsManagedOnly = new HashSet<string> { "Revision ID", "Revision State", "Revision Status" };

	/// <summary>
	/// Default kept only for multiboard projects.
	/// </summary>
	private static readonly HashSet<string> initiallyVisibleColumnsMbaOnly = new HashSet<string> { "ModuleAssembly" };

	public static BomColumn RightmostColumnVirtualReference { get; } = new BomBasicColumn(null, "", "", null);

	/// <summary>
	/// Fallback aliases applied by ApplyDefaultsTo when a column has none.
	/// </summary>
	private static readonly Dictionary<string, string> defaultAliases = new Dictionary<string, string> { { "Comment", "Name" } };

	/// <summary>
	/// Holds the three special sections and applies them in a fixed order: variants, then
	/// solutions, then item details.
	/// </summary>
	public class SpecialColumnsSettings
	{
		public BomColumnsSetup ColumnsSetup { get; }
		public VariantsSection Variants { get; }
		public SolutionsSectionsSet Solutions { get; }
		public ItemDetailsSection ItemDetails { get; }

		public SpecialColumnsSettings(BomColumnsSetup columnsSetup)
		{
			ColumnsSetup = columnsSetup;
			Solutions = new SolutionsSectionsSet(ColumnsSetup);
			Variants = new VariantsSection(ColumnsSetup);
			ItemDetails = new ItemDetailsSection();
		}

		/// <summary>
		/// createColumn ignores the mode and passes no band header; ApplySettings then sets the
		/// section's band on each column.
		/// </summary>
		public void ApplyTo(BomColumnsSetup setup)
		{
			foreach (var section in new SpecialColumnSet[] { Variants, Solutions, ItemDetails }.ToList())
			section
				.ApplyIfChanged(setup, (mode, name) => setup.CreateColumn(name));
		}

		public SolutionsSection? PrimarySolution => Solutions.Sections.FirstOrDefault();

		public bool Contains(BomColumn column) => Solutions.Contains(column) || Variants.Contains(column);
	}

	/// <summary>
	/// Rebuilds one SolutionsSection per solution, but only when the solution or supplier counts
	/// have changed since the last application.
	/// </summary>
	public class SolutionsSectionsSet : SpecialColumnSet
	{
		private readonly HashSet<string> columnsParameters = new HashSet<string>();

		public SolutionsSectionsSet(BomColumnsSetup columnsSetup) : base(string.Empty)
		{
			ColumnsSetup = columnsSetup;
		}

		public BomColumnsSetup ColumnsSetup { get; }
		public List<SolutionsSection> Sections { get; } = new List<SolutionsSection>();

		/// <summary>
		/// Both start at -1 so that the first comparison with the BOM's counts reports a change.
		/// </summary>
		int lastSuppliersPerSolution = -1;
		int lasSolutionsPerItem = -1;

		public bool Contains(BomColumn column) =>
			column is BomParameterBasedColumn bomParameterColumn
			&& columnsParameters.Contains(bomParameterColumn.ParameterName);

		/// <summary>
		/// Returns null because the column settings belong to the individual sections, and
		/// ApplyIfChanged here delegates to them.
		/// </summary>
		internal override IReadOnlyList<ColumnSettings>? ColumnsSettings => null;

		internal override void ApplyIfChanged(BomColumnsSetup source, Func<ActiveBomViewMode, string, BomParameterColumn> createColumn)
		{
			Update(out var wereChanges);

			if (!wereChanges)
				return;

			foreach (var section in Sections)
				section.ApplyIfChanged(source, createColumn);
		}

		/// <summary>
		/// Existing section columns are hidden before Sections is cleared, because the old sections
		/// are needed to find their parameter names.
		/// </summary>
		void Update(out bool wereChanges)
		{
			wereChanges = lasSolutionsPerItem != ColumnsSetup.Bom.SolutionsPerItem || lastSuppliersPerSolution != ColumnsSetup.Bom.SuppliersPerSolution;
			if (!wereChanges)
				return;

			HideExistingColumns();
			Sections.Clear();
			for (int i = 0; i < ColumnsSetup.Bom.SolutionsPerItem; i++)
				Sections.Add(new SolutionsSection(ColumnsSetup, i, ComposeSolutionHeader(i, ColumnsSetup.Bom.SolutionsPerItem)));

			lasSolutionsPerItem = ColumnsSetup.Bom.SolutionsPerItem;
			lastSuppliersPerSolution = ColumnsSetup.Bom.SuppliersPerSolution;
			// The parameter names used by Contains are refreshed after the new sections are built.
			columnsParameters.Assign(Sections.SelectMany(section => section.ColumnsSettings).Select(s => s.ParameterName));
		}

		void HideExistingColumns()
		{
			foreach (var section in Sections)
				foreach (var s in section.ColumnsSettings)
					ColumnsSetup.VisibleColumns.Remove(c => (c as BomParameterBasedColumn)?.ParameterName == s.ParameterName);
		}
	}

	/// <summary>
	/// Describes one generated column: the modes it exists in, its parameter name, optional default
	/// alias, whether it starts visible, and optional attention and visibility callbacks.
	/// </summary>
	public class ColumnSettings : IColumnSettingsSource
	{
		public ActiveBomViewMode[] Modes { get; }
		public string ParameterName { get; }
		public string? DefaultAlias { get; }
		public bool InitiallyVisible { get; }

		public ColumnSettings(IEnumerable<ActiveBomViewMode> modes, string parameterName, string? defaultAlias = null, bool initiallyVisible = true)
		{
			Modes = modes.ToArray();
			ParameterName = parameterName;
			DefaultAlias = defaultAlias;
			InitiallyVisible = initiallyVisible;
		}

		public ColumnSettings(
			ActiveBomViewMode mode, string parameterName, string? defaultAlias = null, bool initiallyVisible = true)
			: this(new[] { mode }, parameterName, defaultAlias, initiallyVisible) { }

		public Func<BomItem, AttentionLevel>? AttentionLevelSource { get; set; }
		public Func<BomColumn, bool>? CanBeVisible { get; set; }

		/// <summary>
		/// Without a CanBeVisible callback, the column can always be shown.
		/// </summary>
		bool IColumnSettingsSource.GetVisible(BomColumn column) => CanBeVisible?.Invoke(column) ?? true;

		public AttentionLevel GetAttentionLevel(BomItem bomItem)
		{
			return AttentionLevelSource?.Invoke(bomItem) ?? AttentionLevel.Normal;
		}
	}

	/// <summary>
	/// Base for generated column groups: ApplyIfChanged registers each setting's column per mode
	/// under MasterHeader and makes the initially visible ones visible.
	/// </summary>
	public abstract class SpecialColumnSet
	{
		public string MasterHeader { get; }

		protected SpecialColumnSet(string masterHeader)
		{
			MasterHeader = masterHeader;
		}

		/// <summary>
		/// A default alias applies only when the column has none, while the band header and
		/// settings source are always overwritten.
		/// </summary>
		protected void ApplySettings(BomColumn column, ColumnSettings columnSettings)
		{
			column.Alias ??= columnSettings.DefaultAlias;
			column.ParentHeader = MasterHeader;
			column.SettingSource = columnSettings;
		}

		internal abstract IReadOnlyList<ColumnSettings>? ColumnsSettings { get; }

		/// <summary>
		/// Collects the initially visible columns per mode, then shows them through MakeVisible,
		/// which skips columns already visible and keeps them grouped by band.
		/// </summary>
		internal virtual void ApplyIfChanged(BomColumnsSetup source, Func<ActiveBomViewMode, string, BomParameterColumn> createColumn)
		{
			using (source.Changing.BeginEnd())
			{
				Dictionary<ActiveBomViewMode, List<BomColumn>> appliedColumnsByModes = Melnotro.ActiveBOM.Server.ViewModels.BomViewModes.All.ToDictionary(mode => mode, _ => new List<BomColumn>());

				foreach (var columnSettings in ColumnsSettings)
					foreach (var mode in columnSettings.Modes)
					{
						var col = source.byParameters.EnsureContains(mode, columnSettings.ParameterName, () => createColumn(mode, columnSettings.ParameterName));
						ApplySettings(col, columnSettings);
						if (columnSettings.InitiallyVisible)
							appliedColumnsByModes[mode].Add(col);
					}

				foreach (var pair in appliedColumnsByModes)
					source.MakeVisible(pair.Value, pair.Key);
			}
		}

		/// <summary>
		/// Applies every setting whose parameter name matches the column.
		/// </summary>
		void TryApply(BomParameterColumn column)
		{
			foreach (var columnSetting in ColumnsSettings)
			{
				if (columnSetting.ParameterName == column.ParameterName)
					ApplySettings(column, columnSetting);
			}
		}

		/// <summary>
		/// Lazy iterator that adds any column it creates to source as it enumerates, so the
		/// dictionary changes only when the result is enumerated. With defaultlyVisibleOnly,
		/// settings not initially visible are skipped.
		/// </summary>
		public IEnumerable<BomColumn> From(BomColumnsSetup columnSet, Dictionary<string, BomColumn> source, bool defaultlyVisibleOnly)
		{
			foreach (var settings in ColumnsSettings)
			{
				if (defaultlyVisibleOnly && !settings.InitiallyVisible)
					continue;

				if (source.TryGetValue(settings.ParameterName, out var col))
				{
					yield return col;
				}
				else
				{
					var column = new BomParameterColumn(columnSet, settings.ParameterName, false);
					source[column.ParameterName] = column;
					TryApply(column);
					yield return column;
				}
			}
		}
	}

	/// <summary>
	/// Column settings for one solution: manufacturer columns, hidden extra-data columns, then a
	/// block of supplier columns per supplier slot. The unit-price settings are also listed in
	/// SuppliersPrices.
	/// </summary>
	public class SolutionsSection : SpecialColumnSet
	{
		internal override IReadOnlyList<ColumnSettings> ColumnsSettings { get; }
		public IReadOnlyList<ColumnSettings> SuppliersPrices { get; }

		public SolutionsSection(BomColumnsSetup owner, int solutionIndex, string masterHeader) : base(masterHeader)
		{
			var bom = owner.Bom;

			var settings = new List<ColumnSettings>();
			var suppliersPrices = new List<ColumnSettings>();

			settings.Add(new ColumnSettings(
				Server.ViewModels.BomViewModes.All,
				ParameterName.Manufacturer.Name(solutionIndex, bom.SuppliersPerSolution))
			);
			settings.Add(new ColumnSettings(
				Server.ViewModels.BomViewModes.All,
				ParameterName.Manufacturer.PartNumber(
						solutionIndex,
						bom.SuppliersPerSolution))
			);
			// The lifecycle column shows an attention level from the item's solution lifecycle,
			// and can be shown only when the BOM has that parameter.
			settings.Add(new ColumnSettings(
				Server.ViewModels.BomViewModes.All,
				ParameterName.Manufacturer.Lifecycle(solutionIndex, bom.SuppliersPerSolution),
				initiallyVisible: true)
			{
				AttentionLevelSource = bomItem => ManufactureLifecycleColumn.GetAttention(bomItem, solutionIndex)?.AttentionLevel ?? AttentionLevel.Normal,
				CanBeVisible = CanBeVisible,
			});
			settings.Add(
				new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Manufacturer.Packaging(solutionIndex, bom.SuppliersPerSolution),
					initiallyVisible: false)
			);

			// Extra-data columns use the id-based name as the parameter and the display-name form
			// as the default alias, and start hidden.
			foreach (var param in bom.Manager.Catalog.PartExtraDataProvider.ParameterDefinitions)
			{
				string id = ParameterName.PartExtraData.Name(param.Id, solutionIndex, bom.SuppliersPerSolution);
				string paramName = ParameterName.PartExtraData.Name(param.Name, solutionIndex, bom.SuppliersPerSolution);
				var col = new ColumnSettings(
						Server.ViewModels.BomViewModes.All,
						id,
						paramName,
						initiallyVisible: false);
				settings.Add(col);
			}

			// Example: with 2 suppliers per solution, solution 1 uses supplier indexes 2 and 3.
			for (int i = 0; i < bom.SuppliersPerSolution; i++)
			{
				// Solution index "offset" in a row of suppliers
				int supplierIndex = i + solutionIndex * bom.SuppliersPerSolution;

				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.Name(supplierIndex),
					initiallyVisible: true)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.PartNumber(supplierIndex),
					initiallyVisible: true)
				);
				var unitPrice = new ColumnSettings(
						Server.ViewModels.BomViewModes.All,
						ParameterName.Supplier.UnitPrice(supplierIndex),
						initiallyVisible: true);
				settings.Add(unitPrice);
				suppliersPrices.Add(unitPrice);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.Currency(supplierIndex),
					initiallyVisible: false)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.OrderQuantity(supplierIndex),
					initiallyVisible: false)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.Subtotal(supplierIndex),
					initiallyVisible: true)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.SubtotalPerBoard(supplierIndex),
					initiallyVisible: false)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.Stock(supplierIndex),
					initiallyVisible: false)
				);
				settings.Add(new ColumnSettings(
					Server.ViewModels.BomViewModes.All,
					ParameterName.Supplier.Packaging(supplierIndex),
					initiallyVisible: false)
				);
			}

			ColumnsSettings = settings.AsReadOnly();
			SuppliersPrices = suppliersPrices.AsReadOnly();
		}

		/// <summary>
		/// True only when the BOM currently has a parameter with the column's parameter name.
		/// </summary>
		private bool CanBeVisible(BomColumn column)
		{
			var paramBasedColumn = (BomParameterColumn)column;

			return paramBasedColumn.Bom.ParameterByName.ContainsKey(paramBasedColumn.ParameterName);
		}
	}

	/// <summary>
	/// Returns null, which the caller maps to Normal, when the item is null or has no solution at
	/// that index. A missing lifecycle value is passed as an empty string.
	/// </summary>
	static class ManufactureLifecycleColumn
	{
		public static AttentionedValue? GetAttention(BomItem item, int solutionIndex)
		{
			if (item is null)
				return null;

			if (!item.CatalogItem.TryGetSolution(item.Bom.Manager, solutionIndex, out var solution))
				return null;

			var lifecycle = item.Parameters[ParameterName.Manufacturer.Lifecycle(solutionIndex, item.Bom.SuppliersPerSolution)]?.ToString() ?? string.Empty;
			return ManufactureLifecycleViewModel.For(solution.Solution, lifecycle);
		}
	}

	/// <summary>
	/// Generates quantity and price columns for each BOM variant, shown only in Variants mode; the
	/// settings are rebuilt whenever the variant list changes.
	/// </summary>
	public class VariantsSection : SpecialColumnSet
	{
		private readonly BillOfMaterials bom;
		private IReadOnlyList<string>? variantsItIsUpToDateFor;

		public VariantsSection(BomColumnsSetup columnsSetup) : base("Variants")
		{
			bom = columnsSetup.Bom;
		}

		/// <summary>
		/// Up to date only when the cached snapshot equals the current variant list in the same
		/// order.
		/// </summary>
		bool IsUpToDate
		{
			get => variantsItIsUpToDateFor is {} cached
				&& cached.SequenceEqual(bom.Variants);

			set => variantsItIsUpToDateFor = value
				? bom.Variants.ToList().AsReadOnly()
				: null!;
		}

		/// <summary>
		/// currentVersion increases on each rebuild and appliedVersion records the last applied
		/// one. Both start at 0, and the first rebuild raises currentVersion to 1, so the first
		/// ApplyIfChanged applies.
		/// </summary>
		long appliedVersion;
		long currentVersion;
		private readonly List<ColumnSettings> settingsCached = new List<ColumnSettings>();
		private readonly HashSet<string> columnsParameters = new HashSet<string>();

		public bool Contains(BomColumn column)
		{
			EnsureIsUpToDate();

			return column is BomParameterBasedColumn bomParameterColumn
				&& columnsParameters.Contains(bomParameterColumn.ParameterName);
		}

		internal override IReadOnlyList<ColumnSettings> ColumnsSettings
		{
			get
			{
				EnsureIsUpToDate();
				return settingsCached.AsReadOnly();
			}
		}
		internal override void ApplyIfChanged(BomColumnsSetup source, Func<ActiveBomViewMode, string, BomParameterColumn> createColumn)
		{
			EnsureIsUpToDate();

			if (appliedVersion != currentVersion)
			{
				base.ApplyIfChanged(source, createColumn);
				appliedVersion = currentVersion;
			}
		}

		/// <summary>
		/// Rebuilds the settings and parameter names from the current variants, then bumps the
		/// version and snapshots the variants.
		/// </summary>
		void EnsureIsUpToDate()
		{
			if (IsUpToDate)
				return;

			settingsCached.Clear();
			foreach (var variant in bom.Variants)
			{
				settingsCached.Add(new ColumnSettings(
					ActiveBomViewMode.Variants,
					ParameterName.QuantityForVariant(variant),
					$"{variant} - Qty")
				);
				settingsCached.Add(new ColumnSettings(
					ActiveBomViewMode.Variants,
					ParameterName.PriceForVariant(variant),
					$"{variant} - Price")
				);
			}

			columnsParameters.Assign(settingsCached.Select(c => c.ParameterName));
			currentVersion++;
			IsUpToDate = true;
		}
	}

	/// <summary>
	/// Section with a single setting: the "Revision Status" column in every mode, hidden by
	/// default, flagged red when its value is "Out of date".
	/// </summary>
	public class ItemDetailsSection : SpecialColumnSet
	{
		public ItemDetailsSection() : base(BomColumnsSetup.ItemDetailsBandTitle)
		{
			var settings = new List<ColumnSettings>()
			{
				new(
					Server.ViewModels.BomViewModes.All,
					"Revision Status",
					initiallyVisible: false)
				{
					// Any Revision Status other than "Out of date", including a missing value, is
					// shown at Normal.
					AttentionLevelSource = item => object.Equals(item.Parameters["Revision Status"], "Out of date") ? AttentionLevel.Red : AttentionLevel.Normal,
				},
			};

			ColumnsSettings = settings.AsReadOnly();
		}

		internal override IReadOnlyList<ColumnSettings>? ColumnsSettings { get; }
	}
}
