/*
 * Builds the connector list pairs and one connections list pair between the target and reference
 * wiring diagram documents. When the harness source feature is enabled, the connector pairs get
 * the component matches of a definition list pair as their mapping; otherwise they get null.
 */
using System.Linq;

using Differences.Interfaces;

using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Helpers;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class DocumentComparator_WiringDiagramDocumentSynchronizer : DocumentComparator_HarnessSourceDocumentSynchronizerBase
    {
        public DocumentComparator_WiringDiagramDocumentSynchronizer(IDifferenceManager aDifferenceManager, string designator) :
            base(aDifferenceManager, designator)
        {
            CreateListPairs();
        }

        protected sealed override void CreateListPairs()
        {
            // The definition pair is built only to read its matched components and is not added to
            // ListPairs, so no definition differences are reported here.
            var componentMappings = FeaturesHelper.IsHarnessSourceEnabled()
                ? CreateDefinitionListPairs().GetMatchedComponents().ToDictionary(kvp => kvp.Item1, kvp => kvp.Item2)
                : null;

            ListPairs.AddRange(CreateConnectorsListPairs(componentMappings, TargetDocument, ReferenceDocument));

            ListPairs.Add(CreateConnectionsListPairs(TargetDocument, ReferenceDocument));
        }
    }
}
