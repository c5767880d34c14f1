/*
 * Converts between an ItemMethod delegate and the IItemMethod interface in both directions. Create
 * and Invoke let the interface side call managed code with ContainedObject wrappers.
 * GetManagedCallback gives managed callers a delegate for any IItemMethod, and returns the
 * original delegate when the interface is one of these wrappers.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class ItemMethodWrapper : AbstractContainer_intf.IItemMethod
    {
        private readonly ItemMethod callback;

        private ItemMethodWrapper(ItemMethod callback)
        {
            this.callback = callback;
        }

        public void Invoke([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP)
        {
            callback(BaseWrapper.GetManagedWrapper<ContainedObject>(argP));
        }

        public static ItemMethodWrapper Create(ItemMethod callback)
        {
            if (callback == null)
            {
                return null;
            }
            return new ItemMethodWrapper(callback);
        }

        public static ItemMethod GetManagedCallback(AbstractContainer_intf.IItemMethod callback)
        {
            if (callback == null)
            {
                return null;
            }

            // Unwrapping here stops a delegate that goes out and comes back from gaining an extra
            // layer on each trip.
            ItemMethodWrapper w = callback as ItemMethodWrapper;
            if (w != null)
            {
                return w.callback;
            }
            else
            {
                // Other implementations are called with the argument's Implementation, or with
                // null for a null argument.
                return (p) => callback.Invoke(p?.Implementation);
            }
        }
    }
}
