namespace Melnotro.Requirements.Contracts.Events
{
    using System;
    using ID;

    /// <summary>
    /// Class RequirementsChangedArgs.
    /// </summary>
    public class RequirementsChangedArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequirementsChangedArgs"/> class.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <param name="blockID">The block identifier.</param>
        public RequirementsChangedArgs(ProjectID projectID, RequirementID blockID)
        {
            // Both IDs are structs, so later changes to the caller's variables do not affect the
            // event data.
            ProjectID = projectID;
            // BlockID uses the RequirementID type, which is also the type used for requirement
            // blocks elsewhere in these contracts.
            BlockID = blockID;
        }

        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        public ProjectID ProjectID { get; }

        /// <summary>
        /// Gets the block identifier.
        /// </summary>
        public RequirementID BlockID { get; }
    }
}
