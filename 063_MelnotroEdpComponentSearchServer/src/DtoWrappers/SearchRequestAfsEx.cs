/*
 * Extends the SDK search request with an optional IgnoreCategoriesProcessing data-contract flag,
 * and can copy the inherited search fields back into a plain SDK request.
 */
using System.Runtime.Serialization;
using MelnotroDxpSdk = Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.DtoWrappers
{
    public class SearchRequestAfsEx : MelnotroDxpSdk::SearchRequest
    {
        [DataMember(IsRequired = false)]
        public bool IgnoreCategoriesProcessing { get; set; }

        /// <summary>
        /// Builds a new base request from the listed inherited properties, so
        /// IgnoreCategoriesProcessing is dropped and any base property not assigned here keeps its
        /// default.
        /// </summary>
        public MelnotroDxpSdk::SearchRequest Base()
        {
            return new MelnotroDxpSdk::SearchRequest()
            {
                Condition = this.Condition,
                Start = this.Start,
                Limit = this.Limit,
                ReturnFields = this.ReturnFields,
                IncludeFacets = this.IncludeFacets,
                UseOnlyBestFacets = this.UseOnlyBestFacets,
                SortFields = this.SortFields,
                TrackTotalHits = this.TrackTotalHits,
            };
        }
    }
}
