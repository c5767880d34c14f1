/*
 * Wraps a native explorer built over a shape, with a shape type to find and an optional type to
 * avoid. The managed object holds only a handle and an ownership flag, so the walk's position
 * lives entirely on the native side. More, Next and Current each query or change that position
 * through the same handle. Each Current call returns a new owned OCCShape wrapper.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCShape_Explorer : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal OCCShape_Explorer(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(OCCShape_Explorer obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~OCCShape_Explorer()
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
                        OccProxyPINVOKE.delete_OCCShape_Explorer(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The enum arguments cross as ints. A pending native exception is checked only after the
        /// chained constructor has already wrapped the returned pointer.
        /// </summary>
        public OCCShape_Explorer(OCCShape S, OCCShapeType ToFind, OCCShapeType ToAvoid) : this(OccProxyPINVOKE.new_OCCShape_Explorer__SWIG_0(OCCShape.getCPtr(S), (int)ToFind, (int)ToAvoid), true)
        {
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Same as above but with no type to avoid.
        /// </summary>
        public OCCShape_Explorer(OCCShape S, OCCShapeType ToFind) : this(OccProxyPINVOKE.new_OCCShape_Explorer__SWIG_1(OCCShape.getCPtr(S), (int)ToFind), true)
        {
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Reports through a native call whether the walk has a current shape.
        /// </summary>
        public bool More()
        {
            bool ret = OccProxyPINVOKE.OCCShape_Explorer_More(swigCPtr);
            return ret;
        }

        public void Next()
        {
            OccProxyPINVOKE.OCCShape_Explorer_Next(swigCPtr);
        }

        /// <summary>
        /// Allocates a new owned wrapper on every call, so reading the same position twice gives
        /// two wrappers that each need disposing.
        /// </summary>
        public OCCShape Current()
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCShape_Explorer_Current(swigCPtr), true);
            return ret;
        }
    }

}
