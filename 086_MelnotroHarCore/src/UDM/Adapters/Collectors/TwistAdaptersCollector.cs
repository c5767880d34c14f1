/*
 * Produces one TwistAdapter per HarnessTwist in the document, each with a freshly generated Guid,
 * sorted before return. Calling Collect twice gives two separate lists with different ids for the
 * same twists.
 */
using Melnotro.Har.WiringDiagram.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class TwistAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public TwistAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<TwistAdapter> Collect()
        {
            var result = new List<TwistAdapter>();

            foreach (var harnessTwist in documentAdapter.Document.GetPlaceableObjectsByType<HarnessTwist>())
            {
                var twistAdapter = new TwistAdapter(Guid.NewGuid(), harnessTwist, documentAdapter);
                result.Add(twistAdapter);
            }

            result.Sort();
            return result;
        }
    }
}
