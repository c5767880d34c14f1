using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.Contracts.ID;
using System.Threading.Tasks;

namespace Melnotro.Requirements.Contracts.Interfaces
{
    /// <summary>
    /// Every call takes a session ID followed by a global session ID; project-scoped calls then
    /// take a ProjectID.
    /// </summary>
    public interface IRequirementsRepository
    {
        /// <summary>
        /// The result's Items list is never null, because RequirementBlockModel creates it on
        /// construction.
        /// </summary>
        Task<RequirementBlockModel> GetProjectRequirements(string sessionId, string globalSessionId, ProjectID projectID);

        /// <summary>
        /// Gets the mapping between A365 and Melnotro Vault project.
        /// </summary>
        /// <param name="sessionId">The session ID.</param>
        /// <param name="globalSessionId">The global session ID.</param>
        /// <param name="projectID">The A365 project ID.</param>
        /// <returns>The mapping between A365 and Melnotro Vault project.</returns>
        Task<RequirementBlockMappingModel> GetProjectRequirementMapping(string sessionId, string globalSessionId, ProjectID projectID);

        /// <summary>
        /// The block is identified by a RequirementID, the same type used for requirement items.
        /// </summary>
        Task LinkRequirements(string sessionId, string globalSessionId, ProjectID projectID, RequirementID blockID);

        /// <summary>
        /// Takes no block ID, so the link to remove is identified by the project alone.
        /// </summary>
        Task UnlinkRequirements(string sessionId, string globalSessionId, ProjectID projectID);

        /// <summary>
        /// Sets the verification status of the given requirement verification item.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="globalSessionId">The global session id.</param>
        /// <param name="projectId">The project id.</param>
        /// <param name="requirementId">The requirement id.</param>
        /// <param name="verificationItemId">The verification item id.</param>
        /// <param name="status">The verification status.</param>
        /// <param name="itemRunId">The verification item step id.</param>
        /// <returns>The updated requirement item.</returns>
        Task<RequirementItemModel> StatusAsync(string sessionId, string globalSessionId, 
            ProjectID projectId, RequirementID requirementId, string verificationItemId,
            VerificationStatus? status, string itemRunId);

        /// <summary>
        /// Not scoped to a project; only the two session IDs are passed.
        /// </summary>
        Task OpenRequirementApp(string sessionId, string globalSessionId);

        /// <summary>
        /// Retrieves the requirements item with provided parameters.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="globalSessionId">The global session id.</param>
        /// <param name="projectId">The project id.</param>
        /// <param name="blockId">The requirement identifier.</param>
        /// <returns>The requirement item.</returns>
        Task<RequirementItemModel> GetRequirementItemById(string sessionId, string globalSessionId, ProjectID projectId, RequirementID blockId);
    }
}
