/*
 * Wraps a native wire as an OCCShape. The base keeps the upcast pointer and this class keeps the
 * wire pointer, which GetPolygon uses to return the wire as an owned list of points.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCShape_Wire : OCCShape
    {
        /// <summary>
        /// Wire pointer, separate from the base handle, which holds the upcast pointer.
        /// </summary>
        private HandleRef swigCPtr;

        internal OCCShape_Wire(global::System.IntPtr cPtr, bool cMemoryOwn) : base(OccProxyPINVOKE.OCCShape_Wire_SWIGUpcast(cPtr), cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCShape_Wire obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~OCCShape_Wire()
        {
            Dispose();
        }

        /// <summary>
        /// Deletes through the wire-specific call after clearing the shared ownership flag, then
        /// lets base.Dispose zero the base handle without a second delete. A non-owning wire
        /// deletes nothing and only has both handles zeroed.
        /// </summary>
        public override void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_OCCShape_Wire(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Returns a new owned PointList; the one-argument overload leaves the angular value to the
        /// native side.
        /// </summary>
        public PointList GetPolygon(double deflection, double angularDeflection)
        {
            PointList ret = new PointList(OccProxyPINVOKE.OCCShape_Wire_GetPolygon__SWIG_0(swigCPtr, deflection, angularDeflection), true);
            return ret;
        }

        public PointList GetPolygon(double deflection)
        {
            PointList ret = new PointList(OccProxyPINVOKE.OCCShape_Wire_GetPolygon__SWIG_1(swigCPtr, deflection), true);
            return ret;
        }

        public OCCShape_Wire() : this(OccProxyPINVOKE.new_OCCShape_Wire(), true)
        {
        }
    }

}
