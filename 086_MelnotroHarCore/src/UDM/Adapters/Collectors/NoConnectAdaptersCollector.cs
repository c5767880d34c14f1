/*
 * Wraps every HarnessNoConnect in the document in a NoConnectAdapter with a fresh Guid and returns
 * them sorted by the adapters' default comparison. Each call builds a new list and new adapters,
 * so ids differ between calls.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class NoConnectAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public NoConnectAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<NoConnectAdapter> Collect()
        {
            var result = new List<NoConnectAdapter>();

            foreach (var harnessNoConnect in documentAdapter.Document.GetPlaceableObjectsByType<HarnessNoConnect>())
            {
                var noConnectAdapter = new NoConnectAdapter(Guid.NewGuid(), harnessNoConnect, documentAdapter);
                result.Add(noConnectAdapter);
            }

            result.Sort();

            return result;
        }
    }
}
