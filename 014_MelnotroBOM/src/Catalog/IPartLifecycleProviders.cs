/*
 * The lifecycle providers, enumerable and looked up by id, together with the kind of source they
 * came from.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public interface IPartLifecycleProviders : IEnumerable<IPartLifecycleProvider>
    {
        IPartLifecycleProvider GetProvider(string providerId);
        PartLifecycleProviderSource Source { get; }
    }
}
