/*
 * Identifies a manufacturer part by manufacturer name and Mpn.
 */
namespace Melnotro.BOM.PartExtraData
{
    public interface IManufacturerPartKey
    {
        string ManufacturerName { get; }
        string Mpn { get; }
    }
}
