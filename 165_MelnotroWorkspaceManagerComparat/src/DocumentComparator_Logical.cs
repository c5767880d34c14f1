using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The logical comparison of two documents: components (with their reuse blocks), nets, classes,
/// differential pairs, rooms, rules, clearance matrixes, xSignals and constraint data, each in a
/// list pair run in turn. The synchronizers build on it and read its component and reuse-block pairs.
/// </summary>
internal class DocumentComparator_Logical : DocumentComparator_ListPairs
{
	public ListPair_Components ListPairs_Components { get; private set; }

	public ListPair_ReuseBlock ListPairs_ReuseBlocks { get; private set; }

	/// <summary>
	/// With skipReCreation the subclass builds the pairs itself (after it has set up the documents).
	/// </summary>
	public DocumentComparator_Logical(IDifferenceManager aDifferenceManager, bool skipReCreation = false)
		: base(aDifferenceManager)
	{
		if (!skipReCreation)
		{
			ReCreateListPairs();
		}
	}

	/// <summary>
	/// Drops the pairs there are and builds them again over the current document wrappers.
	/// </summary>
	protected void ReCreateListPairs()
	{
		Clear();
		ListPairs.Clear();
		CreateListPairs();
	}

	protected override void CreateListPairs()
	{
		Document target = TargetDocument;
		Document reference = ReferenceDocument;
		// The reuse blocks come first: the component pair asks for them while it runs.
		ListPairs_ReuseBlocks = new ListPair_ReuseBlock(this, ComparatorReaders.GetReuseBlocks(target), ComparatorReaders.GetReuseBlocks(reference));
		ListPairs_Components = new ListPair_Components(this, target.Components, reference.Components);
		ListPairs.Add(ListPairs_Components);
		ListPairs.Add(ListPairs_ReuseBlocks);
		ListPairs.Add(new ListPair_Nets(this, target.Nets, reference.Nets));
		ListPairs.Add(new ListPair_ComponentClasses(this, ComparatorReaders.GetComponentClasses(target), ComparatorReaders.GetComponentClasses(reference)));
		ListPairs.Add(new ListPair_NetClasses(this, ComparatorReaders.GetNetClasses(target), ComparatorReaders.GetNetClasses(reference)));
		ListPairs.Add(new ListPair_ChannelClasses(this, ComparatorReaders.GetChannelClasses(target), ComparatorReaders.GetChannelClasses(reference)));
		ListPairs.Add(new ListPair_DifferentialPairs(this, ComparatorReaders.GetDifferentialPairs(target), ComparatorReaders.GetDifferentialPairs(reference)));
		ListPairs.Add(new ListPair_DifferentialPairClasses(this, ComparatorReaders.GetDifferentialPairClasses(target), ComparatorReaders.GetDifferentialPairClasses(reference)));
		ListPairs.Add(new ListPair_ClassClusters(this, ComparatorReaders.GetClassClusters(target), ComparatorReaders.GetClassClusters(reference)));
		ListPairs.Add(new ListPair_Rooms(this, ComparatorReaders.GetRooms(target), ComparatorReaders.GetRooms(reference)));
		ListPairs.Add(new ListPair_Rules(this, ComparatorReaders.GetRules(target), ComparatorReaders.GetRules(reference)));
		ListPairs.Add(new ListPair_ClearancesMatrixes(this, ComparatorReaders.GetClearancesMatrixes(target), ComparatorReaders.GetClearancesMatrixes(reference)));
		ListPairs.Add(new ListPair_xNets(this, ComparatorReaders.GetxNets(target), ComparatorReaders.GetxNets(reference)));
		ListPairs.Add(new ListPair_xNetClasses(this, ComparatorReaders.GetxNetClasses(target), ComparatorReaders.GetxNetClasses(reference)));
		ListPairs.Add(new ListPair_xSignalClasses(this, ComparatorReaders.GetxSignalClasses(target), ComparatorReaders.GetxSignalClasses(reference)));
		ListPairs.Add(new ListPair_ConstraintManagerData(this, ComparatorReaders.GetConstraintManagerDatas(target), ComparatorReaders.GetConstraintManagerDatas(reference)));
	}
}
