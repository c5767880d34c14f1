/*
 * Defines the read-only view of a BOM line and a status enum. The view holds identity and library
 * strings, total and per-variant quantity and price lookups keyed by variant name, a parameter map
 * and manufacturer data. ExtraParameterDto's Status attribute writes the enum as member names.
 */
namespace Melnotro.SystemBOM
{
    public enum ExtraParameterValueStatus
    {
        None,
        NewValueRequested,
        WasAlreadyRequested,
        QuotaLimitReached,
        ExternalProviderFailed,
        PartWasNotFound
    }

    public interface IBomItem
    {
        string Id { get; }
        string ParentId { get; }
        string UniqueIdName { get; }
        string Designator { get; }
        string Comment { get; }
        string Description { get; }
        string VaultGuid { get; }
        string ItemGuid { get; }
        string RevisionGuid { get; }
        string DesignItemId { get; }
        string LibraryName { get; }
        string LibRef { get; }

        uint Quantity { get; }
        uint QuantityForVariant(string variantName);

        double Price { get; }
        double PriceForVariant(string variantName);

        Dictionary<string, string> Parameters { get; }

        List<ManufacturerData> Manufacturers { get; }
    }
}
