using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The physical comparison of two PCB libraries: their footprints' objects, by hash.
/// </summary>
internal class DocumentComparator_PhysicalPCBLib : DocumentComparator_ListPairs
{
	public DocumentComparator_PhysicalPCBLib(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPairs.Add(new ListPair_PCBLibObjects(this, TargetDocument, ReferenceDocument));
	}
}
