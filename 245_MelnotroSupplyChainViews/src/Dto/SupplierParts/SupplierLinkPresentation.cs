using System.Linq;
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

        /// <summary>The offer's packagings, comma separated (null when it names none).</summary>
        public string Packaging => SupplierPart?.Packaging == null ? null : string.Join(", ", SupplierPart.Packaging);

        /// <summary>The unit price as shown ("-" without one), at the offer's attention level.</summary>
        public AttentionedValue UnitPriceStatus => new AttentionedValue(
            UnitPrice.HasValue ? $"{UnitPrice.Value.Amount} {UnitPrice.Value.CurrencyCode}".Trim() : "-", (AttentionLevel)(int)AttentionLevel);

        /// <summary>The location of the offer's first stock that names one ("Unknown" otherwise).</summary>
        public AttentionedValue Location => new AttentionedValue(
            SupplierPart?.Stocks?.Select(stock => stock.Location).FirstOrDefault(location => !string.IsNullOrEmpty(location)) ?? "Unknown",
            Views.AttentionLevel.Neutral);
    }
}
