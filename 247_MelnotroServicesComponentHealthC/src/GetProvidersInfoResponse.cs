/*
 * Wraps the provider array returned by the providers call, keyed by Json.NET's default naming.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetProvidersInfoResponse
    {
        public DtoExtraIssueProviderInfo[] ExtraIssueProviderInfos { get; set; }
    }
}
