using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a geometric polygon given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_GeometricPolygonHelper
    {
        public static IPCB_Contour GetState_Contour(IPCB_GeometricPolygon polygon, int index) => polygon.GetState_Contour(index);

        public static bool GetState_IsHole(IPCB_GeometricPolygon polygon, int index) => polygon.GetState_IsHole(index);

        public static IPCB_GeometricPolygon Replicate(IPCB_GeometricPolygon polygon) => polygon.Replicate();

        public static IPCB_Contour AddContour(IPCB_GeometricPolygon polygon, IPCB_Contour contour) => polygon.AddContour(contour);

        public static IPCB_Contour AddContourIsHole(IPCB_GeometricPolygon polygon, IPCB_Contour contour, bool isHole) => polygon.AddContourIsHole(contour, isHole);
    }
}
