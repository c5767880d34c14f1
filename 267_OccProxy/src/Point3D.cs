/*
 * Wraps a native 3D point that can be created empty, from a native point handle or from x, y and
 * z. Its coordinates are read back one native call at a time. Whether Dispose deletes the native
 * point depends on how the wrapper was made. The public constructors and most returned points own
 * it, while the PointList indexer hands out points that do not.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class Point3D : IDisposable
    {
        private HandleRef swigCPtr;
        /// <summary>
        /// False for points obtained through the PointList indexer, so disposing them leaves the
        /// native point alone.
        /// </summary>
        protected bool swigCMemOwn;

        internal Point3D(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(Point3D obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~Point3D()
        {
            Dispose();
        }

        /// <summary>
        /// Clears the ownership flag before deleting and zeroes the handle, so repeated calls,
        /// including the finalizer's, delete at most once.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_Point3D(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public Point3D() : this(OccProxyPINVOKE.new_Point3D__SWIG_0(), true)
        {
        }

        /// <summary>
        /// Converts from a native point handle. A null p reaches native code as a zero pointer, and
        /// any native error is rethrown here.
        /// </summary>
        public Point3D(SWIGTYPE_p_gp_Pnt p) : this(OccProxyPINVOKE.new_Point3D__SWIG_1(SWIGTYPE_p_gp_Pnt.getCPtr(p)), true)
        {
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public Point3D(double x, double y, double z) : this(OccProxyPINVOKE.new_Point3D__SWIG_2(x, y, z), true)
        {
        }

        /// <summary>
        /// Each coordinate is a separate native call, so reading x, y and z costs three calls.
        /// </summary>
        public double X()
        {
            double ret = OccProxyPINVOKE.Point3D_X(swigCPtr);
            return ret;
        }

        public double Y()
        {
            double ret = OccProxyPINVOKE.Point3D_Y(swigCPtr);
            return ret;
        }

        public double Z()
        {
            double ret = OccProxyPINVOKE.Point3D_Z(swigCPtr);
            return ret;
        }
    }

}
