/*
 * Fixes the registry storage to byte arrays, passing the optional root through unchanged.
 */
#nullable enable
namespace Melnotro.Vcs.Git.Services
{
    public class RegistryByteArrayStorageService : RegistryStorageService<byte[]>
    {
        public RegistryByteArrayStorageService(string? root = null)
            : base(root)
        {
        }
    }
}
