using System;
using System.Linq;
using AbstractContainer_intf;
using BaseImplementation_intf;
using FTreeContainer_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_FTreeContainerIterator_Instance.
    /// </summary>
    public class FTreeContainerIterator : ContainerIteratorBase
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        ///
        /// </summary>
        /// <param name="aContainer">[Container?] The ownerContainer</param>

        public FTreeContainerIterator(Container aContainer) :
            base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aContainer?.Implementation);
        }

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        /// <remarks>This convenience constructor creates the implementation without an owner container.</remarks>
        public FTreeContainerIterator() :
            base(false, false)
        {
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
        protected FTreeContainerIterator(bool dummy1, bool dummy2) :
            base(false, false)
        {
        }
        #endregion

        #region Optional implementation language specific support method

        /// <summary>
        /// This method may be safely ignored for all managed languages. Its purpose is to create
        /// a default wrapper using default implementation.
        /// It is not meant to be used directly and is relied upon by the compatibility library.
        /// Every native derived class must also provide a similar construction function.
        /// The proper casting of the implementation instance must be performed to ensure
        /// proper construction.
        /// </summary>
        internal static FTreeContainerIterator CreateDefault()
        {
            return new FTreeContainerIterator(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateFTreeContainerIteratorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Native implementation instance accessors

        internal new FTreeContainer_intf.IFTreeContainerIteratorImplementation Implementation => (FTreeContainer_intf.IFTreeContainerIteratorImplementation)implementation;
        #endregion
    }
}
