/*
 * Exposes a single read-only string Key for a cached object.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces.Cache
{
    public interface ICacheObject
    {
        string Key { get; }
    }
}
