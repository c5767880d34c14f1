namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    /// <summary>
    /// How supplier offers are presented: the currency prices are shown in, the quantity an order
    /// is priced for (none: the best price at any quantity), and whether invalid supplier part
    /// numbers are left out. Current is what the views use; it starts as the defaults.
    /// </summary>
    public class PresentationOptions
    {
        public static PresentationOptions Default => new PresentationOptions();

        public static PresentationOptions Current { get; set; } = Default;

        public string TargetCurrency { get; set; }

        public int? OrderQuantity { get; set; }

        public bool ExcludeInvalidSpns { get; set; }
    }
}
