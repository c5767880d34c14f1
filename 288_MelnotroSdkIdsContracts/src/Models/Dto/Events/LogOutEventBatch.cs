/*
 * Wire format of a batch of logout events, serialized by Newtonsoft.Json with one-letter property
 * keys. The same letter means different fields in different classes: "i" is SequenceId in the
 * batch but Jti in a token reference.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

public class LogOutEventBatch
{
    /// <summary>
    /// Null lists are left out of the JSON. SequenceId has no such setting, so it is always
    /// written, as 0 when unset.
    /// </summary>
    [JsonProperty("u", NullValueHandling = NullValueHandling.Ignore)]
    public List<string>? UserIds { get; set; }
    [JsonProperty("i")]
    public int SequenceId { get; set; }
    [JsonProperty("t", NullValueHandling = NullValueHandling.Ignore)]
    public List<TokenReference>? Tokens { get; set; }
    [JsonProperty("s", NullValueHandling = NullValueHandling.Ignore)]
    public List<UserReference>? Users { get; set; }
}

public class TokenReference
{
    [JsonProperty("i")]
    public string Jti { get; set; }
    [JsonProperty("e")]
    public long Expiry { get; set; }
}

public class UserReference
{
    [JsonProperty("u")]
    public string UserId { get; set; }
    [JsonProperty("t", NullValueHandling = NullValueHandling.Ignore)]
    public string TenantId { get; set; }
}
