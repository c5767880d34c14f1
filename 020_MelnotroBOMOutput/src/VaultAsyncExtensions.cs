/*
 * Looks up a vault item revision by its item GUID using fixed search criteria and a named
 * predefined rule. It returns the first revision item of the result, or null when the vault
 * reports failure.
 */
using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.BOM.Output
{
    internal static class VaultAsyncExtensions
    {
        public static async Task<IULB_ItemRevision> GetLatestRevisionByItemGuidAsync(
            this IEDMS_Vault vault,
            string itemGuid,
            bool forceRefresh = false)
        {
            var searchCriteriaIdPropPair = new ULB_SearchCriteriaIdPropPair(
                itemGuid,
                "ITEM_GUID",
                "ITEM_REVISION_GUID",
                "RELEASED",
                "NEWEST_RELEASED_BEFORE_DATE_IN_REF_FIELD_PROP",
                "REFERENCE_DATE");
            
            // forceRefresh is passed only through the search parameters.
            var searchParams = new ULB_SearchParams
            {
                ForceRefresh = forceRefresh,
            };
            
            var predefinedRule = new ULB_PredefinedRule("MelnotroReleasedRev");
            
            // ConfigureAwait(true) resumes on the captured synchronization context, so the caller
            // continues in its original context.
            var result = await vault.GetItemRevisionAndFirstChildIfNeededAsync(searchCriteriaIdPropPair, searchParams, predefinedRule).ConfigureAwait(true);
#pragma warning disable CS0618
            // Failed is marked obsolete, which is why the CS0618 warning is suppressed. A failed
            // lookup yields null rather than an exception.
            if (result.Failed)
#pragma warning restore CS0618
            {
                return null;
            }
            return result.GetFirstRevisionItem();
        }
    }
}
