using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.Services
{
    /// <summary>
    /// Presents a part's supplier links under the presentation options (currency, order quantity,
    /// invalid links left out) and sums them up.
    /// </summary>
    public interface ISupplierLinksPresentationManager
    {
        IList<SupplierLinkPresentation> GetPresentation(IEnumerable<SupplierPart> supplierLinks, PresentationOptions options);

        SummaryStatus GetSummaryStatus(IEnumerable<SupplierLinkPresentation> presentation, PresentationOptions options);

        IList<SupplierLinkPresentation> GetPresentationAndSummary(IEnumerable<SupplierPart> supplierLinks, PresentationOptions options, out SummaryStatus summary);
    }
}
