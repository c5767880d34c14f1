/*
 * Pairs a lifecycle id with the id of the provider it belongs to.
 */
namespace Melnotro.BOM.Catalog
{
    public interface ILifecycleId
    {
        string ProviderId { get; }
        string Id { get; }
    }
}
