/*
 * Fixes the registry storage to strings, passing the optional root through unchanged.
 */
#nullable enable

namespace Melnotro.Vcs.Git.Services
{
    public class RegistryStringStorageService : RegistryStorageService<string>
    {
        public RegistryStringStorageService(string? root = null)
            : base(root)
        {
        }
    }
}
