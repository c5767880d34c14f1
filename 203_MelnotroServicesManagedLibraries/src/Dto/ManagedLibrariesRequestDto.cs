namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    /// <summary>
    /// Query input for listing shared libraries.
    /// </summary>
    public class ManagedLibrariesRequestDto
    {
        /// <summary>
        /// The requested type of shared libraries.
        /// </summary>
        public SharedLibraryType LibraryType { get; set; }
    }
}
