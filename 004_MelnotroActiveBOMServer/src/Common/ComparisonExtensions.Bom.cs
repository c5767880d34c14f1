using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Export.Contracts.JsonCompare;

namespace Melnotro.ActiveBOM.Server.Common;

public static partial class ComparisonExtensions
{
	/// <summary>
	/// The catalog items of the BOM's lines (its schema's components) whose designators include a
	/// designator of the compared item's instances, each once.
	/// </summary>
	public static IEnumerable<IActiveBomCatalogItem> GetBomCatalogItemsByComparisonItemInstances(this IItem comparisonItem, IActiveBomManager bomManager)
	{
		var designators = new HashSet<string>(comparisonItem.GetComparisonItemInstancesDesignators().Where(d => !string.IsNullOrEmpty(d)), StringComparer.OrdinalIgnoreCase);

		return bomManager.Schema.Components
			.Where(component => (component.Parameters.Contains("Designator") ? component.Parameters["Designator"]?.StrValue : null)?
				.Split(',').Any(designator => designators.Contains(designator.Trim())) == true)
			.Select(component => component.CatalogItem.AsActiveBom())
			.Distinct()
			.ToList();
	}
}
