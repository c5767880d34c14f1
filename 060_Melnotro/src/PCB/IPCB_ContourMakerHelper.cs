using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a contour maker given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_ContourMakerHelper
    {
        public static IPCB_GeometricPolygon MakeContour(IPCB_ContourMaker maker, IPCB_Primitive primitive, int expansion, TV6_Layer layer)
            => maker.MakeContour(primitive, expansion, layer);
    }
}
