/*
 * Exposes a BOM item's values by reading a case-insensitive name-to-string parameter map. Numbers
 * are parsed with the invariant culture, and a default is returned when a key is missing or its
 * text fails to parse. The per-variant getters read a key suffixed with "@" and the variant name,
 * then fall back to the item-wide value.
 */
using System.Globalization;

namespace Melnotro.SystemBOM;

public class BomItem : IBomItem
{
	/// <summary>
	/// Keys compare ordinally ignoring case, so "quantity" and "Quantity" reach the same entry.
	/// </summary>
	public Dictionary<string,string> Parameters {get;internal set;} = new(StringComparer.OrdinalIgnoreCase);
	public List<string> SystemParameters { get; internal set; } = new();
	public List<ManufacturerData> Manufacturers { get; internal set; } = new();
	public string Id => GetParameterStr("%ID%", "");
	public string ParentId => GetParameterStr("%PARENTID%", "");
	public string UniqueIdName => GetParameterStr("UniqueIdName", "");
	public string Designator => GetParameterStr("Designator", "");
	public string Comment => GetParameterStr("Comment", "");
	public string Description => GetParameterStr("Description", "");
	public string VaultGuid => GetParameterStr("VaultGUID", "");
	public string ItemGuid => GetParameterStr("ItemGUID", "");
	public string RevisionGuid => GetParameterStr("RevisionGUID", "");
	public string DesignItemId => GetParameterStr("DesignItemId", "");
	public string LibraryName => GetParameterStr("SourceLibraryName", "");
	public string LibRef => GetParameterStr("LibRef", "");
	/// <summary>
	/// A negative stored value wraps instead of throwing: "-1" parses to -1 and becomes 4294967295.
	/// </summary>
	public uint Quantity => unchecked((uint)GetParameterInt("Quantity", 0));

	public double Price => GetParameterFloat("Price", 0);

	/// <summary>
	/// For variant "A" this reads "Quantity@A". If that key is missing or is not an integer, the
	/// item-wide Quantity is passed in as the default.
	/// </summary>
	public uint QuantityForVariant(string variantName)
	{
		return unchecked((uint)GetParameterInt("Quantity@" + variantName, (int)Quantity));
	}

	public double PriceForVariant(string variantName)
	{
		return GetParameterFloat("Price@" + variantName, Price);
	}

	private string GetParameterStr(string name, string defaultValue = "")
	{
		if (!Parameters.TryGetValue(name, out var value))
		{
			return defaultValue;
		}

		return value;
	}

	private int GetParameterInt(string name, int defaultValue = 0)
	{
		// Only plain integers with an optional sign and surrounding whitespace parse, so "1,000"
		// or "2.5" return the default.
		if (!int.TryParse(GetParameterStr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
		{
			return defaultValue;
		}

		return result;
	}

	private double GetParameterFloat(string name, double defaultValue = 0)
	{
		if (!double.TryParse(GetParameterStr(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
		{
			return defaultValue;
		}

		return result;
	}
}
