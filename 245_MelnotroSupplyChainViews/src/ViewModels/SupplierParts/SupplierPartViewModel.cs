/*
 * View model of one supplier offer. The supplier's name, part number, link and a short list of the
 * lowest-quantity price breaks are taken once from the presentation's supplier part. The stock,
 * unit price and attention level are read through the presentation on every access.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.ViewModels.SupplierParts
{
    /// <summary>
    /// One supplier's offer of a manufacturer part: supplier, its part number and link, stock,
    /// unit price and the first price breaks.
    /// </summary>
    public class SupplierPartViewModel : NotifyPropertyChangedBase
    {
        public SupplierPartViewModel(SupplierLinkPresentation presentation, ManufacturerPart part, PartProviderType providerType, int priceBreakShortListLength = 3)
        {
            Presentation = presentation;
            Part = part;
            ProviderType = providerType;
            // With no supplier part, name, number and link are null and the list of breaks is
            // empty.
            var link = presentation.SupplierPart;
            SupplierName = link?.SupplierName;
            SupplierPartNumber = link?.SupplierPartNumber;
            SupplierUrl = link?.SupplierUrl;
            // Example: breaks at 100, 1, 10 and 1000 with the default length 3 give 1, 10 and 100.
            PriceBreaks = (link?.PriceBreaks ?? new List<PriceBreak>()).OrderBy(b => b.Quantity).Take(priceBreakShortListLength).ToList();
        }

        public SupplierLinkPresentation Presentation { get; }

        public ManufacturerPart Part { get; }

        public PartProviderType ProviderType { get; }

        public string SupplierName { get; }

        public string SupplierPartNumber { get; }

        public string SupplierUrl { get; }

        public long Stock => Presentation.AvailableQuantity;

        public MoneyValue? UnitPrice => Presentation.UnitPrice;

        public SupplierLinkAttentionLevel AttentionLevel => Presentation.AttentionLevel;

        public IList<PriceBreak> PriceBreaks { get; }

        public virtual bool IsSelected { get; set; }
    }
}
