namespace Melnotro.Edp.ComponentSearch.Interfaces.CachingService;

/// <summary>
/// The components panel's persistent cache of servers' revision files on this machine: where it
/// is, how large, and its removal (now, or at the next start when files are in use).
/// </summary>
public interface IDbCachingManager
{
    string CachePath { get; }

    long GetCacheSize();

    /// <summary>Deletes the cache; false when some files were in use (they go at the next start).</summary>
    bool DeleteCache();

    bool IsDeletionPending { get; }

    void MarkForDeletion();
}
