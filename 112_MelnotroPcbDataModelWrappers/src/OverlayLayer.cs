/*
 * Wraps an overlay layer as a PhysicalLayer with no extra settings; the public constructor creates
 * the native implementation through the factory, links it to this wrapper and initializes it, and
 * DMOverlayLayer reads the data-model object through it.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class OverlayLayer : PhysicalLayer
    {
        public OverlayLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // The chained PhysicalLayer protected constructor creates nothing, so initialization
            // runs on the implementation created just above.
            Implementation.InitAfterCreation();
        }

        protected OverlayLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Skips creation and InitAfterCreation.
        /// </summary>
        internal static new OverlayLayer CreateDefault()
        {
            return new OverlayLayer(false, false);
        }

        private IPCBDM_OverlayLayer GetDMOverlayLayer()
        {
            return Implementation.GetDMOverlayLayer();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateOverlayLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_OverlayLayer DMOverlayLayer
        {
            get
            {
                return GetDMOverlayLayer();
            }
        }

        internal new LayerObj_intf.IOverlayLayerImplementation Implementation
        {
            get
            {
                // Throws if the shared implementation is not an overlay implementation.
                return (LayerObj_intf.IOverlayLayerImplementation)implementation;
            }
        }
    }
}
