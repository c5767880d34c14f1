/*
 * Wraps one raw vault search result and captures its counts at construction.
 */
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal class VaultServiceRequestResult : IRequestResult
    {
        public VaultServiceRequestResult(ALU_RawSearchResult result)
        {
            Result = result;
            TotalCount = result.TotalHits;
            // A null item list counts as zero; later changes to the list are not reflected here.
            Count = result.SearchItems?.Count ?? 0;
        }

        public ALU_RawSearchResult Result { get; }

        public int Count { get; }

        public int TotalCount { get; }
    }
}
