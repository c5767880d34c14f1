/*
 * Defines three client generations numbered from 1, so zero matches none.
 */
namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

public enum PartCatalogClientGeneration
{
    WcfOnly = 1,

    WcfRestHybrid = 2,

    Rest = 3
}
