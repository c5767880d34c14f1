using System;
using System.Linq;


using SafeContainerWrapper_intf = PCBDMSupport.SafeContainerWrapper_intf;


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

    public class PCBDMContainerIteratorWrapper : ContainerIterator
    {
        /// <summary>
        /// Iterator over the items of a Container. Only the overload that takes an owner binds it
        /// through InitAfterCreation.
        /// </summary>
        public PCBDMContainerIteratorWrapper(
            Container aOwner) : base(false, false)
        {
            InvokeCreateImplementation();

            // A null owner is passed on as null; binding is decided by native code.
            Implementation.InitAfterCreation(
                aOwner?.Implementation);
        }

        /// <summary>
        /// Creates the native iterator with no owner and skips initialisation.
        /// </summary>
        public PCBDMContainerIteratorWrapper(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected PCBDMContainerIteratorWrapper(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new PCBDMContainerIteratorWrapper CreateDefault()
        {
            return new PCBDMContainerIteratorWrapper(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            // The factory is given IntPtr.Zero, and the back-link to this wrapper is set before
            // the iterator is returned.
            implementation = NativeImplementationFactory.Instance
                .CreatePCBDMContainerIteratorWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation Implementation
        {
            get { return (SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation)implementation; }
        }
    }
}
