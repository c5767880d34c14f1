using System;
using System.Collections.Generic;
using System.Linq;
using AbstractContainer_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_Container_Instance.
    /// </summary>
    public abstract class Container: BaseWrapper
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        public Container() :
            base(false, false)
        {
            // The wrapper is usable only after this call has assigned the native implementation;
            // derived types skip it by chaining to the protected two-argument constructor.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// This constructor never creates the underlying implementation instance.
        /// The expectation is that the underlying implementation instance will be
        /// assigned after construction time. This constructor is currently made
        /// protected just to keep it inaccessible from outside the class hierarchy.
        /// It used serve as the minimal construction requirement for classes that
        /// provide a custom creation method by hiding the parameter-less base class
        /// constructor.
        /// </summary>
        /// <param name="dummy1">unused</param>
        /// <param name="dummy2">unused</param>
        protected Container(bool dummy1, bool dummy2):
            base(false, false)
        {
        }
        #endregion

        #region Property accessors

        private int GetRebuildThreshold()
        {
            return Implementation.GetRebuildThreshold();
        }

        private ContainedObject GetFirst()
        {
            return GetManagedWrapper<ContainedObject>(Implementation.GetFirst());
        }

        private ContainedObject GetLast()
        {
            return GetManagedWrapper<ContainedObject>(Implementation.GetLast());
        }

        private AbstractContainerDefs.ContainerKind GetContainerKind()
        {
            return Implementation.GetContainerKind();
        }

        private void SetRebuildThreshold(int aValue)
        {
            Implementation.SetRebuildThreshold(aValue);
        }

        /// <summary>
        /// A null delegate is still passed through ContainerSortCompareWrapper.Create, so how null
        /// is handled is decided there.
        /// </summary>
        private void SetOnCompare(ContainerSortCompare aValue)
        {
            Implementation.SetOnCompare(ContainerSortCompareWrapper.Create(aValue));
        }
        #endregion

        #region Method wrappers

        /// <summary>
        /// A null item is forwarded to the native side as a null implementation rather than
        /// rejected here; the same holds for every method taking a ContainedObject or Container.
        /// </summary>
        public void Insert(ContainedObject p)
        {
            Implementation.Insert(p?.Implementation);
        }

        public void Delete(ContainedObject p)
        {
            Implementation.Delete(p?.Implementation);
        }

        public void DeleteAll()
        {
            Implementation.DeleteAll();
        }

        /// <summary>
        /// Returns null when the native call yields no object; otherwise the existing managed
        /// wrapper for that native object is reused or created.
        /// </summary>
        public ContainedObject At(int i)
        {
            return GetManagedWrapper<ContainedObject>(Implementation.At(i));
        }

        public void AtPut(int i, ContainedObject p)
        {
            Implementation.AtPut(i, p?.Implementation);
        }

        public void AtInsert(int i, ContainedObject p)
        {
            Implementation.AtInsert(i, p?.Implementation);
        }

        public int IndexOf(ContainedObject p)
        {
            return Implementation.IndexOf(p?.Implementation);
        }

        public int Count()
        {
            return Implementation.Count();
        }

        public void ProcessItems(ItemMethod method)
        {
            Implementation.ProcessItems(ItemMethodWrapper.Create(method));
        }

        public void ProcessItemsAllowAbort(ItemFuncMethod funcMethod)
        {
            Implementation.ProcessItemsAllowAbort(ItemFuncMethodWrapper.Create(funcMethod));
        }

        public void Rebuild()
        {
            Implementation.Rebuild();
        }

        public bool RequiresRebuild()
        {
            return Implementation.RequiresRebuild();
        }

        public int MemoryUsed()
        {
            return Implementation.MemoryUsed();
        }

        public void Pack()
        {
            Implementation.Pack();
        }

        public void FreeAll()
        {
            Implementation.FreeAll();
        }

        public ContainedObject KeyOf(ContainedObject item)
        {
            return GetManagedWrapper<ContainedObject>(Implementation.KeyOf(item?.Implementation));
        }

        /// <summary>
        /// index is passed by reference so the native search can report a position; the managed
        /// value is overwritten by whatever the native call writes.
        /// </summary>
        public bool Search(ContainedObject key, ref int index)
        {
            return Implementation.Search(key?.Implementation, ref index);
        }

        public void AcceptDuplicates(bool b)
        {
            Implementation.AcceptDuplicates(b);
        }

        public bool Exists(ContainedObject item)
        {
            return Implementation.Exists(item?.Implementation);
        }

        public void CopyTo(Container aContainer)
        {
            Implementation.CopyTo(aContainer?.Implementation);
        }

        public void Add(Container aContainer)
        {
            Implementation.Add(aContainer?.Implementation);
        }

        public void Subtract(Container aContainer)
        {
            Implementation.Subtract(aContainer?.Implementation);
        }

        public void Intersect(Container aContainer)
        {
            Implementation.Intersect(aContainer?.Implementation);
        }

        public void Assign(Container aContainer)
        {
            Implementation.Assign(aContainer?.Implementation);
        }

        /// <summary>
        /// The returned iterator is found through the native object's own wrapper, so its concrete
        /// type depends on the container kind.
        /// </summary>
        public ContainerIterator CreateIterator()
        {
            return GetManagedWrapper<ContainerIterator>(Implementation.CreateIterator());
        }

        #endregion

        #region Property wrappers

        /// <summary>
        /// Property wrapper for IPCB_Container_Instance property 'First' (managed to native calls).
        /// </summary>
        ///
        /// <remarks>This property is read-only.</remarks>
        ///
        /// <value>Gets the <see cref="ContainedObject"/> value associated with this instance.</value>
        public ContainedObject First
        {
            get { return GetFirst(); }
        }

        /// <summary>
        /// Property wrapper for IPCB_Container_Instance property 'Last' (managed to native calls).
        /// </summary>
        ///
        /// <remarks>This property is read-only.</remarks>
        ///
        /// <value>Gets the <see cref="ContainedObject"/> value associated with this instance.</value>
        public ContainedObject Last
        {
            get { return GetLast(); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_Container_Instance property RebuildThreshold (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="int"/> value.</value>
        public int RebuildThreshold
        {
            get { return GetRebuildThreshold(); }
            set { SetRebuildThreshold(value); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_Container_Instance property ContainerKind (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read-only.</remarks>
        ///
        /// <value>Gets the container kind value associated with this instance.</value>
        public AbstractContainerDefs.ContainerKind Structure
        {
            get { return GetContainerKind(); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_Container_Instance property OnCompare (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is write-only.</remarks>
        ///
        /// <value>Sets a <see cref="ContainerSortCompare"/> value.</value>
        public ContainerSortCompare OnCompare
        {
            set { SetOnCompare(value); }
        }

        #endregion

        #region Native implementation instance accessors

        /// <summary>
        /// Each subclass hides this property with a narrower cast; a wrong implementation type
        /// surfaces as InvalidCastException on first use.
        /// </summary>
        internal new IContainerImplementation Implementation => (IContainerImplementation)implementation;
        #endregion
    }
}
