/*
 * Fetches a ProjectHistoryModel for an entity under a session ID, asynchronously.
 */
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IProjectHistoryRepository
    {
        Task<ProjectHistoryModel> GetProjectHistory(string sessionId, EntityID entityId);
    }
}
