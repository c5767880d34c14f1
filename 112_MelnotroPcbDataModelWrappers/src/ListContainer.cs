/*
 * Wraps two list-style containers, an iterator and a list variant built with a compare function.
 * Each is a thin managed shell that forwards calls to an implementation created by
 * NativeImplementationFactory and linked back to the wrapper. Elements cross as ContainedObject
 * wrappers: stores hand over the element's Implementation, and reads rebuild a wrapper with
 * BaseWrapper.GetManagedWrapper. The indexers, the Items view and Capacity add no logic of their
 * own. They only route onto the private At and AtPut and onto GetCapacity and SetCapacity, so any
 * rule on indexes or sizes is enforced on the native side.
 */
using System;
using System.Linq;




namespace Melnotro.Pcb.DataModel.Wrappers
{
    /*
     * To add new wrapper follow these steps:
     * - Indicate that class is dummy, excluded from generating implementation
     * - Wrap all callbacks:
     *  - start in constructor
     *  - convert constructor params
     *  - init implementation id or obtaining implementation pointer
     *  - init managed wrapper in previously created instance
     * - Create callbacks
     * - Create properties
     *  - wrap private property accessors first
     *  - expose default accessors if needed
     * - Create default accessors if specified (e.g. for indexer)
     */

    public class ListContainer : ContainerBase,
        ListContainer._Items
    {
        /// <summary>
        /// The public constructor takes no arguments and still calls InitAfterCreation, with an
        /// empty argument list, after the implementation exists.
        /// </summary>
        public ListContainer(
            ) : base(false, false)
        {
            // Must precede InitAfterCreation, because the Implementation getter casts the field
            // that CreateImplementation fills; reversing the two would act on an unset field.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                );
        }

        protected ListContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Uses the protected constructor with the empty body, so the returned wrapper has had
        /// neither implementation creation nor InitAfterCreation run by this class.
        /// </summary>
        internal static new ListContainer CreateDefault()
        {
            return new ListContainer(false, false);
        }

        public new void DeleteByIndex(Int32 aIndex)
        {
            Implementation.DeleteByIndex(
                aIndex);
        }

        /// <summary>
        /// Private; callers reach it only through the two indexers. The native element is turned
        /// into a ContainedObject wrapper by GetManagedWrapper.
        /// </summary>
        private new ContainedObject At(int index)
        {
            return BaseWrapper.GetManagedWrapper<ContainedObject>(
            Implementation.At_IListContainerImplementation(
                index));
        }

        /// <summary>
        /// A null aValue is stored as a null implementation, since ?. yields null instead of
        /// throwing.
        /// </summary>
        private new void AtPut(int index, ContainedObject aValue)
        {
            Implementation.AtPut_IListContainerImplementation(
                index, aValue?.Implementation);
        }

        /// <summary>
        /// Assigns the implementation field before linking the wrapper, so the field and the
        /// back-link refer to the same native object; every class in this file repeats this
        /// pattern.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateListContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public new void SetCapacity(Int32 newCapacity)
        {
            Implementation.SetCapacity(
                newCapacity);
        }

        public new Int32 GetCapacity()
        {
            return Implementation.GetCapacity(
                );
        }

        public new void SetCount(Int32 newCount)
        {
            Implementation.SetCount(
                newCount);
        }

        public new void SetStorageToFixedArray(Int32 size)
        {
            Implementation.SetStorageToFixedArray(
                size);
        }

        public new ListContainer Replicate()
        {
            return BaseWrapper.GetManagedWrapper<ListContainer>(
                Implementation.Replicate(
                    ));
        }

        /// <summary>
        /// aCompare does not reach the native sort directly; ContainerSortCompareWrapper.Create
        /// adapts it first, and the adapter is what is passed.
        /// </summary>
        public new void Sort(ContainerSortCompare aCompare)
        {
            Implementation.Sort(
                ContainerSortCompareWrapper.Create(
                    aCompare));
        }

        /// <summary>
        /// Returns this typed as _Items, so Items[i] and this[i] both end in At and AtPut.
        /// </summary>
        public new ListContainer._Items Items
        {
            get { return this; }
        }

        ContainedObject ListContainer._Items.this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        public new ContainedObject this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        /// <summary>
        /// Reads and writes go straight to GetCapacity and SetCapacity; no value is cached on the
        /// managed side.
        /// </summary>
        public new Int32 Capacity
        {
            get { return GetCapacity(); }
            set { SetCapacity(value); }
        }

        /// <summary>
        /// Recasts the base implementation field on every access. If the field holds another type,
        /// the cast throws InvalidCastException; if it is null, every forwarded call throws
        /// NullReferenceException.
        /// </summary>
        internal new ListContainer_intf.IListContainerImplementation Implementation
        {
            get { return (ListContainer_intf.IListContainerImplementation)implementation; }
        }

        public interface _Items
        {
            ContainedObject this[Int32 index] { get; set; }
        }
    }


