/*
 * Wraps every HarnessCable placed in the adapter's document in a CableAdapter and returns the
 * adapters sorted.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class CableAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public CableAdaptersCollector(DocumentAdapter documentAdapter) => this.documentAdapter = documentAdapter;

        public IReadOnlyList<CableAdapter> Collect()
        {
            var cableAdapters = new List<CableAdapter>();
            foreach (var cable in documentAdapter.Document.GetPlaceableObjectsByType<HarnessCable>())
            {
                // Each call to Collect mints fresh Guids, so collecting twice gives adapters with
                // different ids for the same cables.
                var cableAdapter = new CableAdapter(Guid.NewGuid(), cable, documentAdapter);
                
                cableAdapters.Add(cableAdapter);
            }

            // List.Sort with no comparer relies on the CableAdapter's own comparison, so the order
            // comes from that type.
            cableAdapters.Sort();

            return cableAdapters;
        }
    }
}
