/*
 * Base wrapper for a native shape. It holds the shape's handle and ownership flag and offers
 * cloning plus queries for shape type and orientation. The edge, face and wire wrappers derive
 * from it and pass their base constructor an upcast pointer.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCShape : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal OCCShape(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCShape obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Finalizer runs the same Dispose, which tolerates repeated calls.
        /// </summary>
        ~OCCShape()
        {
            Dispose();
        }

        /// <summary>
        /// This also runs as the last step of each derived Dispose. By then an owning derived
        /// wrapper has already cleared swigCMemOwn, so this call only zeroes the base handle and
        /// does not delete again.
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
                        OccProxyPINVOKE.delete_OCCShape(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The clone comes back wrapped with ownership and must be disposed separately from this
        /// shape.
        /// </summary>
        public OCCShape Clone()
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCShape_Clone(swigCPtr), true);
            return ret;
        }

        public OCCShapeType GetShapeType()
        {
            // The native int is cast to OCCShapeType with no range check, and GetOrientation below
            // works the same way.
            OCCShapeType ret = (OCCShapeType)OccProxyPINVOKE.OCCShape_GetShapeType(swigCPtr);
            return ret;
        }

        public OCCShapeOrientation GetOrientation()
        {
            OCCShapeOrientation ret = (OCCShapeOrientation)OccProxyPINVOKE.OCCShape_GetOrientation(swigCPtr);
            return ret;
        }

        public OCCShape() : this(OccProxyPINVOKE.new_OCCShape(), true)
        {
        }
    }

}
