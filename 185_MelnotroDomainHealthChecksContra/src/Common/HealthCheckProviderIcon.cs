using System;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Icon of health check provider.
/// </summary>
public class HealthCheckProviderIcon
{
    /// <summary>
    /// Url of SVG picture of icon.
    /// </summary>
    public Uri SvgIconUrl
    {
        // Each URL may be null independently; nothing here requires SVG and PNG forms together.
        get; set;
    }

    /// <summary>
    /// Url of PNG picture of icon with 16x16 size.
    /// </summary>
    public Uri PngIcon16x16Url
    {
        get; set;
    }

    /// <summary>
    /// Url of PNG picture of icon with 32x32 size.
    /// </summary>
    public Uri PngIcon32x32Url
    {
        get; set;
    }
}
