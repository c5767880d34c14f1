/*
 * Adapts an ItemFuncMethod delegate to IItemFuncMethod. Each contained-object implementation
 * passed to Invoke becomes a ContainedObject wrapper, and the delegate's bool is returned
 * unchanged.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class ItemFuncMethodWrapper : AbstractContainer_intf.IItemFuncMethod
    {
        private readonly ItemFuncMethod callback;

        private ItemFuncMethodWrapper(ItemFuncMethod callback)
        {
            this.callback = callback;
        }

        public bool Invoke([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP)
        {
            return callback(BaseWrapper.GetManagedWrapper<ContainedObject>(argP));
        }

        public static ItemFuncMethodWrapper Create(ItemFuncMethod callback)
        {
            // Null stays null, so an absent callback passes through as absent. Every built
            // instance holds a delegate.
            if (callback == null)
            {
                return null;
            }
            return new ItemFuncMethodWrapper(callback);
        }
    }
}
