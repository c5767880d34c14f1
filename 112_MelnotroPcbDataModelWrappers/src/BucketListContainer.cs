using System;
using System.Linq;
using BaseImplementation_intf;
using BucketListContainer_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_BucketListContainer_Instance.
    /// </summary>
    public class BucketListContainer : ContainerBase
    {
        #region Constructors and destructors


        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        ///
        /// </summary>
        /// <param name="aBucketCount">[int] SpecifiesBucketCount</param>

        public BucketListContainer(int aBucketCount = 8) :
            base(false, false)
        {
            // Create first, then initialise with the bucket count; the base constructors are
            // bypassed so neither step runs twice.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation_IBucketListContainerImplementation(aBucketCount);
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
        protected BucketListContainer(bool dummy1, bool dummy2) :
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
        internal static BucketListContainer CreateDefault()
        {
            return new BucketListContainer(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateBucketListContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Native implementation instance accessors

        internal new BucketListContainer_intf.IBucketListContainerImplementation Implementation => (BucketListContainer_intf.IBucketListContainerImplementation)implementation;
        #endregion
    }
}
