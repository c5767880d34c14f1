using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Performs configuration of the MCAD UI.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class CollaborationUiConfiguration
    {
        /// <summary>
        /// Encapsulates UI resizings.
        /// </summary>
        /// <param name="uiContorlCollection">General parameters for UI Ressizing.</param>
        public delegate void SpecificUiPostInitialize(object uiContorlCollection);

        /// <summary>
        /// Shall be overridden in order to implement resizing of the out of the shelf UI controls.
        /// </summary>
        public SpecificUiPostInitialize UiPostInitialize { get; set; }

        /// <summary>
        /// Identifies the host application and repository domain that this UI configuration applies
        /// to.
        /// </summary>
        public HostingApplicationType HostApplication { get; set; }

        public RepositoryDomain RepositoryDomain { get; set; }

        /// <summary>
        /// Whether board data is meant to be treated as case sensitive.
        /// </summary>
        public bool BoardDataCaseSensitive { get; set; }
    }
}
