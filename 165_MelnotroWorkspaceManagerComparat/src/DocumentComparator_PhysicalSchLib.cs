using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The physical comparison of two schematic libraries: their symbols' objects, by hash.
/// </summary>
internal class DocumentComparator_PhysicalSchLib : DocumentComparator_ListPairs
{
	public DocumentComparator_PhysicalSchLib(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPairs.Add(new ListPair_SchLibObjects(this, TargetDocument, ReferenceDocument));
	}
}
