/*
 * Keeps a per-instance cache of design reviews. Base data is loaded through DesignReviewFactory's
 * data provider, and each DTO becomes a binding model whose URL is the entity's design-review URL
 * with the review id appended. GetDesignReviews returns the cache unless a reload is forced or
 * nothing has been loaded yet. Otherwise it swaps in fresh entries for the requested ids and keeps
 * the rest. GetDesignReview checks the cache first and forces a load of that single id on a miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.DesignReview;
using Melnotro.DesignReview.Dto;
using Melnotro.DesignReview.Utils;
using Melnotro.Dxp.Classes;

namespace Melnotro.Comments.DataProvider.API.DesignReview
{
    public class DesignReviewRepository : IDesignReviewRepository
    {
        /// <summary>
        /// Null until the first load, which separates "never loaded" from "loaded, but empty".
        /// </summary>
        private List<DesignReviewBindingModel> projectDesignReviews;

        public async ValueTask<List<DesignReviewBindingModel>> GetDesignReviews(string sessionId, EntityID entityId, string[] designReviewIds, bool forceReload)
        {
           // Returns the cached list instance itself, so callers share the same list that later
           // loads change.
           if (!forceReload && projectDesignReviews != null)
               return projectDesignReviews;

           var data = await GetDesignReviewBaseData(sessionId, entityId, designReviewIds);

           projectDesignReviews ??= [];
           
           // Requested ids are removed before the new data is appended. Reloading ["a"] replaces
           // a's entry and leaves "b" alone, and an id the service no longer returns disappears.
           projectDesignReviews.RemoveAll(data => designReviewIds.Contains(data.DesignReviewId));
           projectDesignReviews.AddRange(data);

           return projectDesignReviews;
        }

        public async ValueTask<DesignReviewBindingModel> GetDesignReview(string sessionId, EntityID entityId, string designReviewId)
        {
            // A cache miss forces a load of just this id. If the id is still absent afterwards,
            // the result is null.
            return projectDesignReviews?.FirstOrDefault(dr => dr.DesignReviewId == designReviewId) ?? (await GetDesignReviews(sessionId, entityId, [designReviewId], true)).FirstOrDefault(dr => dr.DesignReviewId == designReviewId);
        }
        
        private static async Task<List<DesignReviewBindingModel>> GetDesignReviewBaseData(string sessionId, EntityID entityId, string[] designReviewIds)
        {
            var dtoDesignReviews = await DesignReviewFactory.GetDataProvider().GetDesignReviewsBaseDataAsync(designReviewIds, sessionId);
            // A null provider result becomes an empty list. During a forced load, this still
            // removes the requested ids from the cache.
            if (dtoDesignReviews == null)
                return [];

            var designReviewUrlBase = DesignReviewHelper.GetDesignReviewsUrl(entityId.Value);
            return dtoDesignReviews.Select(dto => ToAdapterModel(dto, designReviewUrlBase)).ToList();
        }

        private static DesignReviewBindingModel ToAdapterModel(DesignReviewBaseData dto, Uri designReviewUrlBase)
        {
            return new DesignReviewBindingModel
            {
                DesignReviewName = dto.Name,
                DesignReviewId = dto.Id,
                DesignReviewUrl = UriExtensions.Append(designReviewUrlBase, new[] { dto.Id }).ToString()
            };
        }
    }
}
