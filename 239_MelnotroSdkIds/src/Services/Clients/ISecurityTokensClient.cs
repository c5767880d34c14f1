/*
 * Contract for fetching the event security keys for a session from a service base URI, with
 * optional cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;

namespace Melnotro.Sdk.Ids.Services.Clients
{
	public interface ISecurityTokensClient
	{
		Task<EventSecurityKeysResponse> GetSecurityTokenAsync(Uri baseUri, string sessionId,
			CancellationToken cancellation = default);
	}
}
