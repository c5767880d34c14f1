/*
 * Links a comparison item to the BOM's repository components and catalog items by matching its
 * instance designators against their physical designators. The designators are put into hash sets,
 * so duplicates collapse and lookups are constant time.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Repository;

namespace Melnotro.ActiveBOM.Server.Common;

public static partial class ComparisonExtensions
{
	public static IEnumerable<IBomRepositoryComponent> GetComponentsByComparisonItemInstances(this IItem comparisonItem, IActiveBomManager bomManager)
	{
		var designators = new HashSet<string>(comparisonItem.Instances.Select(instance => instance.Designator));
		// The query is lazy, so it runs against the repository as it is at enumeration time.
		return bomManager.Repository.Components.Where(component => designators.Contains(component.PhysicalDesignator));
	}

	public static IEnumerable<IActiveBomCatalogItem> GetCatalogItemsByComparisonItemInstances(this IItem comparisonItem, IActiveBomManager bomManager)
	{
		var comparisonItemInstancesDesignators = comparisonItem.GetComparisonItemInstancesDesignators().ToHashSet();

		// A catalog item is included when any one of its instances matches.
		return bomManager.Catalog.Items.Where(item => item.ItemInstances.Any(instance => comparisonItemInstancesDesignators.Contains(instance.PhysicalDesignator)));
	}

	public static IEnumerable<string?> GetComparisonItemInstancesDesignators(this IItem comparisonItem)
	{
		return comparisonItem.Instances.Select(instance => instance.Designator);
	}
}
