/*
 * A supplier name and part number at a numbered position.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IBomSupplierLink
    {
        int Index { get; }
        string SupplierName { get; }
        string SupplierPartNumber { get; }
    }
}
