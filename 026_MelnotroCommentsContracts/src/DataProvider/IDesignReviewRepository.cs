/*
 * Fetches design review bindings for an entity, either several by ID with a forceReload flag or
 * one by ID, as ValueTasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IDesignReviewRepository
    {
        ValueTask<List<DesignReviewBindingModel>> GetDesignReviews(string sessionId, EntityID entityId, string[] designReviewIds, bool forceReload);
        ValueTask<DesignReviewBindingModel> GetDesignReview(string sessionId, EntityID entityId, string designReviewId);
    }
}
