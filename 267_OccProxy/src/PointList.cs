/*
 * Presents a native list of points as a .NET collection. Size, capacity, indexing, ranges,
 * insertion, removal and reversal each forward to one native call. Copying and enumeration are
 * built in C# on top of the indexer, getitemcopy and Count. Points read through the indexer or an
 * enumerator do not own their native object, while CopyTo produces owning copies. An enumerator
 * records Count when it is created and treats any later change of size as modification.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Collections.Generic;

    public class PointList : IDisposable, IEnumerable<Point3D>
    {
        /// <summary>
        /// Walks the list by index through the indexer, so each step is a native call. It detects
        /// changes only by comparing Count with its recorded size, so replacing an item through the
        /// indexer goes unnoticed.
        /// </summary>
        public sealed class PointListEnumerator : System.Collections.IEnumerator, IEnumerator<Point3D>
        {
            PointList collectionRef;
            /// <summary>
            /// -1 before the first MoveNext, otherwise the index of the item in currentObject.
            /// </summary>
            int currentIndex;
            object currentObject;
            /// <summary>
            /// Count recorded at creation and compared by MoveNext and Reset to spot additions or
            /// removals.
            /// </summary>
            int currentSize;

            public PointListEnumerator(PointList collection)
            {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }

            /// <summary>
            /// Before the first MoveNext the index is -1, so this throws the not-started error.
            /// After MoveNext returns false currentObject is null, so this throws the third
            /// message.
            /// </summary>
            public Point3D Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
                    return (Point3D)currentObject;
                }
            }

            object System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }

            /// <summary>
            /// Example: for two points, the first two calls return true with index 0 and then 1.
            /// The third call finds 2 &lt; 2 false and returns false. An empty list fails at once.
            /// If the size changed since creation, this returns false rather than throwing.
            /// </summary>
            public bool MoveNext()
            {
                int size = collectionRef.Count;
                bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
                if (moveOkay) {
                    currentIndex++;
                    currentObject = collectionRef[currentIndex];
                    return true;
                } else {
                    currentObject = null;
                    return false;
                }
            }

            /// <summary>
            /// The position is reset before the size check, so after a throw the enumerator is back
            /// at the start but still holds its old recorded size.
            /// </summary>
            public void Reset()
            {
                currentIndex = -1;
                currentObject = null;
                if (collectionRef.Count != currentSize) {
                    throw new System.InvalidOperationException("Collection modified.");
                }
            }

            /// <summary>
            /// Only resets the position. It disposes neither the list nor the points it handed out.
            /// </summary>
            public void Dispose()
            {
                currentIndex = -1;
                currentObject = null;
            }
        }

        /// <summary>
        /// Native list pointer, held with this wrapper so the finalizer cannot run during a native
        /// call.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal PointList(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(PointList obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~PointList()
        {
            Dispose();
        }

        /// <summary>
        /// Clears the ownership flag before the native delete and zeroes the handle, so repeated
        /// calls, including the finalizer's, delete at most once.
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
                        OccProxyPINVOKE.delete_PointList(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// this() creates the native list before c is checked, so a null c throws after that
        /// allocation. foreach casts each element to Point3D, so a non-Point3D element throws
        /// InvalidCastException and leaves the earlier elements added.
        /// </summary>
        public PointList(System.Collections.ICollection c) : this() {
            if (c == null)
                throw new System.ArgumentNullException("c");
            foreach (Point3D element in c) {
                this.Add(element);
            }
        }

        public bool IsFixedSize {
            get {
                return false;
            }
        }

        public bool IsReadOnly {
            get {
                return false;
            }
        }

        /// <summary>
        /// The getter returns a non-owning Point3D from getitem. The setter passes the point's
        /// handle to setitem.
        /// </summary>
        public Point3D this[int index] {
            get {
                return getitem(index);
            }
            set {
                setitem(index, value);
            }
        }

        /// <summary>
        /// Values below the current size throw. Comparing an int with the uint from size() widens
        /// both to long, so a negative value is always below the size and throws before the uint
        /// cast. Example: with 5 items, setting 3 throws and setting 10 calls reserve(10).
        /// </summary>
        public int Capacity {
            get {
                return (int)capacity();
            }
            set {
                if (value < size())
                    throw new System.ArgumentOutOfRangeException("Capacity");
                reserve((uint)value);
            }
        }

        /// <summary>
        /// The native uint size is cast to int.
        /// </summary>
        public int Count {
            get {
                return (int)size();
            }
        }

        public bool IsSynchronized {
            get {
                return false;
            }
        }

        /// <summary>
        /// Both shorter overloads copy the whole list, starting at item 0.
        /// </summary>
        public void CopyTo(Point3D[] array)
        {
            CopyTo(0, array, 0, this.Count);
        }

        public void CopyTo(Point3D[] array, int arrayIndex)
        {
            CopyTo(0, array, arrayIndex, this.Count);
        }

        /// <summary>
        /// All arguments are validated before anything is copied, so a rejected call leaves array
        /// untouched. Example: with Count 4, index 2 and count 3 give 5 &gt; 4 and throw, while
        /// index 1 and count 3 copy items 1 to 3. Each copied entry comes from getitemcopy and owns
        /// its native point, so the caller should dispose it.
        /// </summary>
        public void CopyTo(int index, Point3D[] array, int arrayIndex, int count)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            if (index < 0)
                throw new System.ArgumentOutOfRangeException("index", "Value is less than zero");
            if (arrayIndex < 0)
                throw new System.ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
            if (count < 0)
                throw new System.ArgumentOutOfRangeException("count", "Value is less than zero");
            if (array.Rank > 1)
                throw new System.ArgumentException("Multi dimensional array.", "array");
            if (index+count > this.Count || arrayIndex+count > array.Length)
                throw new System.ArgumentException("Number of elements to copy is too large.");
            for (int i=0; i<count; i++)
                array.SetValue(getitemcopy(index+i), arrayIndex+i);
        }
        /// <summary>
        /// Interface versions serve code that sees the list as an IEnumerable, and each creates a
        /// new enumerator.
        /// </summary>
        IEnumerator<Point3D> System.Collections.Generic.IEnumerable<Point3D>.GetEnumerator() {
            return new PointListEnumerator(this);
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new PointListEnumerator(this);
        }

        /// <summary>
        /// Returns the concrete enumerator type. foreach over a PointList variable binds to this
        /// method rather than to the interface versions.
        /// </summary>
        public PointListEnumerator GetEnumerator() {
            return new PointListEnumerator(this);
        }

        public void Clear() {
            OccProxyPINVOKE.PointList_Clear(swigCPtr);
        }

        /// <summary>
        /// Passes x's handle, so a null x reaches native code as a zero pointer. Native errors are
        /// rethrown here.
        /// </summary>
        public void Add(Point3D x) {
            OccProxyPINVOKE.PointList_Add(swigCPtr, Point3D.getCPtr(x));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Native size and capacity, used by Count and Capacity, which cast them to int.
        /// </summary>
        private uint size() {
            uint ret = OccProxyPINVOKE.PointList_size(swigCPtr);
            return ret;
        }

        private uint capacity() {
            uint ret = OccProxyPINVOKE.PointList_capacity(swigCPtr);
            return ret;
        }

        private void reserve(uint n) {
            OccProxyPINVOKE.PointList_reserve(swigCPtr, n);
        }

        public PointList() : this(OccProxyPINVOKE.new_PointList__SWIG_0(), true) {
        }

        public PointList(PointList other) : this(OccProxyPINVOKE.new_PointList__SWIG_1(PointList.getCPtr(other)), true) {
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public PointList(int capacity) : this(OccProxyPINVOKE.new_PointList__SWIG_2(capacity), true) {
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Wrapped with ownership, so disposing the result deletes its native point. Used by
        /// CopyTo.
        /// </summary>
        private Point3D getitemcopy(int index) {
            Point3D ret = new Point3D(OccProxyPINVOKE.PointList_getitemcopy(swigCPtr, index), true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Wrapped without ownership, so disposing the result never deletes the native point.
        /// </summary>
        private Point3D getitem(int index) {
            Point3D ret = new Point3D(OccProxyPINVOKE.PointList_getitem(swigCPtr, index), false);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        private void setitem(int index, Point3D val) {
            OccProxyPINVOKE.PointList_setitem(swigCPtr, index, Point3D.getCPtr(val));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void AddRange(PointList values) {
            OccProxyPINVOKE.PointList_AddRange(swigCPtr, PointList.getCPtr(values));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Unlike most returned wrappers here, a zero native pointer becomes null rather than a
        /// wrapper. Repeat below does the same.
        /// </summary>
        public PointList GetRange(int index, int count) {
            IntPtr cPtr = OccProxyPINVOKE.PointList_GetRange(swigCPtr, index, count);
            PointList ret = (cPtr == IntPtr.Zero) ? null : new PointList(cPtr, true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void Insert(int index, Point3D x) {
            OccProxyPINVOKE.PointList_Insert(swigCPtr, index, Point3D.getCPtr(x));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void InsertRange(int index, PointList values) {
            OccProxyPINVOKE.PointList_InsertRange(swigCPtr, index, PointList.getCPtr(values));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void RemoveAt(int index) {
            OccProxyPINVOKE.PointList_RemoveAt(swigCPtr, index);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void RemoveRange(int index, int count) {
            OccProxyPINVOKE.PointList_RemoveRange(swigCPtr, index, count);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Static: builds a new list from value's handle and count, and returns null when native
        /// code gives back a zero pointer.
        /// </summary>
        public static PointList Repeat(Point3D value, int count) {
            IntPtr cPtr = OccProxyPINVOKE.PointList_Repeat(Point3D.getCPtr(value), count);
            PointList ret = (cPtr == IntPtr.Zero) ? null : new PointList(cPtr, true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Reverses the whole list. The overload below reverses count items starting at index and
        /// rethrows native errors.
        /// </summary>
        public void Reverse() {
            OccProxyPINVOKE.PointList_Reverse__SWIG_0(swigCPtr);
        }

        public void Reverse(int index, int count) {
            OccProxyPINVOKE.PointList_Reverse__SWIG_1(swigCPtr, index, count);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void SetRange(int index, PointList values) {
            OccProxyPINVOKE.PointList_SetRange(swigCPtr, index, PointList.getCPtr(values));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

    }

}
