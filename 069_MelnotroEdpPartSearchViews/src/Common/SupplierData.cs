/*
 * Immutable pairing of supplier link presentations with their summary status, both fixed at
 * construction and exposed as given.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    public class SupplierData
    {
        public IList<SupplierLinkPresentation> Presentation { get; }
        public SummaryStatus Summary { get; }

        public SupplierData(IList<SupplierLinkPresentation> presentation, SummaryStatus summary)
        {
            Presentation = presentation;
            Summary = summary;
        }
    }
}
