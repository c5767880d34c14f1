/*
 * Response body carrying a list of security key strings.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;

using System.Collections.Generic;

public class EventSecurityKeysResponse
{
    public List<string> Keys { get; set; }
}