    /// <summary>
    /// Matches ListContainer member for member but casts to IListHashContainerImplementation, so
    /// its At and AtPut call the _IListHashContainerImplementation variants.
    /// </summary>
    public class ListHashContainer : ContainerBase,
        ListHashContainer._Items
    {
        public ListHashContainer(
            ) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                );
        }

        protected ListHashContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new ListHashContainer CreateDefault()
        {
            return new ListHashContainer(false, false);
        }

        public new void DeleteByIndex(Int32 aIndex)
        {
            Implementation.DeleteByIndex(
                aIndex);
        }

        private new ContainedObject At(int index)
        {
            return BaseWrapper.GetManagedWrapper<ContainedObject>(
            Implementation.At_IListHashContainerImplementation(
                index));
        }

        private new void AtPut(int index, ContainedObject aValue)
        {
            Implementation.AtPut_IListHashContainerImplementation(
                index, aValue?.Implementation);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateListHashContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public new void SetCapacity(Int32 newCapacity)
        {
            Implementation.SetCapacity(
                newCapacity);
        }

        public new Int32 GetCapacity()
        {
            return Implementation.GetCapacity(
                );
        }

        public new void SetCount(Int32 newCount)
        {
            Implementation.SetCount(
                newCount);
        }

        public new void SetStorageToFixedArray(Int32 size)
        {
            Implementation.SetStorageToFixedArray(
                size);
        }

        public new ListContainer Replicate()
        {
            return BaseWrapper.GetManagedWrapper<ListContainer>(
                Implementation.Replicate(
                    ));
        }

        public new void Sort(ContainerSortCompare aCompare)
        {
            Implementation.Sort(
                ContainerSortCompareWrapper.Create(
                    aCompare));
        }

        public new ListHashContainer._Items Items
        {
            get { return this; }
        }

        ContainedObject ListHashContainer._Items.this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        public new ContainedObject this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        public new Int32 Capacity
        {
            get { return GetCapacity(); }
            set { SetCapacity(value); }
        }

        internal new ListContainer_intf.IListHashContainerImplementation Implementation
        {
            get { return (ListContainer_intf.IListHashContainerImplementation)implementation; }
        }

        public interface _Items
        {
            ContainedObject this[Int32 index] { get; set; }
        }
    }

    /// <summary>
    /// Declares no fields; all of its behaviour comes from the iterator implementation created
    /// below.
    /// </summary>
    public class ListContainerIterator : ContainerIteratorBase
    {
        /// <summary>
        /// A null aContainer sends a null implementation to InitAfterCreation rather than throwing
        /// here.
        /// </summary>
        public ListContainerIterator(
            Container aContainer) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aContainer?.Implementation);
        }

        /// <summary>
        /// Creates the implementation but skips InitAfterCreation, so no container is handed to it.
        /// </summary>
        public ListContainerIterator(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected ListContainerIterator(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new ListContainerIterator CreateDefault()
        {
            return new ListContainerIterator(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateListContainerIteratorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new ListContainer_intf.IListContainerIteratorImplementation Implementation
        {
            get { return (ListContainer_intf.IListContainerIteratorImplementation)implementation; }
        }
    }

    /// <summary>
    /// Inherits the members of ListContainer and overrides CreateImplementation, so creation asks
    /// the factory for the SortedListContainer implementation instead.
    /// </summary>
    public class SortedListContainer : ListContainer
    {
        /// <summary>
        /// base(false, false) selects the ListContainer constructor whose body is empty, so
        /// ListContainer adds no creation or initialization of its own before the call below.
        /// </summary>
        public SortedListContainer(
            ContainerSortCompare aCompareFunc) : base(false, false)
        {
            InvokeCreateImplementation();

            // The compare delegate is adapted and sent to the initializer specific to this
            // implementation, not to the plain InitAfterCreation.
            Implementation.InitAfterCreation_ISortedListContainerImplementation(
                ContainerSortCompareWrapper.Create(
                    aCompareFunc));
        }

        /// <summary>
        /// Without a compare function, it calls the plain InitAfterCreation with no arguments.
        /// </summary>
        public SortedListContainer(
            ) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                );
        }

        protected SortedListContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new SortedListContainer CreateDefault()
        {
            return new SortedListContainer(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateSortedListContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new ListContainer_intf.ISortedListContainerImplementation Implementation
        {
            get { return (ListContainer_intf.ISortedListContainerImplementation)implementation; }
        }
    }
}
