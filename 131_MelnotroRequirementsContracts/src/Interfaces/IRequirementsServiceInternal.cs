namespace Melnotro.Requirements.Contracts.Interfaces
{
    using System;
    using ID;
    using Models;
    using Events;

    /// <summary>
    /// Describes the member functions of the internal requirements service.
    /// </summary>
    public interface IRequirementsServiceInternal
    {
        /// <summary>
        /// Occurs when the project is changed.
        /// </summary>
        event EventHandler<ProjectChangedArgs> CurrentProjectChanged;

        /// <summary>
        /// Gets current project repository provider.
        /// </summary>
        IRequirementsDataProvider CurrentProvider { get; }

        /// <summary>
        /// Gets or sets current project.
        /// </summary>
        IProjectInfo CurrentProject { get; set; }

        /// <summary>
        /// Gets the project item data provider.
        /// </summary>
        /// <param name="projectID">The project ID.</param>
        /// <returns>The project provider instance.</returns>
        IRequirementsDataProvider GetProvider(ProjectID projectID);

        /// <summary>
        /// Gets the project item data provider.
        /// </summary>
        /// <param name="projectInfo">The communication info.</param>
        /// <returns>The project provider instance.</returns>
        IRequirementsDataProvider GetProvider(IProjectInfo projectInfo);

        /// <summary>
        /// Uses the same ProjectID key as GetProvider(ProjectID); ProjectID equality ignores case,
        /// so differently cased IDs are equal under Equals.
        /// </summary>
        void DestroyProvider(ProjectID projectID);
    }
}
