using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on the contour utilities given as an argument, for callers that hold them as a parameter.
    /// </summary>
    public static class IPCB_ContourUtilitiesHelper
    {
        public static void ClipSetSet(IPCB_ContourUtilities utilities, TSetOperation operation, IPCB_GeometricPolygon source1, IPCB_GeometricPolygon source2, IPCB_GeometricPolygon result)
            => utilities.ClipSetSet(operation, source1, source2, result);
    }
}
