namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a native face as an OCCShape, keeping the face pointer here and an upcast pointer in
    /// the base. Its queries return the face's surface kind and its plane as an owned GeomPlane.
    /// </summary>
    public class OCCShape_Face : OCCShape
    {
        /// <summary>
        /// Face pointer, distinct from the base handle that holds the upcast pointer.
        /// </summary>
        private HandleRef swigCPtr;

        internal OCCShape_Face(global::System.IntPtr cPtr, bool cMemoryOwn) : base(OccProxyPINVOKE.OCCShape_Face_SWIGUpcast(cPtr), cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCShape_Face obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~OCCShape_Face()
        {
            Dispose();
        }

        /// <summary>
        /// Clears swigCMemOwn before the face-specific delete, so the base.Dispose that follows
        /// only zeroes the base handle. A second call finds both handles zero and deletes nothing.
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
                        OccProxyPINVOKE.delete_OCCShape_Face(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// The native int is cast to OCCSurfaceType without a range check.
        /// </summary>
        public OCCSurfaceType GetOCCSurfaceType()
        {
            OCCSurfaceType ret = (OCCSurfaceType)OccProxyPINVOKE.OCCShape_Face_GetOCCSurfaceType(swigCPtr);
            return ret;
        }

        public GeomPlane GetGeomPlane()
        {
            GeomPlane ret = new GeomPlane(OccProxyPINVOKE.OCCShape_Face_GetGeomPlane(swigCPtr), true);
            return ret;
        }

        public OCCShape_Face() : this(OccProxyPINVOKE.new_OCCShape_Face(), true)
        {
        }
    }

}
