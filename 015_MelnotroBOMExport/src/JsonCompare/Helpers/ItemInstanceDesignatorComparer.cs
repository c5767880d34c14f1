/*
 * Treats two ItemInstance objects of the same runtime type as equal when their Designator strings
 * match ordinally; a null Designator hashes to 0.
 */
using Melnotro.BOM.Export.JsonCompare.Models;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public class ItemInstanceDesignatorComparer : IEqualityComparer<ItemInstance>
{
	public bool Equals(ItemInstance x, ItemInstance y)
	{
		if (ReferenceEquals(x, y))
		{
			return true;
		}

		if (x is null || y is null)
		{
			return false;
		}

		if (x.GetType() != y.GetType())
		{
			return false;
		}

		return x.Designator == y.Designator;
	}

	public int GetHashCode(ItemInstance obj)
		=> obj.Designator?.GetHashCode() ?? 0;
}
