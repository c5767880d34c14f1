using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Services.ManagedLibraries.Contracts.Dto;

namespace Melnotro.Services.ManagedLibraries.Contracts
{
    public interface IManagedLibrariesClient
    {
        /// <summary>
        /// Gets the shared libraries of the specified library type.
        /// </summary>
        Task<ManagedLibrariesResponseDto> GetManagedLibraries(string sessionId, ManagedLibrariesRequestDto managedLibrariesRequestDto);
        // Creates or restores the default library, if already existing
        Task CreateOrRestoreDefaultSharedLibrary(string sessionId, string name, string description);
        // Get the default library
        Task<SharedLibraryModel> GetDefaultSharedLibrary(string sessionId);
        // Set the default library inactive
        Task DeleteDefaultSharedLibrary(string sessionId);
        /// <summary>
        /// Shares the default library with the given e-mail addresses.
        /// </summary>
        Task ShareDefaultLibraryToUsers(string sessionId, IEnumerable<string> emails);
        /// <summary>
        /// True when default shared library mode is on; the null client always answers false.
        /// </summary>
        Task<bool> IsInDefaultSharedLibraryModeAsync(string sessionId);
    }
}
