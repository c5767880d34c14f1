using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The test classes share the host's static state, so they run in one fixed order (by name)
// wherever the checkout stands; xunit's own order follows a hash of the assembly's path.
[assembly: TestCollectionOrderer("Melnotro.Tests.CollectionOrder", "Melnotro.Tests")]

namespace Melnotro.Tests
{
    public class CollectionOrder : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}
