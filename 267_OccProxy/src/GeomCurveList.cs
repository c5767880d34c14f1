/*
 * Exposes a native curve list as an enumerable of OCCGeomCurve. Enumeration reads the count once,
 * fetches each item by index as a borrowing wrapper and checks for a native error before yielding
 * it.
 */
namespace OccProxy
{

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The kernel's list of curves, as a projection gives it. Curves read from it do not own their
    /// native objects; the list frees them when it is disposed.
    /// </summary>
    public class GeomCurveList : IDisposable, IEnumerable<OCCGeomCurve>
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal GeomCurveList(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~GeomCurveList()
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
                        OccProxyPINVOKE.delete_GeomCurveList(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public IEnumerator<OCCGeomCurve> GetEnumerator()
        {
            // The size is read once at the start, so later native changes aren't seen; a size of
            // zero yields nothing.
            uint size = OccProxyPINVOKE.GeomCurveList_size(swigCPtr);
            for (int index = 0; index < size; index++)
            {
                // false: disposing a yielded curve never frees memory the list still holds.
                OCCGeomCurve curve = new OCCGeomCurve(OccProxyPINVOKE.GeomCurveList_getitem(swigCPtr, index), false);
                // A native error is stored rather than thrown inside the call; it is rethrown here
                // so a bad curve is never yielded.
                if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
                yield return curve;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
