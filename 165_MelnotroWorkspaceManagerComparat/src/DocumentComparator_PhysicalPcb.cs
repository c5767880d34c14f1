using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The physical comparison of two PCB documents: their board objects.
/// </summary>
internal class DocumentComparator_PhysicalPcb : DocumentComparator_ListPairs
{
	public DocumentComparator_PhysicalPcb(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPairs.Add(new ListPair_PCBObjects(this, TargetDocument, ReferenceDocument));
	}
}
