namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

/// <summary>
/// Relative route strings with no leading slash, each carrying v1.0 in its path; editing one
/// changes the route every caller must use.
/// </summary>
public static class PartChoicesLegacyCompatibleEndpoints
{
    /// <summary>
    /// Adds or removes part choices.
    /// </summary>
    public const string Upsert = "PartChoices/api/v1.0/Upsert";

    /// <summary>
    /// Gets component(s) dynamic data.
    /// </summary>
    public const string GetComponentDynamicData = "PartChoices/api/v1.0/ComponentDynamicData/Get";

    /// <summary>
    /// Get part choices information.
    /// </summary>
    public const string Get = "PartChoices/api/v1.0/Get";

    /// <summary>
    /// Gets the current mode for the legacy compatible Gateway.
    /// </summary>
    public const string GetMode = "PartChoices/api/v1.0/Mode";
}
