namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

    public partial class PartSearchViewModel
    {
        /// <summary>
        /// Whether the part BOM's alternatives can be worked out: some provider supplies
        /// alternatives.
        /// </summary>
        private bool CanCalculateBom =>
            PartExtraDataManager?.IsPartExtraDataClientNotNull == true
            && PartExtraDataManager.GetSupportedExtraDataItemTypes()?.Contains(PartExtraDataItemType.Alternatives) == true;

        /// <summary>
        /// Fetches the parts' extra data (or only their alternatives); a failure is traced, not
        /// thrown, since the callers run it in the background.
        /// </summary>
        private async Task TryGetExtraParameters(IEnumerable<FoundPartViewModel> parts, bool getOnlyAlternatives = false)
        {
            try
            {
                await getExtraDataForFoundPartsAsync(parts.ToList(), getOnlyAlternatives).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Part search: extra data of the found parts failed: {e}");
            }
        }
    }
}
