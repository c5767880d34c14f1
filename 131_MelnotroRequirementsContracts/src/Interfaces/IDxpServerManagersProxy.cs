namespace Melnotro.Requirements.Contracts.Interfaces
{
    using Rt_Comments.Interfaces;

    /// <summary>
    /// Proxy interface for DxPServerManagers.
    /// </summary>
    public interface IDxpServerManagersProxy
    {
        /// <summary>
        /// The RequirementID this proxy reports for an undefined block. When comparing against it,
        /// use Equals, which ignores case, rather than HasValue, since its Value is not known to be
        /// empty.
        /// </summary>
        ID.RequirementID UndefinedBlockId { get; }


        /// <summary>
        /// Gets the VaultID of the connected server.
        /// </summary>
        /// <returns>The VaultID of the connected Server.</returns>
        ID.VaultID GetConnectedVaultGuid();

        /// <summary>
        /// Gets the VaultID of the focused project.
        /// </summary>
        /// <returns>The VaultID of the focused Project.</returns>
        ID.VaultID GetFocusedProjectVaultGuid();

        /// <summary>
        /// Gets the service Url.
        /// </summary>
        /// <returns>The service Url.</returns>
        string GetRequirementsServiceUrl();


        /// <summary>
        /// GetSessionID.
        /// </summary>
        /// <param name="projectInfo">The project info.</param>
        /// <returns>The session Id.</returns>
        string GetSessionId(Models.IProjectInfo projectInfo);

        /// <summary>
        /// Whether the ProjectID is linked with a Requirement Block - true if it is.
        /// </summary>
        /// <param name="projectID">projectId.</param>
        /// <returns>Boolean.</returns>
        bool IsRequirementBlockLinked(ID.ProjectID projectID);

        /// <summary>
        /// Whether the RequirementsManager is configured or not.
        /// </summary>
        /// <returns>True if configured.</returns>
        bool IsRequirementsManagerConfigured();

        /// <summary>
        /// To link a requirement block to a project ID.
        /// </summary>
        /// <param name="projectID">The project ID.</param>
        /// <param name="blockID">The block ID.</param>
        void LinkRequirementsBlock(ID.ProjectID projectID, ID.RequirementID blockID);

        /// <summary>
        /// Selects the required requirement block.
        /// </summary>
        /// <returns>The selected block ID.</returns>
        ID.RequirementID SelectRequirementsBlock();


        /// <summary>
        /// Gets comments manager instance.
        /// </summary>
        /// <returns>Comments manager instance.</returns>
        ICommentService GetCommentService();
    }
}
