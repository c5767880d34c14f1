/*
 * Compares BOM component lists through one ListPair_BOMComponents built in the constructor.
 * Reading both documents there builds their wrappers from the difference manager that the base
 * constructor has already set.
 */
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

internal class DocumentComparator_BOMSynchronizer : DocumentComparator_ListPairs
{
	public DocumentComparator_BOMSynchronizer(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPair item = new ListPair_BOMComponents(this, TargetDocument.Components, ReferenceDocument.Components);
		ListPairs.Add(item);
	}
}
