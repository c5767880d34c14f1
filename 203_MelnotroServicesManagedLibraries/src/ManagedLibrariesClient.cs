/*
 * Calls the managed-libraries REST service on behalf of a session. Each method builds a request
 * with the RestHttpClient builder methods it inherits, passing the session id and an endpoint path
 * from ManagedLibrariesConstants. It then sends the request with ExecuteHttpCallAsync, and the
 * typed overloads return the deserialized body. Reads are GETs, create/restore and sharing are
 * POSTs with a JObject body, and removing the default library is a DELETE on the same path used to
 * create it. Every await uses ConfigureAwait(false), so continuations do not resume on the
 * caller's captured context.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Melnotro.Services.ManagedLibraries.Contracts.Dto;
using Newtonsoft.Json.Linq;

namespace Melnotro.Services.ManagedLibraries.Contracts
{
    public class ManagedLibrariesClient : RestHttpClient, IManagedLibrariesClient
    {
        private const string MediaTypeApplicationJson = "application/json";

        /// <summary>
        /// Both values are passed unchanged to the RestHttpClient base.
        /// </summary>
        public ManagedLibrariesClient(string serviceUrl, string apiVersion) : base(serviceUrl, apiVersion)
        {
        }

        public async Task<ManagedLibrariesResponseDto> GetManagedLibraries(string sessionId, ManagedLibrariesRequestDto managedLibrariesRequestDto)
        {
            // Sends the library type as one key-value pair. nameof gives the key "LibraryType" and
            // ToString gives the enum name, e.g. "Tenant" rather than 2.
            var request =
                BuildGetRequestMessage(ManagedLibrariesConstants.Endpoints.SharedLibraries, sessionId,
                    MediaTypeApplicationJson, new[]
                    {
                        new KeyValuePair<string, string>(nameof(managedLibrariesRequestDto.LibraryType),
                            managedLibrariesRequestDto.LibraryType.ToString())
                    });

            var response = await this.ExecuteHttpCallAsync<ManagedLibrariesResponseDto>(request).ConfigureAwait(false);

            return response;
        }

        public async Task CreateOrRestoreDefaultSharedLibrary(string sessionId, string name, string description)
        {
            // JObject.FromObject serializes the DTO, so the property names Name and Description
            // become the JSON keys.
            var requestBody = JObject.FromObject(new CreateOrRestoreDefaultSharedLibraryDto
            {
                Name = name,
                Description = description
            });

            var request = BuildPostRequestMessage(ManagedLibrariesConstants.Endpoints.DefaultSharedLibrary,
                sessionId, requestBody);

            // Uses the untyped call, so no response body is read. The task's completion is the
            // only result.
            await ExecuteHttpCallAsync(request).ConfigureAwait(false);
        }

        public async Task DeleteDefaultSharedLibrary(string sessionId)
        {
            var request = BuildDeleteRequestMessage(ManagedLibrariesConstants.Endpoints.DefaultSharedLibrary,
                sessionId);

            await ExecuteHttpCallAsync(request).ConfigureAwait(false);
        }

        // Get's the default library
        public async Task<SharedLibraryModel> GetDefaultSharedLibrary(string sessionId)
        {
            // No key-value pairs are needed here, so null is passed in their place.
            var request =
                BuildGetRequestMessage(ManagedLibrariesConstants.Endpoints.DefaultSharedLibrary, sessionId,
                    MediaTypeApplicationJson, null);

            var response = await this.ExecuteHttpCallAsync<SharedLibraryModel>(request).ConfigureAwait(false);

            return response;
        }

        public async Task<bool> IsInDefaultSharedLibraryModeAsync(string sessionId)
        {
            var request =
                BuildGetRequestMessage(ManagedLibrariesConstants.Endpoints.DefaultSharedLibraryMode, sessionId,
                    MediaTypeApplicationJson, null);

            var response = await this.ExecuteHttpCallAsync<IsInSharedLibraryModeDto>(request).ConfigureAwait(false);

            // Only the flag is returned, not the wrapper DTO.
            return response.IsInSharedLibraryMode;
        }

        public async Task ShareDefaultLibraryToUsers(string sessionId, IEnumerable<string> emails)
        {
            // FromObject enumerates the emails immediately, so a lazy sequence is evaluated here,
            // once, and not when the request is sent.
            var requestBody = JObject.FromObject(new ShareLibraryToUsersDto
            {
                Emails = emails
            });

            // The path joins DefaultSharedLibrary and ShareAction into
            // "/DefaultSharedLibrary/share".
            var request = BuildPostRequestMessage(ManagedLibrariesConstants.Endpoints.DefaultSharedLibraryShare,
                sessionId, requestBody);

            await ExecuteHttpCallAsync(request).ConfigureAwait(false);
        }
    }
}
