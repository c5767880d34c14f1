/*
 * Icon locations for a health check provider: one SVG, plus PNGs at 16x16 and 32x32.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckProviderIcon
    {
        public Uri SvgIconUrl { get; set; }

        public Uri PngIcon16x16Url { get; set; }

        public Uri PngIcon32x32Url { get; set; }
    }
}
