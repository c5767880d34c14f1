/*
 * Lays out the manufacturer and supplier data of a SystemBom as numbered parameter columns and
 * fills one Item's parameters, URLs and risks to match. GetManufacturerSupplierIndices gives each
 * manufacturer slot a start index, with room for the longest supplier list any item has in that
 * slot. GetColumns turns that layout into Column definitions, and AddManufacturers writes an
 * item's values under the same names. Both build names with GetParamName from the static field
 * tables, so the names only line up when both are given the same bom.
 */
using System.Globalization;
using EDP;
using Melnotro.BOM.Export.JsonCompare.Models;
using Melnotro.Dxp.Classes;
using Melnotro.SystemBOM;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public static class ManufacturerFiller
{
	#region Object creation
	/// <summary>
	/// One exported field. Suffix forms the parameter name and GetValueFunc gives the text. The
	/// optional URL and lifecycle functions add matching entries to Urls and Risks.
	/// </summary>
	private sealed class Field<T>
	{
		public string Suffix { get; set; }
		public Func<T, string> GetValueFunc { get; set; }
		public Func<T, string> GetUrlFunc { get; set; }
		public Func<T, LifecycleStatusId> GetLifecycleStatusFunc { get; set; }
		public bool VisibleByDefault { get; set; }
	}

	/// <summary>
	/// The list order sets the column order within each manufacturer block; only name and part
	/// number are visible by default.
	/// </summary>
	private static readonly List<Field<ManufacturerData>> ManufacturerFields =
		[
			new ()
			{
				// An empty suffix gives the bare name, for example "Manufacturer 1".
				Suffix = string.Empty,
				GetValueFunc = manufacturer => manufacturer.Name,
				VisibleByDefault = true,
			},
			new ()
			{
				Suffix = "Part Number",
				GetValueFunc = manufacturer => manufacturer.Mpn,
				GetUrlFunc = manufacturer => manufacturer.ManufacturerUrl,
				GetLifecycleStatusFunc = manufacturer => manufacturer.LifecycleStatus,
				VisibleByDefault = true,
			},
			new ()
			{
				Suffix = "Description",
				GetValueFunc = manufacturer => manufacturer.Description,
			},
			new ()
			{
				Suffix = "Alnevio ID",
				GetValueFunc = manufacturer => manufacturer.AlnevioId,
			},
			new ()
			{
				Suffix = "Rank",
				GetValueFunc = manufacturer => manufacturer.Rank.ToString(),
			},
			new ()
			{
				Suffix = "Photo",
				GetValueFunc = manufacturer => manufacturer.PhotoUrl,
				GetUrlFunc = manufacturer => manufacturer.PhotoUrl,
			},
			new ()
			{
				Suffix = "Packaging",
				GetValueFunc = manufacturer => manufacturer.Packaging,
			},
		];

	/// <summary>
	/// No supplier field is visible by default or has a lifecycle function, so suppliers never add
	/// risks.
	/// </summary>
	private static readonly List<Field<SupplierData>> SupplierFields =
		[
			new ()
			{
				Suffix = string.Empty,
				GetValueFunc = supplier => supplier.Name,
			},
			new ()
			{
				Suffix = "Part Number",
				GetValueFunc = supplier => supplier.Spn,
				GetUrlFunc = supplier => supplier.SupplierUrl,
			},
			new ()
			{
				Suffix = "Pinned",
				GetValueFunc = supplier => supplier.Pinned.ToString(),
			},
			new ()
			{
				Suffix = "Priority",
				GetValueFunc = supplier => supplier.Priority.ToString(),
			},
			new ()
			{
				Suffix = "Stock",
				GetValueFunc = supplier => supplier.Stock.ToString(),
			},
			new ()
			{
				Suffix = "Last Update",
				GetValueFunc = supplier => supplier.LastUpdate?.ToString(),
			},
			new ()
			{
				Suffix = "OrderQuantity",
				GetValueFunc = supplier => supplier.OrderQuantity.ToString(),
			},
			new ()
			{
				Suffix = "UnitPrice",
				GetValueFunc = supplier => supplier.UnitPrice.ToStringNetFx(CultureInfo.InvariantCulture),
			},
			new ()
			{
				Suffix = "OrderPrice",
				GetValueFunc = supplier => supplier.OrderPrice.ToStringNetFx(CultureInfo.InvariantCulture),
			},
			new ()
			{
				Suffix = "Currency",
				GetValueFunc = supplier => supplier.Currency,
			},
			new ()
			{
				Suffix = "Packaging",
				GetValueFunc = supplier => supplier.Packaging,
			},
			new ()
			{
				Suffix = "Type",
				GetValueFunc = supplier => supplier.Type,
			},
			new ()
			{
				Suffix = "ProviderName",
				GetValueFunc = supplier => supplier.ProviderName,
			},
			new ()
			{
				Suffix = "ProviderGuid",
				GetValueFunc = supplier => supplier.ProviderGuid,
			},
		];
	#endregion

	private const string SupplierPrefix = "Supplier";
	private const string ManufacturerPrefix = "Manufacturer";

	public static IEnumerable<Column> GetColumns(SystemBom bom)
	{
		var manufacturerSupplierIndexEntries = GetManufacturerSupplierIndices(bom);
		foreach (var indexEntry in manufacturerSupplierIndexEntries)
		{
			// Manufacturer columns are numbered by ColumnIndex, not by the manufacturer's
			// position. If slot 0 has up to 2 suppliers, slot 1 starts at index 2 and its columns
			// are named with 3, as in "Manufacturer 3".
			foreach (var column in GetFieldColumns(indexEntry.ColumnIndex, ManufacturerPrefix, ManufacturerFields, indexEntry.ManufacturerIndex))
			{
				yield return column;
			}

			// With SupplierCount 0 no supplier columns are produced, although the layout still
			// reserves one index for the slot.
			for (int supplierIndex = 0; supplierIndex < indexEntry.SupplierCount; supplierIndex++)
			{
				foreach (var column in GetFieldColumns(indexEntry.ColumnIndex + supplierIndex, SupplierPrefix, SupplierFields, indexEntry.ManufacturerIndex, supplierIndex))
				{
					yield return column;
				}
			}
		}
	}

	public static void AddManufacturers(Item resultItem, List<ManufacturerData> manufacturers, SystemBom bom)
	{
		var columnStartIndices = GetManufacturerSupplierIndices(bom);
		// Bounded by both the item's manufacturers and the layout slots, so neither list is read
		// past its end.
		for (var i = 0; i < manufacturers.Count && i < columnStartIndices.Count; i++)
		{
			var manufacturerColumnIndex = columnStartIndices[i].ColumnIndex;
			var manufacturer = manufacturers[i];
			FillFields(resultItem, ManufacturerPrefix, manufacturerColumnIndex, manufacturer, ManufacturerFields);
			// Supplier numbering starts at the manufacturer's column index, which matches the
			// names GetColumns produces.
			AddSuppliers(resultItem, manufacturer.Suppliers, manufacturerColumnIndex);
		}
	}

	private struct ManufacturerSupplierIndexEntry
	{
		public int ManufacturerIndex { get; set; }
		public int ColumnIndex { get; set; }
		public int SupplierCount { get; set; }
	}

	private static List<ManufacturerSupplierIndexEntry> GetManufacturerSupplierIndices(SystemBom bom)
	{
		var result = new List<ManufacturerSupplierIndexEntry>();
		// An empty bom gives an empty layout, which also keeps Max from running on an empty
		// sequence.
		if (!bom.Items.Any())
		{
			return result;
		}

		var maxManufacturersCount = bom.Items.Select(x => x.Manufacturers).Select(x => x.Count).Max();
		var currentColumnIndex = 0;
		for (var manufacturerIndex = 0; manufacturerIndex < maxManufacturersCount; manufacturerIndex++)
		{
			var manufacturerIndexLocalCopy = manufacturerIndex;
			// Only items that have this slot are counted. At least one does, because the slot is
			// below the overall maximum, so Max always has input.
			var maxSupplierCount = bom.Items.Select(x => x.Manufacturers).Where(x => manufacturerIndexLocalCopy < x.Count).Select(x => x[manufacturerIndexLocalCopy].Suppliers.Count).Max();
			result.Add(new ManufacturerSupplierIndexEntry
			{
				ManufacturerIndex = manufacturerIndex,
				ColumnIndex = currentColumnIndex,
				SupplierCount = maxSupplierCount,
			});

			// Each slot advances the index by its supplier count, or by 1 when it has none.
			// Maximum supplier counts of 2, 0 and 3 give start indices 0, 2 and 3.
			currentColumnIndex += maxSupplierCount == 0 ? 1 : maxSupplierCount;
		}

		return result;
	}

	private static IEnumerable<Column> GetFieldColumns<T>(
		int index,
		string prefix,
		List<Field<T>> fields,
		int manufacturerIndex,
		int? supplierIndex = null)
	{
		foreach (var field in fields)
		{
			var name = GetParamName(prefix, field.Suffix, index);
			yield return new Column
			{
				Name = name,
				Alias = name,
				DefaultVisibility = field.VisibleByDefault,
				DefaultWidth = "100",
				IsManufacturerColumn = !supplierIndex.HasValue,
				IsSupplierColumn = supplierIndex.HasValue,
				ManufacturerIndex = manufacturerIndex,
				SupplierIndex = supplierIndex,
			};
		}
	}

	/// <summary>
	/// supplierIndex is the manufacturer's start column index, and it goes up by one per supplier,
	/// so suppliers take consecutive numbers.
	/// </summary>
	private static void AddSuppliers(Item resultItem, List<SupplierData> manufacturerSuppliers, int supplierIndex)
	{
		foreach (var supplier in manufacturerSuppliers)
		{
			FillFields(resultItem, SupplierPrefix, supplierIndex, supplier, SupplierFields);
			supplierIndex++;
		}
	}

	/// <summary>
	/// Values are set by name, so a later write to the same name replaces the earlier one.
	/// </summary>
	private static void FillFields<T>(Item resultItem, string prefix, int index, T? sourceFieldItem, List<Field<T>> fields)
	{
		foreach (var field in fields)
		{
			var name = GetParamName(prefix, field.Suffix, index);
			resultItem.Parameters[name] = field.GetValueFunc(sourceFieldItem);
			if (field.GetUrlFunc != null)
			{
				resultItem.Urls[name] = field.GetUrlFunc(sourceFieldItem);
			}

			if (field.GetLifecycleStatusFunc != null)
			{
				resultItem.Risks[name] = RisksHelper.LifecycleStatusToRisk(field.GetLifecycleStatusFunc(sourceFieldItem));
			}
		}
	}

	/// <summary>
	/// index is zero-based and names are one-based: prefix Supplier, suffix Stock and index 2 give
	/// "Supplier Stock 3".
	/// </summary>
	private static string GetParamName(string prefix, string suffix, int index)
	{
		return string.IsNullOrEmpty(suffix)
			? $"{prefix} {index + 1}"
			: $"{prefix} {suffix} {index + 1}";
	}
}
