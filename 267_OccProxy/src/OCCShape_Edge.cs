/*
 * Wraps a native edge as an OCCShape. The base class keeps an upcast pointer, while this class
 * keeps the edge pointer, which GetCurve uses to return the edge's curve as an owned OCCGeomCurve.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCShape_Edge : OCCShape
    {
        /// <summary>
        /// Edge pointer, held separately from the base class's private handle, which stores the
        /// upcast pointer.
        /// </summary>
        private HandleRef swigCPtr;

        internal OCCShape_Edge(global::System.IntPtr cPtr, bool cMemoryOwn) : base(OccProxyPINVOKE.OCCShape_Edge_SWIGUpcast(cPtr), cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCShape_Edge obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~OCCShape_Edge()
        {
            Dispose();
        }

        /// <summary>
        /// Deletes through the edge-specific call and clears the shared ownership flag first. For
        /// an owned edge the delete happens once here, and base.Dispose then sees swigCMemOwn false
        /// and only zeroes its handle. The nested lock is on the same object and the same thread,
        /// which Monitor allows.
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
                        OccProxyPINVOKE.delete_OCCShape_Edge(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        public OCCGeomCurve GetCurve()
        {
            OCCGeomCurve ret = new OCCGeomCurve(OccProxyPINVOKE.OCCShape_Edge_GetCurve(swigCPtr), true);
            return ret;
        }

        public OCCShape_Edge() : this(OccProxyPINVOKE.new_OCCShape_Edge(), true)
        {
        }
    }

}
