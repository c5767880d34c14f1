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

    public class QuadTreeContainer : ContainerBase
    {
        /// <summary>
        /// Native spatial container built as a quad tree, created and then initialised with no
        /// arguments.
        /// </summary>
        public QuadTreeContainer(
            ) : base(false, false)
        {
            InvokeCreateImplementation();

            // Must follow InvokeCreateImplementation, which fills the field that Implementation
            // casts.
            Implementation.InitAfterCreation(
                );
        }

        protected QuadTreeContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new QuadTreeContainer CreateDefault()
        {
            return new QuadTreeContainer(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateQuadTreeContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new QuadTreeContainer_intf.IQuadTreeContainerImplementation Implementation
        {
            get { return (QuadTreeContainer_intf.IQuadTreeContainerImplementation)implementation; }
        }
    }

    /// <summary>
    /// Iterator for a quad tree. Without a container argument it is created but never bound.
    /// </summary>
    public class QuadTreeContainerIterator : ContainerIteratorBase
    {
        public QuadTreeContainerIterator(
            Container aContainer) : base(false, false)
        {
            // Creation comes first, so Implementation can be cast when InitAfterCreation runs.
            InvokeCreateImplementation();

            // A null container is passed on to native code as null.
            Implementation.InitAfterCreation(
                aContainer?.Implementation);
        }

        public QuadTreeContainerIterator(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected QuadTreeContainerIterator(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new QuadTreeContainerIterator CreateDefault()
        {
            return new QuadTreeContainerIterator(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateQuadTreeContainerIteratorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal new QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation Implementation
        {
            get { return (QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation)implementation; }
        }
    }
}
