/*
 * An enum with no named members, so its values exist only as zero or cast integers.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public enum ProviderStatus
    {
    }
}
