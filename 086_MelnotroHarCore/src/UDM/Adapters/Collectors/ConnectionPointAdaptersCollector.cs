/*
 * Wraps every HarnessConnectionPoint placed in the adapter's document in a ConnectionPointAdapter
 * and returns them sorted.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.LayoutDrawing.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class ConnectionPointAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public ConnectionPointAdaptersCollector(DocumentAdapter documentAdapter) => this.documentAdapter = documentAdapter;

        public IReadOnlyList<ConnectionPointAdapter> Collect()
        {
            var connectionPointAdapters = new List<ConnectionPointAdapter>();
            foreach (var connectionPoint in documentAdapter.Document.GetPlaceableObjectsByType<HarnessConnectionPoint>())
            {
                // A new Guid is drawn per point on every call, so ids are not stable across
                // repeated collections.
                var connectionPointAdapter = new ConnectionPointAdapter(Guid.NewGuid(), connectionPoint, documentAdapter);
                
                connectionPointAdapters.Add(connectionPointAdapter);
            }

            // Ordering comes from ConnectionPointAdapter's own comparison, since no comparer is
            // passed.
            connectionPointAdapters.Sort();

            return connectionPointAdapters;
        }
    }
}
