using Newtonsoft.Json;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// The error body a service returns when the client names no error type of its own:
    /// a JSON object whose "code" and "message" give the fault's code and reason.
    /// </summary>
    public sealed class UnspecifiedError : IFaultExceptionDataProvider
    {
        [JsonProperty("code")]
        public string FaultCode { get; set; }

        [JsonProperty("message")]
        public string FaultReason { get; set; }
    }
}
