/*
 * Placeholder offer holding only the supplier name and part number from a descriptor; all other
 * fields keep their defaults.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Unknown
{
    public class UnknownSupplierPart : SupplierPart
    {
        public UnknownSupplierPart(SupplierPartDescriptor descriptor)
        {
            SupplierName = descriptor.SupplierName;
            SupplierPartNumber = descriptor.SupplierPartNumber;
        }
    }
}
