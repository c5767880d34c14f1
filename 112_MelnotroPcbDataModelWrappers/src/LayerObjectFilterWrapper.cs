/*
 * Exposes a managed LayerObjectFilter delegate as ILayerObjectFilter. Invoke converts the layer
 * implementation to a LayerObject wrapper and returns the delegate's bool.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LayerObjectFilterWrapper : LayerObj_intf.ILayerObjectFilter
    {
        private readonly LayerObjectFilter callback;

        private LayerObjectFilterWrapper(LayerObjectFilter callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// I1 marshals the result as a single byte instead of the default bool representation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool Invoke([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayer)
        {
            return callback(BaseWrapper.GetManagedWrapper<LayerObject>(argLayer));
        }

        public static LayerObjectFilterWrapper Create(LayerObjectFilter callback)
        {
            // A null delegate gives a null wrapper, and the private constructor ensures each
            // instance has a delegate.
            if (callback == null)
            {
                return null;
            }
            return new LayerObjectFilterWrapper(callback);
        }
    }
}
