namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Provider of health check.
/// </summary>
public class HealthCheckProvider
{
    /// <summary>
    /// Id of the provider.
    /// </summary>
    public string ProviderId
    {
        get; set;
    }

    /// <summary>
    /// Name of the provider.
    /// </summary>
    public string Name
    {
        get; set;
    }

    /// <summary>
    /// Icon of the provider.
    /// </summary>
    public HealthCheckProviderIcon Icon
    {
        // Icon stays null unless assigned, since no default instance is created.
        get; set;
    }
}
