/*
 * States of outbound traffic control, written to JSON by name; Unknown is zero, so an unset value
 * reads as Unknown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OutboundTrafficControlState
    {
        Unknown = 0,
        NoControl = 1,
        Disabled = 2,
        Enabled = 3
    }
}
