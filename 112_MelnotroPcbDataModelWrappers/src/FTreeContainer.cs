using System;
using System.Linq;
using BaseImplementation_intf;
using FTreeContainer_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_FTreeContainer_Instance.
    /// </summary>
    public class FTreeContainer : ContainerBase
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        ///
        /// </summary>
        /// <param name="region">[IPCB_Rect] Shape to use to set design space region</param>

        public FTreeContainer(TCoordRectWrapper region) :
            base(false, false)
        {
            InvokeCreateImplementation();


            Implementation.InitAfterCreation_IFTreeContainerImplementation(region);
        }

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        ///
        /// </summary>

        public FTreeContainer() :
            base(false, false)
        {
            // The container is initialised without a region.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation();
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
        protected FTreeContainer(bool dummy1, bool dummy2) :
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
        internal static FTreeContainer CreateDefault()
        {
            return new FTreeContainer(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateFTreeContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Native implementation instance accessors

        internal new FTreeContainer_intf.IFTreeContainerImplementation Implementation => (FTreeContainer_intf.IFTreeContainerImplementation)implementation;
        #endregion
    }
}
