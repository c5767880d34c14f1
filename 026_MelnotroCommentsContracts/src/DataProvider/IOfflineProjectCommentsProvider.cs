/*
 * Adds ProceedOfflineComments, keyed by a managed project's EntityID, to
 * IProjectCommentServiceInternal.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IOfflineProjectCommentsProvider : IProjectCommentServiceInternal
    {
        void ProceedOfflineComments(EntityID managedProjectGuid);
    }
}
