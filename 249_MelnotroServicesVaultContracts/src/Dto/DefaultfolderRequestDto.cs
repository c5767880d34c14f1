namespace Melnotro.Services.Vault.Contracts.Dto
{
    /// <summary>
    /// The folder type and optional folder path and name. The service looks up folder config along with other settings for a type using the folder type <see cref="FolderTypeGuid"/>.
    /// If the optional <see cref="CommonDefaultFolderPath"/> is omitted the default collection is used. If the optional <see cref="PersonalDefaultFolderName"/> is omitted then the default name is used.
    /// </summary>
    public class DefaultFolderRequestDto
    {
        /// <summary>
        /// Key the service uses to find folder configuration for the core type.
        /// </summary>
        public string FolderTypeGuid { get; set; }

        /// <summary>
        /// Optional; when omitted the default collection is used.
        /// </summary>
        public string CommonDefaultFolderPath { get; set; }

        /// <summary>
        /// Optional; when omitted the default name is used.
        /// </summary>
        public string PersonalDefaultFolderName { get; set; }
    }
}
