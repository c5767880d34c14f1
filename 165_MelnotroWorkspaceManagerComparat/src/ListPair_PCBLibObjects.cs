/*
 * Compares PCB library objects. The constructor reads the hashed objects of both comparator
 * documents into new lists. Run then drives the inherited preprocessing, matching, difference
 * reporting and postprocessing in a fixed order.
 */
using rt_basic;
using DelphiObjects_Interfaces;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_PCBLibObjects : ListPair_HierarchicalPCBObjects
    {
        /// <summary>
        /// The base gets null lists because the real lists exist only after the hashed objects have
        /// been read. They are assigned to the fields at the end.
        /// </summary>
        public ListPair_PCBLibObjects(DocumentComparator_Abstract aDocumentComparator, Document aTargetDocument, Document aReferenceDocument) : base(aDocumentComparator, null, null)
        {
            DMObjectList targetList = new DMObjectList(aTargetDocument);
            DMObjectList referenceList = new DMObjectList(aReferenceDocument);

            ComparatorReaders.ReadPcbLibHashedObjectsToList(aDocumentComparator.TargetDocument, targetList);
            ComparatorReaders.ReadPcbLibHashedObjectsToList(aDocumentComparator.ReferenceDocument, referenceList);

            this.targetList = targetList;
            this.referenceList = referenceList;
        }

        /// <summary>
        /// Always returns true. PostProcess runs last so that cleanup follows the difference pass.
        /// </summary>
        public override bool Run()
        {
            PreProcess();
            PerformMatchingProcess();
            ProcessDifferences(null);
            PostProcess();

            return true;
        }
    }
}
