/*
 * Exposes a managed ContainerSortCompare delegate as the IContainerSortCompare interface, so
 * interface-side code can run managed comparisons of contained objects.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class ContainerSortCompareWrapper : AbstractContainer_intf.IContainerSortCompare
    {
        private readonly ContainerSortCompare callback;

        private ContainerSortCompareWrapper(ContainerSortCompare callback)
        {
            this.callback = callback;
        }

        public int Invoke(ContainedObject_intf.IContainedObjectImplementation key1, ContainedObject_intf.IContainedObjectImplementation key2)
        {
            // Both keys become ContainedObject wrappers, and the delegate's integer is returned
            // without being clamped or normalised.
            return callback(BaseWrapper.GetManagedWrapper<ContainedObject>(key1), BaseWrapper.GetManagedWrapper<ContainedObject>(key2));
        }

        public static ContainerSortCompareWrapper Create(ContainerSortCompare callback)
        {
            // A null delegate gives a null wrapper, and the private constructor ensures each
            // instance has a delegate.
            if (callback == null)
            {
                return null;
            }
            return new ContainerSortCompareWrapper(callback);
        }
    }
}
