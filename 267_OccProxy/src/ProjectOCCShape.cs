namespace OccProxy
{

    using System;

    /// <summary>
    /// The kernel's hidden-line projection of a shape onto the plane seen along a view direction.
    /// </summary>
    public class ProjectOCCShape
    {
        /// <summary>
        /// The curves returned own their native list, which the caller disposes.
        /// </summary>
        public static GeomCurveList ProjectOCCShapeByPoly(OCCShape shape, bool isPerspective, double deflection,
            double viewDirX, double viewDirY, double viewDirZ,
            double viewPointX, double viewPointY, double viewPointZ,
            double viewUpX, double viewUpY, double viewUpZ)
        {
            GeomCurveList ret = new GeomCurveList(OccProxyPINVOKE.ProjectOCCShape_ProjectOCCShapeByPoly(OCCShape.getCPtr(shape), isPerspective, deflection,
                viewDirX, viewDirY, viewDirZ, viewPointX, viewPointY, viewPointZ, viewUpX, viewUpY, viewUpZ), true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    }
}
