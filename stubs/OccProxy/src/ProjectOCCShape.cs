// Stand-in for OccProxy.ProjectOCCShape (part 267): the hidden-line projection of a shape onto a
// view plane. Without the kernel a shape has no edges here, so the projection holds no curves.
namespace OccProxy
{
    public static class ProjectOCCShape
    {
        public static GeomCurveList ProjectOCCShapeByPoly(OCCShape shape, bool flag, double deflection,
            double viewDirX, double viewDirY, double viewDirZ,
            double viewPointX, double viewPointY, double viewPointZ,
            double viewUpX, double viewUpY, double viewUpZ)
        {
            return new GeomCurveList();
        }
    }
}
