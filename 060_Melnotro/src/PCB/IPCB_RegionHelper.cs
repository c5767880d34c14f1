using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a region given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_RegionHelper
    {
        public static IPCB_GeometricPolygon GetGeometricPolygon(IPCB_Region region) => region.GetGeometricPolygon();

        public static void SetState_Kind(IPCB_Region region, TRegionKind kind) => region.SetState_Kind(kind);
    }
}
