/*
 * Contract for vault service calls: get or create a default folder, and read certification data
 * either for one revision or for a list of revisions in a single request.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.Vault.Contracts.Dto;
using Melnotro.Services.Vault.Contracts.Dto.Certification;

namespace Melnotro.Services.Vault.Contracts
{
    public interface IVaultRestClient
    {
        Task<DefaultFolderResponseDto> GetOrCreateDefaultFolderAsync(DefaultFolderRequestDto req, CancellationToken ct = default);
        Task<CertificationDataDto> GetCertificationDataAsync(string revisionGuid, CancellationToken ct = default);
        Task<CertificationDataBatchResponse> GetCertificationDataBatchAsync(CertificationDataBatchRequest certificationDataBatchRequest, CancellationToken ct = default );
    }
}
