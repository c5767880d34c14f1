/*
 * Id, name and logo URLs for one extra issue provider. With no JsonProperty attributes, the JSON
 * keys follow Json.NET's default name matching.
 */
namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoExtraIssueProviderInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string SvgLogoUrl { get; set; }

        public string PngLogo16x16Url { get; set; }

        public string PngLogo32x32Url { get; set; }
    }
}
