/*
 * Carries a client ID and secret pair as plain settable strings.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class AppLicenseData
{
    public string ClientId { get; set; }

    public string ClientSecret { get; set; }
}
