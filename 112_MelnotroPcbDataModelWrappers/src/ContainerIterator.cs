using System.Linq;
using AbstractContainer_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_ContainerIterator_Instance.
    /// </summary>
    public abstract class ContainerIterator: BaseWrapper
    {
        #region Constructors and destructors


        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        public ContainerIterator() :
            base(false, false)
        {
            // Creates the native iterator with no owner container; derived iterators attach an
            // owner through InitAfterCreation.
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
        protected ContainerIterator(bool dummy1, bool dummy2):
            base(false, false)
        {
        }
        #endregion

        #region Method wrappers

        /// <summary>
        /// Restarts iteration; returns null for an empty container, which ends the loop in
        /// AsEnumerable.
        /// </summary>
        public ContainedObject First()
        {
            return GetManagedWrapper<ContainedObject>(Implementation.First());
        }

        /// <summary>
        /// Returns null once the items are exhausted.
        /// </summary>
        public ContainedObject Next()
        {
            return GetManagedWrapper<ContainedObject>(Implementation.Next());
        }

        public void ProcessItems(ItemMethod method)
        {
            Implementation.ProcessItems(ItemMethodWrapper.Create(method));
        }

        public void ProcessItemsAllowAbort(ItemFuncMethod funcMethod)
        {
            Implementation.ProcessItemsAllowAbort(ItemFuncMethodWrapper.Create(funcMethod));
        }

        /// <summary>
        /// Sets the filter rectangle in one call; the corner coordinates are stored through the x1,
        /// y1, x2, y2 properties.
        /// </summary>
        public void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2)
        {
            Implementation.SetState_FilterArea(ax1, ay1, ax2, ay2);
        }

        public void Delete(ContainedObject p)
        {
            Implementation.Delete(p?.Implementation);
        }

        /// <summary>
        /// Rebinds this iterator to another container without creating a new iterator.
        /// </summary>
        public void ChangeOwnerContainer(Container newOwner)
        {
            Implementation.ChangeOwnerContainer(newOwner?.Implementation);
        }

        #endregion

        #region Native implementation instance accessors

        internal new IContainerIteratorImplementation Implementation => (IContainerIteratorImplementation)implementation;
        #endregion
    }
}
