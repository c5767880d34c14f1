/*
 * A category type that declares no members, so it holds no data.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class PartExtraPartCategory
    {
    }
}
