/*
 * Wraps a paste mask layer as a PhysicalLayer adding only DMPasteMaskLayer; the public constructor
 * has the factory create the native implementation, links it back to this wrapper and initializes
 * it, and every read goes through that implementation.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class PasteMaskLayer : PhysicalLayer
    {
        public PasteMaskLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // InitAfterCreation depends on the implementation created on the line above, since the
            // chained protected constructors create none.
            Implementation.InitAfterCreation();
        }

        protected PasteMaskLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance on which neither step has run.
        /// </summary>
        internal static new PasteMaskLayer CreateDefault()
        {
            return new PasteMaskLayer(false, false);
        }
        
        private IPCBDM_PasteMaskLayer GetDMPasteMaskLayer()
        {
            return Implementation.GetDMPasteMaskLayer();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePasteMaskLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_PasteMaskLayer DMPasteMaskLayer
        {
            get
            {
                return GetDMPasteMaskLayer();
            }
        }

        internal new LayerObj_intf.IPasteMaskLayerImplementation Implementation
        {
            get
            {
                // The cast throws for an implementation of another type.
                return (LayerObj_intf.IPasteMaskLayerImplementation)implementation;
            }
        }
    }
}
