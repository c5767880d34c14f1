/*
 * Creates a SpliceAdapter with a new Guid for each HarnessSplice in the document, except those
 * whose Style is hssDetailed. Returns the adapters sorted by their default comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.WiringDiagram.Design;
using Rt_Schematic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class SpliceAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public SpliceAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<SpliceAdapter> Collect()
        {
            var result = new List<SpliceAdapter>();

            // The filter is lazy and runs as the foreach below enumerates it, once per Collect
            // call.
            var splices = documentAdapter.Document.GetPlaceableObjectsByType<HarnessSplice>().
                Where(splice => splice.Style != THarnessSpliceStyle.hssDetailed);

            foreach (var harnessSplice in splices)
            {
                var spliceAdapter = new SpliceAdapter(Guid.NewGuid(), harnessSplice, documentAdapter);
                result.Add(spliceAdapter);
            }

            result.Sort();

            return result;
        }
    }
}
