/*
 * Base for list pairs that compare objects of a target and a reference document. It resolves those
 * documents from the owning comparator when there is one and from the lists otherwise, and it adds
 * helpers for component filtering and reuse-block lookup.
 */
namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class DocumentListPair : ListPairGen
    {
        public DocumentListPair(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) :
            base(aComparator, aTargetList, aReferenceList)
        {
        }

        /// <summary>
        /// The target document being compared.
        /// </summary>
        public override Document TargetDocument
        {
            // With a comparator set, the cast requires it to be a DocumentComparator_Abstract;
            // without one, the target list's own document is used.
            get { return Comparator != null ? ((DocumentComparator_Abstract)Comparator).TargetDocument : TargetList.Document; }
        }

        /// <summary>
        /// The reference document being compared.
        /// </summary>
        public override Document ReferenceDocument
        {
            get { return Comparator != null ? ((DocumentComparator_Abstract)Comparator).ReferenceDocument : ReferenceList.Document; }
        }

        protected virtual bool ShouldSynchronizeComponent(Part aComponent)
        {
            var componentKind = aComponent.ComponentKind;
            // Graphical and mechanical components are left out, and every other kind is
            // synchronized.
            return componentKind != RT_Workspace.TComponentKind.eComponentKind_Graphical && componentKind != RT_Workspace.TComponentKind.eComponentKind_Mechanical;
        }

        protected ListPair_ReuseBlock GetListPair_ReuseBlocks()
        {
            // Yields null when the comparator is missing or is not a DocumentComparator_Logical.
            return (DocumentComparator as DocumentComparator_Logical)?.ListPairs_ReuseBlocks;
        }

        /// <summary>
        /// Gets the document comparator for this document list.
        /// </summary>
        protected DocumentComparator_Abstract DocumentComparator => (DocumentComparator_Abstract)Comparator;
    }
}
