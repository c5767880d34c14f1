/*
 * A user region is a non-null region that is not polygon-enabled, has no owning polygon, is not
 * inside a polygon and is not a teardrop.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public static class RegionCheckUtils
    {
        public static bool IsUserRegion(IPCB_Region2 argRegion)
        {
            return argRegion != null
                  && !argRegion.GetState_Enabled_vPolygon()
                  && (argRegion.GetState_Polygon() == null)
                  && !argRegion.GetState_InPolygon() && !argRegion.GetState_TearDrop();
        }
    }
}
