using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// Synchronizes a PCB (the target) with the placement its multi-board assembly (the reference) gives
/// the PCB's components under one super-assembly id.
/// </summary>
internal class DocumentComparator_MBAPCBSynchronizer : DocumentComparator_ListPairs
{
	private readonly string superAssId;

	public DocumentComparator_MBAPCBSynchronizer(IDifferenceManager aDifferenceManager, string aSuperAssId)
		: base(aDifferenceManager)
	{
		superAssId = aSuperAssId ?? string.Empty;
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPairs.Add(new ListPair_MBAPCBComponents(this, TargetDocument.Components, ReferenceDocument.GetMbaComponents(superAssId)));
	}
}
