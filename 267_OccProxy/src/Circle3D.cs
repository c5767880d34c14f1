/*
 * Holds a handle to a native circle and releases it on Dispose or finalization, deleting the
 * native object only if this wrapper owns it.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The circle a circular curve lies on.
    /// </summary>
    public class Circle3D : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal Circle3D(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~Circle3D()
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
                        // A borrowed object is left to whichever native owner handed it out.
                        OccProxyPINVOKE.delete_Circle3D(swigCPtr);
                    }
                    // The handle is dropped in both cases, so the wrapper can't reach the native
                    // object again.
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }
    }
}
