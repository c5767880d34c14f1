/*
 * Result of the get-or-create default folder call: the folder's full path and guid.
 */
namespace Melnotro.Services.Vault.Contracts.Dto
{
    public class DefaultFolderResponseDto
    {
        public string FullPath { get; set; }

        public string Guid { get; set; }
    }
}
