/*
 * Wraps a signal layer, an ElectricalLayer that adds a component placement setting read and
 * written through the native implementation; InternalPlane's signal-layer lookups return this
 * type.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::RT_PCB;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class SignalLayer : ElectricalLayer
    {
        public SignalLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // The chained ElectricalLayer protected constructor creates nothing, so this is where
            // the implementation comes from before InitAfterCreation runs on it.
            Implementation.InitAfterCreation();
        }

        protected SignalLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Neither creation nor initialization runs for this instance.
        /// </summary>
        internal static new SignalLayer CreateDefault()
        {
            return new SignalLayer(false, false);
        }

        private IPCBDM_SignalLayer GetDMSignalLayer()
        {
            return Implementation.GetDMSignalLayer();
        }

        private TComponentPlacementType GetComponentPlacement()
        {
            return Implementation.GetComponentPlacement();
        }

        private void SetComponentPlacement(TComponentPlacementType aValue)
        {
            Implementation.SetComponentPlacement(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSignalLayerImplementation(IntPtr.Zero);
            // Links the native object back to this wrapper before returning it.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_SignalLayer DMSignalLayer
        {
            get
            {
                return GetDMSignalLayer();
            }
        }

        /// <summary>
        /// TComponentPlacementType value forwarded unchanged in both directions.
        /// </summary>
        public TComponentPlacementType ComponentPlacement
        { 
            get
            {
                return GetComponentPlacement();
            }
            set
            {
                SetComponentPlacement(value);
            }
        }

        internal new LayerObj_intf.ISignalLayerImplementation Implementation
        {
            get
            {
                // The cast throws if the implementation is of another type.
                return (LayerObj_intf.ISignalLayerImplementation)implementation;
            }
        }
    }
}
