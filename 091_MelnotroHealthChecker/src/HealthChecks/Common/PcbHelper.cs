/*
 * Reports whether the internal feature option for mirrored component footprints is on, passing
 * false as the second argument.
 */
using DXP;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public static class PcbHelper
    {
        public static bool IsOptioncPCBComponentMirroredFootprintSupported()
        {
            return GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Component.MirroredFootprint", false);
        }
    }
}
