/*
 * Converts an in-memory bill of materials to and from its XML data-transfer form, and loads or
 * saves it through that form. Saving flattens each item's parameter dictionary into a shared,
 * case-insensitively sorted column list plus rows holding one value per column. Loading maps
 * column names back to captions to rebuild each item. Every Load and Save overload passes through
 * SystemBomDto, so the two explicit conversions define the file format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class SystemBom
{
	/// <summary>
	/// Written as ExportVersion on every save; the load conversion does not read ExportVersion
	/// back.
	/// </summary>
	public const string Version = "6";
	public uint ProductionQuantity { get; set; }
	public string? Currency { get; set; }
	public bool MultiVariant { get; set; }
	public DateTime DocumentDate { get; set; }
	public double ActualPriceTotal { get; set; }
	public double ActualPricePerBoard { get; set; }
	public double TargetPriceTotal { get; set; }
	public double TargetPricePerBoard { get; set; }
	public int SolutionsPerItem { get; set; }
	public int SuppliersPerSolution { get; set; }
	/// <summary>
	/// Keyed by parameter caption; on load every column gets an entry, null where the column has no
	/// Source.
	/// </summary>
	public required Dictionary<string, string> ParameterSources { get; set; }

	public List<BomItem> Items { get; private set; } = [];
	/// <summary>
	/// Keyed by caption; on load only columns with a non-empty alias appear here.
	/// </summary>
	public Dictionary<string, string> ColumnAliases { get; private set; } = [];
	/// <summary>
	/// Keyed by caption; missing or non-positive widths are saved as 100.
	/// </summary>
	public Dictionary<string, int> ColumnWidths { get; private set; } = [];
	public List<ColumnsView> VisibleColumns { get; set; } = [];
	public List<BomSet> BomSets { get; set; } = [];
	public List<BomCheckIssueLevel> IssueLevels { get; set; } = [];
	public List<ExternalHealthCheck> ExternalHealthChecks { get; set; } = [];
	public FavoriteSuppliers FavoriteSuppliers { get; set; } = new();

	public static explicit operator SystemBomDto(SystemBom systemBom)
	{
		// Collects every parameter name used by any item, merged case-insensitively and sorted, so
		// "Value" and "value" yield one column.
		var commonParams = systemBom.Items.SelectMany(static item => item.Parameters.Select(static p => p.Key)).Distinct(comparer: StringComparer.OrdinalIgnoreCase).OrderBy(static pn => pn, comparer: StringComparer.OrdinalIgnoreCase).ToList();
		var systemParameters = systemBom.Items.SelectMany(item => item.SystemParameters).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
		// Seeded with all parameter names and passed to the conversion that produces each column's
		// attribute name.
		var usedParamNames = new HashSet<string>(commonParams, StringComparer.OrdinalIgnoreCase);
		// Starts at -1 so the pre-increment gives the first column index 0; ColIndex reads the
		// already-incremented value, so the third column gets Index 2 and ColIndex 2.
		int index = -1;
		var columns = commonParams.Select(pn => new ColumnDto
		{
			Name = usedParamNames.ParamNameToUniqueXmlAttrName(pn),
			Caption = pn,
			Alias = systemBom.ColumnAliases.GetValue(pn),
			Index = ++index,
			BandIndex = 0,
			RowIndex = 0,
			ColIndex = index,
			Width = GetColumnWidth(systemBom.ColumnWidths, pn),
			IsSystem = systemParameters.Contains(pn, StringComparer.OrdinalIgnoreCase),
			Source = systemBom.ParameterSources != null && systemBom.ParameterSources.TryGetValue(pn, out var source) ? source : null
		}).ToList();
		// Each row holds one entry per column, keyed by the column's attribute name, looked up in
		// the item by caption and passed through GetValidXmlString.
		var rows = systemBom.Items.Select(item => new RowDto
		{
			Parameters = columns.Select(c => new KeyValuePair<string, string>(c.Name!, item.Parameters.GetValue(c.Caption!))).ToDictionary(static p => p.Key, static p => p.Value.GetValidXmlString()),
			Manufacturers = item.Manufacturers.Count > 0 ? item.Manufacturers.Select(static m => (ManufacturerDataDto)m).ToArray() : null
		});
		// Empty lists become null so the serializer leaves these optional arrays out instead of
		// writing empty elements.
		var visibleColumns = systemBom.VisibleColumns.Count > 0 ? systemBom.VisibleColumns.Select(static c => (ColumnsViewDto)c).ToArray() : null;
		var bomSets = systemBom.BomSets.Count > 0 ? systemBom.BomSets.Select(static bs => (BomSetDto)bs).ToArray() : null;
		var issueLevels = systemBom.IssueLevels.Count > 0 ? systemBom.IssueLevels.Select(static il => (BomCheckIssueLevelDto)il).ToArray() : null;
		var externalHealthChecks = systemBom.ExternalHealthChecks.Count > 0 ? systemBom.ExternalHealthChecks.Select(static check => (ExternalHealthCheckDto)check).ToArray() : null;
		return new SystemBomDto
		{
			ExportVersion = Version,
			ProductionQuantity = systemBom.ProductionQuantity,
			Currency = systemBom.Currency,
			DocumentDate = systemBom.DocumentDate,
			MultiVariant = systemBom.MultiVariant,
			ActualPriceTotal = systemBom.ActualPriceTotal,
			ActualPricePerBoard = systemBom.ActualPricePerBoard,
			TargetPriceTotal = systemBom.TargetPriceTotal,
			TargetPricePerBoard = systemBom.TargetPricePerBoard,
			SolutionsPerItem = systemBom.SolutionsPerItem,
			SuppliersPerSolution = systemBom.SuppliersPerSolution,
			Bands = [new BandDto { Caption = "" }],
			Columns = [.. columns],
			VisibleColumns = visibleColumns,
			BomSets = bomSets,
			IssueLevels = issueLevels,
			ExternalHealthChecks = externalHealthChecks,
			Rows = [.. rows],
			FavoriteSuppliers = (FavoriteSuppliersDto)systemBom.FavoriteSuppliers
		};
	}

	/// <summary>
	/// Example: a stored width of 250 stays 250, while 0, -5 or no entry for the caption each give
	/// 100.
	/// </summary>
	private static int GetColumnWidth(Dictionary<string, int> systemBomColumnWidths, string pn)
	{
		if (systemBomColumnWidths.TryGetValue(pn, out int systemBomColumnWidth))
		{
			return systemBomColumnWidth <= 0 ? 100 : systemBomColumnWidth;
		}
		return 100;
	}

	public static explicit operator SystemBom(SystemBomDto systemBomDto)
	{
		// Maps each column's XML name to its caption; ToDictionary throws if two columns share a
		// name, and the dictionaries below throw on duplicate captions.
		var columns = systemBomDto.Columns.ToDictionary(static c => c.Name!, static c => c.Caption!);
		// Holds XML names rather than captions because it is intersected with row keys before
		// those are mapped to captions.
		var bomSystemParameters = systemBomDto.Columns.Where(static col => col.IsSystem).Select(static col => col.Name!).ToList();
		var columnAliases = systemBomDto.Columns.Where(c => !string.IsNullOrEmpty(c.Alias)).ToDictionary(static c => c.Caption!, static c => c.Alias!);
		var columnWidths = systemBomDto.Columns.ToDictionary(static c => c.Caption!, static c => c.Width);
		var parameterSources = systemBomDto.Columns.ToDictionary(static c => c.Caption!, static c => c.Source);
		// Row keys are translated back to captions, so a row key with no matching column throws
		// KeyNotFoundException. For files written by the save conversion every row carries every
		// column, so each item reloads with every IsSystem column in its SystemParameters.
		var items = systemBomDto.Rows.Select(row => new BomItem
		{
			Parameters = row.Parameters.ToDictionary(p => columns[p.Key], static p => p.Value),
			Manufacturers = [.. row.Manufacturers?.Select(static m => (ManufacturerData)m) ?? []],
			SystemParameters = [.. row.Parameters.Select(static param => param.Key).Intersect(bomSystemParameters).Select(name => columns[name])]
		});
		var systemBom = new SystemBom
		{
			ProductionQuantity = systemBomDto.ProductionQuantity,
			Currency = systemBomDto.Currency,
			DocumentDate = systemBomDto.DocumentDate,
			MultiVariant = systemBomDto.MultiVariant,
			ActualPriceTotal = systemBomDto.ActualPriceTotal,
			ActualPricePerBoard = systemBomDto.ActualPricePerBoard,
			TargetPriceTotal = systemBomDto.TargetPriceTotal,
			TargetPricePerBoard = systemBomDto.TargetPricePerBoard,
			SolutionsPerItem = systemBomDto.SolutionsPerItem,
			SuppliersPerSolution = systemBomDto.SuppliersPerSolution,
			Items = items.ToList(),
			ColumnAliases = columnAliases,
			ColumnWidths = columnWidths,
			ParameterSources = parameterSources!,
			VisibleColumns = systemBomDto.VisibleColumns?.Select(static c => (ColumnsView)c).ToList() ?? [],
			BomSets = systemBomDto.BomSets?.Select(static bs => (BomSet)bs).ToList() ?? [],
			IssueLevels = systemBomDto.IssueLevels?.Select(static il => (BomCheckIssueLevel)il).ToList() ?? [],
			ExternalHealthChecks = systemBomDto.ExternalHealthChecks?.Select(static il => (ExternalHealthCheck)il).ToList() ?? [],
			FavoriteSuppliers = (FavoriteSuppliers)systemBomDto.FavoriteSuppliers
		};
		return systemBom;
	}

	/// <summary>
	/// Reads the whole file as text and filters it through GetValidXmlString before parsing,
	/// whereas Load hands the raw stream to the deserializer.
	/// </summary>
	public static SystemBom LoadAndSkipInvalidChars(string filePath)
	{
		var content = File.ReadAllText(filePath).GetValidXmlString();
		using var reader = new StringReader(content);
		return (SystemBom)SystemBomDto.Load(reader);
	}

	public static SystemBom Load(string filePath)
	{
		using var file = File.OpenRead(filePath);
		return Load(file);
	}

	public static SystemBom Load(Stream stream)
	{
		return (SystemBom)SystemBomDto.Load(stream);
	}

	/// <summary>
	/// File.Create replaces any existing file at the path, and the stream is disposed when the
	/// method returns.
	/// </summary>
	public void Save(string filePath)
	{
		using var file = File.Create(filePath);
		Save(file);
	}

	public void Save(Stream stream)
	{
		((SystemBomDto)this).Save(stream);
	}
}
