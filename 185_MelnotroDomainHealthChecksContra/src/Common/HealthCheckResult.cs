namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Health check result.
/// </summary>
public class HealthCheckResult
{
    /// <summary>
    /// Id of health check result.
    /// </summary>
    public string ResultId
    {
        get; set;
    }

    /// <summary>
    /// Id of health check.
    /// </summary>
    public string HealthCheckId
    {
        get; set;
    }

    /// <summary>
    /// Level of health check result.
    /// </summary>
    public HealthCheckLevel HealthCheckLevel
    {
        // Unknown (0) is the value when the level is never set; the other levels rise in steps of
        // 10, so a higher value means a worse component state.
        get; set;
    }

    /// <summary>
    /// Tag of health check result.
    /// </summary>
    public string Tag
    {
        get; set;
    }

    /// <summary>
    /// Message of health check result.
    /// </summary>
    public string Message
    {
        get; set;
    }

    /// <summary>
    /// Description of health check result.
    /// </summary>
    public string Description
    {
        get; set;
    }
}
