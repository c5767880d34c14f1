/*
 * Wraps a native growable list of doubles: the parameterless constructor creates and owns an empty
 * one, and the collection constructor then appends each element in order through Add. CSpline
 * hands these lists to native code by their handles.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This wraps a native list of numbers, filled from a managed collection.
    /// </summary>
    public class DoubleList : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal DoubleList(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(DoubleList obj)
        {
            // Lets a null list reach native code as a null pointer.
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~DoubleList()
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
                        OccProxyPINVOKE.delete_DoubleList(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public DoubleList(System.Collections.ICollection c) : this() {
            if (c == null)
                throw new System.ArgumentNullException("c");
            // Each element is unboxed as a double, so any other boxed type throws
            // InvalidCastException at that element after the earlier ones were added; {1.5, 2}
            // fails on the int 2 with 1.5 already in the list.
            foreach (double element in c) {
                this.Add(element);
            }
        }

        public void Add(double x) {
            OccProxyPINVOKE.DoubleList_Add(swigCPtr, x);
        }

        public DoubleList() : this(OccProxyPINVOKE.new_DoubleList(), true) {
        }
    }
}
