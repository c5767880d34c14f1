using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The physical comparison of two schematic sheets: their drawn objects.
/// </summary>
internal class DocumentComparator_PhysicalSchematics : DocumentComparator_ListPairs
{
	public DocumentComparator_PhysicalSchematics(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		ListPairs.Add(new ListPair_SchematicObjects(this, TargetDocument, ReferenceDocument));
	}
}
