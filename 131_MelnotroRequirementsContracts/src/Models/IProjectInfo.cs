namespace Melnotro.Requirements.Contracts.Models
{
    using ID;

    /// <summary>
    /// Defines required properties for various Requirements drivers.
    /// </summary>
    public interface IProjectInfo
    {
        /// <summary>
        /// Gets the project ID.
        /// </summary>
        ProjectID ID { get; }

        /// <summary>
        /// Gets the parent server ID.
        /// </summary>
        VaultID ServerID { get; }

        /// <summary>
        /// Gets a value indicating whether the project is shared project.
        /// </summary>
        bool IsSharedWithMe { get; }

        /// <summary>
        /// Gets a value indicating whether the project is offline project or offline opened localy.
        /// </summary>
        bool IsOffline { get; }
    }
}
