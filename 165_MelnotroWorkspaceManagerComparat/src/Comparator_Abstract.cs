/*
 * Base for comparators that owns a list of ListPair objects and the difference manager passed at
 * construction, and leaves Run and both documents to subclasses. RunExt initializes product
 * features before it calls Run.
 */
using Comparators.Interfaces;
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

internal abstract class Comparator_Abstract : IComparator
{
	public abstract Document TargetDocument { get; }

	public abstract Document ReferenceDocument { get; }

	public System.Collections.Generic.List<ListPair> ListPairs { get; }

	public IDifferenceManager DifferenceManager { get; }

	public Comparator_Abstract(IDifferenceManager aDifferenceManager)
	{
		ListPairs = new System.Collections.Generic.List<ListPair>();
		DifferenceManager = aDifferenceManager;
	}

	public abstract bool Run();

	/// <summary>
	/// Order matters here: each pair is cleared before the list is emptied, and only then do
	/// subclasses drop their document wrappers.
	/// </summary>
	public virtual void ReleaseResources()
	{
		Clear();
		ListPairs.Clear();
		ReleaseDocumentWrappers();
	}

	public bool RunExt()
	{
		global::Melnotro.WorkspaceManager.Core.ProductFeatures.Init();
		return Run();
	}

	protected void Clear()
	{
		int count = ListPairs.Count;
		for (int i = 0; i < count; i++)
		{
			ListPairs[i].Clear();
		}
	}

	protected virtual void ReleaseDocumentWrappers()
	{
	}
}
