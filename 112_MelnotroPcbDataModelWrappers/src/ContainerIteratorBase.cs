using System.Linq;
using AbstractContainer_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_ContainerIteratorBase_Instance.
    /// </summary>
    public abstract class ContainerIteratorBase : ContainerIterator
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        ///
        /// </summary>
        /// <param name="aContainer">[Container?] The ownerContainer</param>

        public ContainerIteratorBase(Container aContainer) :
            base(false, false)
        {
            // Creation must come first so InitAfterCreation has an implementation to initialise
            // with the owner container.
            InvokeCreateImplementation();

            // A null container is passed on as a null owner, matching the owner-less constructor.
            Implementation.InitAfterCreation(aContainer?.Implementation);
        }

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        /// <remarks>This convenience constructor creates the implementation without an owner container.</remarks>
        public ContainerIteratorBase() :
            base(false, false)
        {
            // Leaves the iterator without an owner and without InitAfterCreation; an owner can be
            // set later with ChangeOwnerContainer.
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
        protected ContainerIteratorBase(bool dummy1, bool dummy2) :
            base(false, false)
        {
        }
        #endregion

        #region Property accessors

        /// <summary>
        /// Read and written straight through to the native iterator; no value is cached on the
        /// managed side.
        /// </summary>
        private bool GetProperty_SpatialFilterIsSet()
        {
            return Implementation.GetProperty_SpatialFilterIsSet();
        }

        private int GetProperty_x1()
        {
            return Implementation.GetProperty_x1();
        }

        private int GetProperty_x2()
        {
            return Implementation.GetProperty_x2();
        }

        private int GetProperty_y1()
        {
            return Implementation.GetProperty_y1();
        }

        private int GetProperty_y2()
        {
            return Implementation.GetProperty_y2();
        }

        /// <summary>
        /// Setting this flag does not itself change x1, y1, x2 or y2.
        /// </summary>
        private void SetProperty_SpatialFilterIsSet(bool aValue)
        {
            Implementation.SetProperty_SpatialFilterIsSet(aValue);
        }

        private void SetProperty_x1(int aValue)
        {
            Implementation.SetProperty_x1(aValue);
        }

        private void SetProperty_x2(int aValue)
        {
            Implementation.SetProperty_x2(aValue);
        }

        private void SetProperty_y1(int aValue)
        {
            Implementation.SetProperty_y1(aValue);
        }

        private void SetProperty_y2(int aValue)
        {
            Implementation.SetProperty_y2(aValue);
        }
        #endregion

        #region Property wrappers

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainerIteratorBase_Instance property x1 (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="int"/> value.</value>
        public int x1
        {
            get { return GetProperty_x1(); }
            set { SetProperty_x1(value); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainerIteratorBase_Instance property y1 (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="int"/> value.</value>
        public int y1
        {
            get { return GetProperty_y1(); }
            set { SetProperty_y1(value); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainerIteratorBase_Instance property x2 (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="int"/> value.</value>
        public int x2
        {
            get { return GetProperty_x2(); }
            set { SetProperty_x2(value); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainerIteratorBase_Instance property y2 (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="int"/> value.</value>
        public int y2
        {
            get { return GetProperty_y2(); }
            set { SetProperty_y2(value); }
        }

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainerIteratorBase_Instance property SpatialFilterIsSet (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="bool"/> value.</value>
        public bool SpatialFilterIsSet
        {
            get { return GetProperty_SpatialFilterIsSet(); }
            set { SetProperty_SpatialFilterIsSet(value); }
        }
        #endregion

        #region Native implementation instance accessors

        internal new IContainerIteratorBaseImplementation Implementation => (IContainerIteratorBaseImplementation)implementation;
        #endregion
    }
}
