/*
 * Wraps a native shape manager that it owns when built with the parameterless constructor, and
 * frees it at most once through Dispose or the finalizer. LoadFromBrepFile passes the file name to
 * native code and wraps the returned pointer as an owning OCCShape. Only then does it rethrow any
 * exception the native side left pending, so a failed load still surfaces as a managed exception.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Reads shapes from the kernel's BREP files.
    /// </summary>
    public class ShapeManager : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal ShapeManager(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~ShapeManager()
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
                        // Ownership is dropped before the delete, so a second Dispose, such as the
                        // finalizer's call, cannot free the native object again.
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_ShapeManager(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public ShapeManager() : this(OccProxyPINVOKE.new_ShapeManager(), true)
        {
        }

        /// <summary>
        /// The shape returned owns its native object and must be disposed by the caller.
        /// </summary>
        public OCCShape LoadFromBrepFile(string fileName)
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.ShapeManager_LoadFromBrepFile(swigCPtr, fileName), true);
            // When an exception is pending, the shape built on the line above is not returned to
            // the caller.
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    }
}
