/*
 * Five byte-sized shape edge kinds: line (0), circle, ellipse, parabola and B-spline (4), bounded
 * by First and Last.
 */
namespace RT_PCB
{
    public enum TPCB_ShapeEdgeType : byte
    {
        etLine,
        etCircle,
        etEllipse,
        etParabola,
        etBSpline
    }
    public static class TPCB_ShapeEdgeTypeConsts
    {
        public const TPCB_ShapeEdgeType First = TPCB_ShapeEdgeType.etLine;
        public const TPCB_ShapeEdgeType Last = TPCB_ShapeEdgeType.etBSpline;
    }
}
