/*
 * Keeps an ordered list of lifecycle providers tied to one source, lets callers add providers and
 * look one up by id, and enumerates the list through the interface type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Documents;

namespace Melnotro.BOM.Catalog
{
    public class PartLifecycleProviders : IPartLifecycleProviders
    {
        private readonly List<PartLifecycleProvider> items = new List<PartLifecycleProvider>();

        public PartLifecycleProviders(PartLifecycleProviderSource source, IEnumerable<PartLifecycleProvider> providers = null)
        {
            Source = source;
            // A null provider sequence leaves the list empty rather than failing.
            if (providers != null)
            {
                items.AddRange(providers);
            }
        }

        public void Add(PartLifecycleProvider provider)
        {
            items.Add(provider);
        }

        IPartLifecycleProvider IPartLifecycleProviders.GetProvider(string providerId)
        {
            return GetProvider(providerId);
        }

        public PartLifecycleProvider GetProvider(string providerId)
        {
            // Compares ids ordinally and case-sensitively and returns the first match in insertion
            // order, so with duplicate ids the earliest added provider wins; returns null when
            // nothing matches.
            return items.FirstOrDefault(p => string.Equals(p.Id, providerId));
        }

        public PartLifecycleProviderSource Source { get; }

        public IEnumerator<IPartLifecycleProvider> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
