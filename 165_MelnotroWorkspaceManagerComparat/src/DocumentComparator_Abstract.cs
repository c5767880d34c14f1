/*
 * Extends the base comparator with lazily built document wrappers and a component mapping method
 * that defaults to unique-id mapping. The target wraps the difference manager's second connective
 * and the reference wraps its first. Each wrapper is built on first access and cached until
 * ReleaseDocumentWrappers nulls both, so the next access builds fresh wrappers.
 */
using Comparators.Interfaces;
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

internal abstract class DocumentComparator_Abstract : Comparator_Abstract, IDocumentComparator, IComparator
{
	private TComponentMappingMethod componentMappingMethod;

	private Document targetDocument;

	private Document referenceDocument;

	public override Document TargetDocument => targetDocument ?? (targetDocument = WrapperFactory.Instance.ConnectiveToDocument(base.DifferenceManager.GetConnective2()));

	public override Document ReferenceDocument => referenceDocument ?? (referenceDocument = WrapperFactory.Instance.ConnectiveToDocument(base.DifferenceManager.GetConnective1()));

	public DocumentComparator_Abstract(IDifferenceManager aDifferenceManager)
		: base(aDifferenceManager)
	{
		componentMappingMethod = TComponentMappingMethod.eMapByUniqueId;
	}

	protected override void ReleaseDocumentWrappers()
	{
		targetDocument = null;
		referenceDocument = null;
	}

	public TComponentMappingMethod GetComponentMappingMethod()
	{
		return componentMappingMethod;
	}

	public void SetComponentMappingMethod(TComponentMappingMethod argValue)
	{
		componentMappingMethod = argValue;
	}
}
