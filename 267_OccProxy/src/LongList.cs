/*
 * Holds a pointer to a native list of integers and frees it at most once, on Dispose or
 * finalization, and only when this wrapper owns it. The collection constructor first creates an
 * empty, owned native list through the parameterless constructor. It then sends each element to
 * native code in order through Add.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This wraps a native list of whole numbers (a knot's multiplicities), filled from a managed collection.
    /// </summary>
    public class LongList : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal LongList(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(LongList obj)
        {
            // A null wrapper yields a zero handle, so native calls receive a null pointer instead
            // of failing in managed code.
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~LongList()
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
                        // Ownership is cleared before the delete, so a later Dispose (for example
                        // from the finalizer) only resets the handle and never deletes twice.
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_LongList(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public LongList(System.Collections.ICollection c) : this() {
            if (c == null)
                throw new System.ArgumentNullException("c");
            // The typed foreach casts each element to int, so an element that is not a boxed int
            // throws InvalidCastException after the earlier elements were already added.
            foreach (int element in c) {
                this.Add(element);
            }
        }

        public void Add(int x) {
            OccProxyPINVOKE.LongList_Add(swigCPtr, x);
        }

        public LongList() : this(OccProxyPINVOKE.new_LongList(), true) {
        }
    }
}
