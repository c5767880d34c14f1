/*
 * Part filter choices whose values are distinct powers of two.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public enum FilterPartItem
    {
        None = 0,
        InStock = 1,
        Rohs = 2,
        LeadFree = 4
    }
}
