using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    /// <summary>
    /// One supplier's offer of a part as the views show it: the offer, its unit price at the
    /// order quantity, its stock and how much attention it asks for.
    /// </summary>
    public class SupplierLinkPresentation
    {
        public SupplierPart SupplierPart { get; set; }

        public MoneyValue? UnitPrice { get; set; }

        public long AvailableQuantity { get; set; }

        public SupplierLinkAttentionLevel AttentionLevel { get; set; }
    }
}
