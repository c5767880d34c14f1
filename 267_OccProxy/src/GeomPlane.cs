/*
 * Holds a handle to a native plane and releases it on Dispose or finalization, deleting the native
 * object only when this wrapper owns it.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The plane under a planar face.
    /// </summary>
    public class GeomPlane : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal GeomPlane(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~GeomPlane()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            // The lock keeps two threads calling Dispose together from both passing the zero check
            // and deleting twice.
            lock (this)
            {
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_GeomPlane(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }
    }
}
