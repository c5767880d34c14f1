/*
 * Wraps a native curve object. Init binds it to a curve handle and can trim it to a parameter
 * range. Afterwards it can be queried for its parameter bounds, for points at a parameter, for its
 * curve kind and circle data, or for a tessellated point list. Lifetime follows the same
 * HandleRef-plus-ownership-flag pattern as the other wrappers. Each query that returns an object
 * gives the caller a new owned wrapper to dispose.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCGeomCurve : IDisposable
    {
        /// <summary>
        /// The native side returns an int that is cast to this enum, so declaration order fixes the
        /// numbers, from Geom_Line as 0 to Geom_OtherCurve as 7. Reordering the members would
        /// mislabel curves.
        /// </summary>
        public enum GeomCurveType
        {
            Geom_Line,
            Geom_Circle,
            Geom_Ellipse,
            Geom_Hyperbola,
            Geom_Parabola,
            Geom_BezierCurve,
            Geom_BSplineCurve,
            Geom_OtherCurve
        };

        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal OCCGeomCurve(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCGeomCurve obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~OCCGeomCurve()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_OCCGeomCurve(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public OCCGeomCurve() : this(OccProxyPINVOKE.new_OCCGeomCurve(), true)
        {
        }

        /// <summary>
        /// Binds this wrapper to the given curve handle. A native failure is rethrown here as a
        /// managed exception.
        /// </summary>
        public void Init(SWIGTYPE_p_Handle_Geom_Curve curve)
        {
            OccProxyPINVOKE.OCCGeomCurve_Init__SWIG_0(swigCPtr, SWIGTYPE_p_Handle_Geom_Curve.getCPtr(curve));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Same binding as above, but restricted to the parameter range first to last.
        /// </summary>
        public void Init(SWIGTYPE_p_Handle_Geom_Curve curve, double first, double last)
        {
            OccProxyPINVOKE.OCCGeomCurve_Init__SWIG_1(swigCPtr, SWIGTYPE_p_Handle_Geom_Curve.getCPtr(curve), first, last);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public double FirstParameter()
        {
            double ret = OccProxyPINVOKE.OCCGeomCurve_FirstParameter(swigCPtr);
            return ret;
        }

        public double LastParameter()
        {
            double ret = OccProxyPINVOKE.OCCGeomCurve_LastParameter(swigCPtr);
            return ret;
        }

        /// <summary>
        /// U is a curve parameter. Each call allocates a new owned Point3D.
        /// </summary>
        public Point3D GetPoint(double U)
        {
            Point3D ret = new Point3D(OccProxyPINVOKE.OCCGeomCurve_GetPoint(swigCPtr, U), true);
            return ret;
        }

        public GeomCurveType GetCurveType()
        {
            // A C# enum cast does not check range, so a native value outside 0 to 7 produces an
            // unnamed GeomCurveType instead of an exception.
            GeomCurveType ret = (GeomCurveType)OccProxyPINVOKE.OCCGeomCurve_GetCurveType(swigCPtr);
            return ret;
        }

        public Circle3D GetCircle()
        {
            Circle3D ret = new Circle3D(OccProxyPINVOKE.OCCGeomCurve_GetCircle(swigCPtr), true);
            return ret;
        }

        /// <summary>
        /// Both overloads return a new owned PointList. The one-argument form passes no angular
        /// value and leaves it to the native side.
        /// </summary>
        public PointList Tesselate(double deflection, double angularDeflection)
        {
            PointList ret = new PointList(OccProxyPINVOKE.OCCGeomCurve_Tesselate__SWIG_0(swigCPtr, deflection, angularDeflection), true);
            return ret;
        }

        public PointList Tesselate(double deflection)
        {
            PointList ret = new PointList(OccProxyPINVOKE.OCCGeomCurve_Tesselate__SWIG_1(swigCPtr, deflection), true);
            return ret;
        }
    }

}
