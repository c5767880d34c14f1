using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Melnotro.Services.Vault.Contracts.Dto;
using Melnotro.Services.Vault.Contracts.Dto.Certification;

namespace Melnotro.Services.Vault.Contracts
{
    /// <summary>
    /// Every call passes the value of GetSessionId, so subclasses decide which session, if any,
    /// each request carries.
    /// </summary>
    public class VaultRestClient : RestHttpClient, IVaultRestClient
    {
        /// <summary>
        /// When httpClient is null, the choice of client is left to RestHttpClient.
        /// </summary>
        public VaultRestClient(VaultRestClientSettings vaultRestClientSettings, HttpClient httpClient = null)
            : base(vaultRestClientSettings, httpClient)
        {
        }

        /// <summary>
        /// Get or create the default folder for each of the core types
        /// </summary>
        /// <remarks>
        /// This endpoint has been added to reduce the number of chained calls needed to obtain a default folder for a core type.
        /// A PUT request has been chosen as an idempotent method because this endpoint either returns a folder that has previously been created
        /// or creates a new one. 
        /// </remarks>
        /// <param name="req">The folder type and optional folder path and name. The service looks up folder config along with other settings for a type using the folder type guid. If the optional path is omitted the default collection is used. If the optional personal default folder name is omitted then the default name is used.</param>
        /// <param name="ct">The <see cref="CancellationToken"/></param>
        /// <returns>This returns the guid of the folder and its fullpath</returns>
        public Task<DefaultFolderResponseDto> GetOrCreateDefaultFolderAsync(DefaultFolderRequestDto req, CancellationToken ct = default)
            => PutAsync<DefaultFolderRequestDto, DefaultFolderResponseDto>("default-folder", req, GetSessionId(), ct);

        /// <summary>
        /// Returns a component revision's certification data
        /// </summary>
        /// <param name="revisionGuid">Guid of the revision</param>
        /// <returns>A component revision's certification data</returns>
        public Task<CertificationDataDto> GetCertificationDataAsync(string revisionGuid, CancellationToken ct = default)
        {
            // The revision guid travels as a query parameter, so one call fetches exactly one
            // revision.
            var request = BuildGetRequestMessage("certification", GetSessionId(), "application/json",
                new[] { new KeyValuePair<string, string>("revisionGuid", revisionGuid) });
            // The method name is passed as call context to tag this call in the base client's
            // handling.
            return ExecuteHttpCallAsync<CertificationDataDto>(request, ct, caller: nameof(GetCertificationDataAsync));
        }

        /// <summary>
        /// For a list of component revisions, returns their certification data
        /// </summary>
        /// <param name="certificationDataBatchRequest">Guids of the revisions</param>
        /// <returns>The certification data of the component revisions</returns>
        public Task<CertificationDataBatchResponse> GetCertificationDataBatchAsync(CertificationDataBatchRequest certificationDataBatchRequest, CancellationToken ct = default)
            => PostAsync<CertificationDataBatchRequest, CertificationDataBatchResponse>("certification/batch-get", certificationDataBatchRequest, GetSessionId(), cancellationToken:ct);

        /// <summary>
        /// The base client has no session and sends null; VaultRestClientWithSession overrides this
        /// to supply one.
        /// </summary>
        protected virtual string GetSessionId()
        {
            return null;
        }
    }
}
