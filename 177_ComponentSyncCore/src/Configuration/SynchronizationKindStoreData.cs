/*
 * Stored kind of configuration; loading picks the concrete configuration class from it.
 */
namespace ComponentSync.Core.Configuration
{
    public enum SynchronizationKindStoreData
    {
        ComponentsSynchronization,
        PartsSynchronization,
    }
}
