/*
 * Exposes one process-wide shared instance with a settable bounding-rectangle checking flag that
 * starts false.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.DesignUtils;
using Melnotro.Sch.Interfaces.Geometry;

namespace Melnotro.Sch.Base.Debug
{
    public class DebugAdapterBase
    {
        public static DebugAdapterBase Instance { get; } = new DebugAdapterBase();
        public bool BoundingRectangleChecking { get; set; }
    }
}
