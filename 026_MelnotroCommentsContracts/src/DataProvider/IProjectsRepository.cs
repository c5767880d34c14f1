/*
 * Synchronous check of read access on a project, by session ID and EntityID.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IProjectsRepository
    {
        bool GetHasReadAccessOnProject(string sessionId, EntityID entityId);
    }
}
