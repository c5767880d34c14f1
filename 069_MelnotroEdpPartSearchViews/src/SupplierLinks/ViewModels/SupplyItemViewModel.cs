/*
 * A supplier part view model that adds selection tracking and announces each selection change
 * through the shared views messenger. It also adds read-only display texts for the offer's stock
 * status, supplier part number and part source. The constructor passes all of its arguments
 * straight to the base class.
 */
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.ViewModels.SupplierParts;
using DevExpress.Mvvm;
using ViewsMessenger = Melnotro.Edp.PartSearch.Views.Common.Messenger;

namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;

public class SupplyItemViewModel : SupplierPartViewModel
{
    private bool isSelected;

    public SupplyItemViewModel(SupplierLinkPresentation data, ManufacturerPart partData, PartProviderType partProviderType, int priceBreakShortListLength) : base(data, partData, partProviderType, priceBreakShortListLength)
    {
    }

    public override bool IsSelected
    {
        get => this.isSelected;
        set
        {
            // The message is sent only when the value actually changes, so assigning the same
            // value is silent. The row itself is the message, sent under this token string.
            if (Set(ref this.isSelected, value))
            {
                this.Messenger.Send(this, "MessageActionSupplyItemSelected");
            }
        }
    }

    /// <summary>The offer as a whole, at its attention level (its stock text).</summary>
    public AttentionedValue OverallStatus => new AttentionedValue(Stock.ToString(), (AttentionLevel)(int)AttentionLevel);

    /// <summary>The supplier's part number, "-" when the offer has none.</summary>
    public string SupplierPartNoText => string.IsNullOrEmpty(SupplierPartNumber) ? "-" : SupplierPartNumber;

    /// <summary>The name of the part source the offer comes from.</summary>
    public string PartSourceDisplayName => SupplyChainEntry.Instance.PartManager?.PartsSources
        ?.FirstOrDefault(source => source.Guid == Presentation.SupplierPart?.PartSourceGuid)?.Name;

    /// <summary>
    /// Taken from the shared default messenger when the instance is created, so handlers registered
    /// on that messenger receive the selection messages.
    /// </summary>
    private IMessenger Messenger { get; } = ViewsMessenger.DefaultMessenger;
}
