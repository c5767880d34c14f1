/*
 * Builds target and reference lists of hashed schematic-library objects from the comparator's two
 * documents, then runs a fixed matching pass over them. The lists go to the base class only after
 * they are filled, and Run returns true whenever it completes.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_SchLibObjects : ListPair_HierarchicalSCHObjects
    {
        public ListPair_SchLibObjects(DocumentComparator_Abstract aDocumentComparator, Document aTargetDocument, Document aReferenceDocument) : base(aDocumentComparator, null, null)
        {
            var targetList = new DMObjectList(aTargetDocument);
            var referenceList = new DMObjectList(aReferenceDocument);

            ComparatorReaders.ReadSchLibHashedObjectsToList(aDocumentComparator.TargetDocument, targetList);
            ComparatorReaders.ReadSchLibHashedObjectsToList(aDocumentComparator.ReferenceDocument, referenceList);
            
            base.targetList = targetList;
            base.referenceList = referenceList;
        }

        /// <summary>
        /// The order is fixed: pre-processing, matching, differences with a null argument, then
        /// post-processing.
        /// </summary>
        public override bool Run()
        {
            var success = true;
            PreProcess();
            
            PerformMatchingProcess();
            ProcessDifferences(null);

            PostProcess();
            return success;
        }
    }
}
