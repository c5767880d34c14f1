/*
 * Wraps a native container and its iterator. Each forwards to an implementation from
 * NativeImplementationFactory that is linked back to the wrapper when it is created. The container
 * adds one property, OnGetState_CustomBoundingRectangle, an IntPtr that moves to and from the
 * native side unchanged through the private Propety accessors. The iterator's one-argument
 * constructor passes a container to InitAfterCreation, while the parameterless one only creates
 * the implementation.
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

    public class STreeContainer : ContainerBase
    {
        /// <summary>
        /// InvokeCreateImplementation comes first because InitAfterCreation is reached through the
        /// Implementation getter, which casts the field that creation fills.
        /// </summary>
        public STreeContainer(
            ) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                );
        }

        protected STreeContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new STreeContainer CreateDefault()
        {
            return new STreeContainer(false, false);
        }

        /// <summary>
        /// Returns the pointer exactly as the implementation holds it; nothing here checks or
        /// converts it, so IntPtr.Zero comes back as IntPtr.Zero.
        /// </summary>
        private new IntPtr GetPropety_OnGetState_CustomBoundingRectangle()
        {
            return Implementation.GetPropety_OnGetState_CustomBoundingRectangle(
                );
        }

        private new void SetPropety_OnGetState_CustomBoundingRectangle(IntPtr aValue)
        {
            Implementation.SetPropety_OnGetState_CustomBoundingRectangle(
                aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateSTreeContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The public face of the two private accessors: each read or write makes one native call,
        /// and nothing is cached.
        /// </summary>
        public new IntPtr OnGetState_CustomBoundingRectangle
        {
            get { return GetPropety_OnGetState_CustomBoundingRectangle(); }
            set { SetPropety_OnGetState_CustomBoundingRectangle(value); }
        }

        internal new STreeContainer_intf.ISTreeContainerImplementation Implementation
        {
            get { return (STreeContainer_intf.ISTreeContainerImplementation)implementation; }
        }
    }

    /// <summary>
    /// Follows the same shape as the other iterators: it creates the implementation, links it to
    /// this wrapper, and optionally passes it a container.
    /// </summary>
    public class STreeContainerIterator : ContainerIteratorBase
    {
        /// <summary>
        /// A null aContainer sends a null implementation to InitAfterCreation instead of throwing
        /// here.
        /// </summary>
        public STreeContainerIterator(
            Container aContainer) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aContainer?.Implementation);
        }

        public STreeContainerIterator(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected STreeContainerIterator(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new STreeContainerIterator CreateDefault()
        {
            return new STreeContainerIterator(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateSTreeContainerIteratorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new STreeContainer_intf.ISTreeContainerIteratorImplementation Implementation
        {
            get { return (STreeContainer_intf.ISTreeContainerIteratorImplementation)implementation; }
        }
    }
}
