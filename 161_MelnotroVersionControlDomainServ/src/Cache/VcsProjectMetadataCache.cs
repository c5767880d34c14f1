/*
 * Metadata cache keyed by path. Passing true keeps key case, so paths that differ only in case are
 * separate entries.
 */
using System.Runtime.Caching;
using Melnotro.VersionControl.Contracts.Interfaces.Cache;
using Melnotro.VersionControl.Contracts.Models.Cache;

namespace Melnotro.VersionControl.DomainServices.Cache
{
    public class VcsProjectMetadataCache : ManagedMemoryCache<VcsProjectMetadata>, IVcsProjectMetadataCacheStorage
    {
        public VcsProjectMetadataCache() : base(true)
        {
        }
    }
}
