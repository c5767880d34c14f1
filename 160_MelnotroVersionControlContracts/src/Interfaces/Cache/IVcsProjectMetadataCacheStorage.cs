using Melnotro.VersionControl.Contracts.Models.Cache;

namespace Melnotro.VersionControl.Contracts.Interfaces.Cache
{
    /// <summary>
    /// The cache of what the background service knows of each file, keyed by its path.
    /// </summary>
    public interface IVcsProjectMetadataCacheStorage : IManagedCacheStorage<VcsProjectMetadata>
    {
    }
}
