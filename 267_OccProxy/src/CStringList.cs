/*
 * Holds a handle to a native string list and deletes that object on Dispose or finalization when
 * this wrapper owns it.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The labels of a document's shapes (the kernel's list of strings).
    /// </summary>
    public class CStringList : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal CStringList(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~CStringList()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock (this)
            {
                // A zeroed handle marks the wrapper as released, so later Dispose calls, the
                // finalizer's included, do nothing.
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_CStringList(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                // Finalization is suppressed for borrowed handles too, since nothing is left to
                // release.
                global::System.GC.SuppressFinalize(this);
            }
        }
    }
}
