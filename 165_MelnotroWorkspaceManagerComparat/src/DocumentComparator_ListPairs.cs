using Differences.Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// A comparator whose work is its list pairs: the subclass builds them (CreateListPairs) and a run
/// runs each in turn, stopping at the first that fails.
/// </summary>
internal abstract class DocumentComparator_ListPairs : DocumentComparator_Abstract
{
	protected DocumentComparator_ListPairs(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
	}

	protected abstract void CreateListPairs();

	public override bool Run()
	{
		Utils.BeginHourGlass(CursorIndex.crHourGlass);
		try
		{
			GlobalVars.DXPWorkSpace.DM_MessagesManager().ClearMessages();
			foreach (ListPair listPair in ListPairs)
			{
				if (!listPair.RunExt())
				{
					return false;
				}
			}
			return true;
		}
		finally
		{
			Utils.EndHourGlass();
		}
	}
}
