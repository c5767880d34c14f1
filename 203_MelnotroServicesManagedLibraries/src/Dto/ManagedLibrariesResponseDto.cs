using System.Collections.Generic;

namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    /// <summary>
    /// Reply to the list call; the null client returns null instead.
    /// </summary>
    public class ManagedLibrariesResponseDto
    {
        /// <summary>
        /// The list of shared libraries associated with the session.
        /// </summary>
        public IList<SharedLibraryModel> SharedLibraries { get; set; }
    }
}
