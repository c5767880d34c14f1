using System.Linq;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_ContainerBase_Instance.
    /// </summary>
    public abstract class ContainerBase : Container
    {
        #region Constructors and destructors


        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        public ContainerBase() :
            base(false, false)
        {
            // Chains to the non-creating base constructor so the implementation is created exactly
            // once, then initialised as a container base.
            InvokeCreateImplementation();

            // Initialisation must follow creation because it is called on the implementation that
            // InvokeCreateImplementation just assigned.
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
        protected ContainerBase(bool dummy1, bool dummy2) :
            base(false, false)
        {
        }
        #endregion

        #region Native implementation instance accessors

        /// <summary>
        /// Narrows the implementation to the container-base interface; valid only when the created
        /// implementation supports it.
        /// </summary>
        internal new AbstractContainer_intf.IContainerBaseImplementation Implementation => (AbstractContainer_intf.IContainerBaseImplementation)implementation;
        #endregion
    }
}
