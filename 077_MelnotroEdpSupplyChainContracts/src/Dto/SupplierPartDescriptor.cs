/*
 * Value type naming a supplier offer by supplier name and part number. The constructor does no
 * checking; Validate throws RequestValidationException when either field is null or empty, which
 * includes a default instance.
 */
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public struct SupplierPartDescriptor
    {
        public string SupplierName { get; set; }
        public string SupplierPartNumber { get; set; }

        public SupplierPartDescriptor(string supplierName, string supplierPartNumber)
        {
            SupplierName = supplierName;
            SupplierPartNumber = supplierPartNumber;
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(SupplierName) || string.IsNullOrEmpty(SupplierPartNumber))
            {
                throw new RequestValidationException();
            }
        }
    }
}
