/*
 * No-op implementation of the client interface. Every method completes synchronously without any
 * network call, the two lookups yield null, and the mode check yields false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Services.ManagedLibraries.Contracts.Dto;

namespace Melnotro.Services.ManagedLibraries.Contracts
{
    public class NullManagedLibrariesClient : IManagedLibrariesClient
    {
        public Task<ManagedLibrariesResponseDto> GetManagedLibraries(string sessionId, ManagedLibrariesRequestDto managedLibrariesRequestDto)
        {
            // Yields null rather than an empty list, so callers must check for null before reading
            // SharedLibraries.
            return Task.FromResult<ManagedLibrariesResponseDto>(null);
        }

        public Task CreateOrRestoreDefaultSharedLibrary(string sessionId, string name, string description)
        {
            // Task.FromResult(0) is an already-completed Task<int>, returned here as a plain Task.
            return Task.FromResult(0);
        }

        public Task DeleteDefaultSharedLibrary(string sessionId)
        {
            return Task.FromResult(0);
        }

        public Task<SharedLibraryModel> GetDefaultSharedLibrary(string sessionId)
        {
            return Task.FromResult<SharedLibraryModel>(null);
        }

        public Task<bool> IsInDefaultSharedLibraryModeAsync(string sessionId)
        {
            return Task.FromResult(false);
        }

        public Task ShareDefaultLibraryToUsers(string sessionId, IEnumerable<string> emails)
        {
            return Task.FromResult(0);
        }
    }
}
