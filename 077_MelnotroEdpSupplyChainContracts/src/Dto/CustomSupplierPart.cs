/*
 * Extends a supplier offer with a part-choice identifier. FromSupplierPart copies an existing
 * offer field by field and stamps it with a given part-source GUID. IsStub marks records that
 * carry a part choice but no part source yet.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class CustomSupplierPart : SupplierPart
    {
        public string PartChoiceGuid { get; set; }

        /// <summary>
        /// True only when PartChoiceGuid is set and PartSourceGuid is null or empty. For example,
        /// choice "a" with source "" gives true, and choice "a" with source "b" gives false.
        /// </summary>
        public bool IsStub => !string.IsNullOrEmpty(PartChoiceGuid) && string.IsNullOrEmpty(PartSourceGuid);

        public static CustomSupplierPart FromSupplierPart(SupplierPart supplierPart, string partSourceGuid)
        {
            // The PriceBreaks, Stocks and Packaging lists are assigned by reference, so the copy
            // shares them with supplierPart. PartChoiceGuid is left null, so the result is not a
            // stub unless it is set later.
            return new CustomSupplierPart
            {
                AvailableQuantity = supplierPart.AvailableQuantity,
                Currency = supplierPart.Currency,
                CustomPricingStatus = supplierPart.CustomPricingStatus,
                LastUpdated = supplierPart.LastUpdated,
                LastUpdatedAt = supplierPart.LastUpdatedAt,
                Packaging = supplierPart.Packaging,
                PriceBreaks = supplierPart.PriceBreaks,
                Stocks = supplierPart.Stocks,
                SupplierName = supplierPart.SupplierName,
                SupplierPartNumber = supplierPart.SupplierPartNumber,
                SupplierUrl = supplierPart.SupplierUrl,
                PartSourceGuid = partSourceGuid,
                OfferId = supplierPart.OfferId
            };
        }
    }
}
