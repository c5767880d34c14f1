/*
 * Creates one ShieldAdapter, with a new Guid, for every HarnessShield the document returns, and
 * sorts the list with the adapters' default comparison before handing it back as IReadOnlyList.
 * Nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class ShieldAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public ShieldAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<ShieldAdapter> Collect()
        {
            var result = new List<ShieldAdapter>();

            foreach (var harnessShield in documentAdapter.Document.GetPlaceableObjectsByType<HarnessShield>())
            {
                var shieldAdapter = new ShieldAdapter(Guid.NewGuid(), harnessShield, documentAdapter);
                result.Add(shieldAdapter);
            }

            result.Sort();
            return result;
        }
    }
}
