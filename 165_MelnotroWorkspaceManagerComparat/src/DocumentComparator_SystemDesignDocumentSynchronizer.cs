/*
 * Compares two system design documents through a single list pair over the target's and
 * reference's SystemDesignModules. That pair is created once, in the constructor.
 */
using Melnotro.WorkspaceManager.Core;

using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class DocumentComparator_SystemDesignDocumentSynchronizer : DocumentComparator_ListPairs
    {
        public DocumentComparator_SystemDesignDocumentSynchronizer(IDifferenceManager aDifferenceManager) :
            base(aDifferenceManager)
        {
            CreateListPairs();
        }

        protected override void CreateListPairs()
        {
            ListPairs.Add(new ListPair_SystemDesignModules(this, TargetDocument.SystemDesignModules, ReferenceDocument.SystemDesignModules));
        }
    }
}
