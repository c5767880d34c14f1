/*
 * A manufacturer name and part number, with a flag for persistence.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IBomManufacturerLink
    {
        string ManufacturerName { get; }
        string ManufacturerPartNumber { get; }
        bool Persistent { get; }
    }
}
