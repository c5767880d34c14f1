/*
 * Response wrapper whose single flag the client returns from the mode check.
 */
namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    public class IsInSharedLibraryModeDto
    {
        public bool IsInSharedLibraryMode { get; set; }
    }
}
