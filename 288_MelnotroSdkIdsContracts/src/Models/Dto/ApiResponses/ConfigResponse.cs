/*
 * Response body holding the list of accepted token issuer strings.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;

using System.Collections.Generic;

public class ConfigResponse
{
    public List<string> AcceptedTokenIssuers { get; set; }
}
