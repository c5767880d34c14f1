/*
 * Holds a handle to a native B-spline object and frees it through the interop layer on Dispose or
 * finalization, but only when this wrapper owns it. A caller creates it, loads its NURBS data with
 * NewNurbsCurve, then calls Evaluate, which writes the curve point into a Point3D the caller
 * supplies.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This wraps a native B-spline curve: made from its NURBS data, evaluated at a parameter.
    /// </summary>
    public class CSpline : IDisposable
    {
        private HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper must delete the native object; for a borrowed one, Dispose only
        /// drops the handle.
        /// </summary>
        protected bool swigCMemOwn;

        internal CSpline(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(CSpline obj)
        {
            // A null wrapper becomes a zero handle, so native calls can take a null pointer, as an
            // absent weights list does.
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~CSpline()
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
                        // The flag is cleared under the lock before deleting, so a second Dispose
                        // or the finalizer never deletes the same object twice.
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_CSpline(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public CSpline() : this(OccProxyPINVOKE.new_CSpline(), true) {
        }

        /// <summary>
        /// Weights may be null for a non-rational curve.
        /// </summary>
        public void NewNurbsCurve(int dimension, bool rational, int degree, PointList controlPoints, DoubleList weights, DoubleList knots, LongList multiplicities) {
            OccProxyPINVOKE.CSpline_NewNurbsCurve(swigCPtr, dimension, rational, degree, PointList.getCPtr(controlPoints), DoubleList.getCPtr(weights), DoubleList.getCPtr(knots), LongList.getCPtr(multiplicities));
        }

        public void Evaluate(double parameter, Point3D point) {
            OccProxyPINVOKE.CSpline_Evaluate(swigCPtr, parameter, Point3D.getCPtr(point));
        }
    }
}
