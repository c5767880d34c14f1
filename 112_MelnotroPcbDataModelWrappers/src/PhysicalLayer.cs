/*
 * Wraps a physical layer, adding electrical resistivity and an additive-layer flag to LayerObject,
 * each read and written through private accessors on the native implementation. It is the base for
 * the dielectric, electrical, overlay and paste mask wrappers, which chain to its protected
 * constructor and supply their own implementations, so the members here run against those
 * implementations.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class PhysicalLayer : LayerObject
    {
        public PhysicalLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation must precede InitAfterCreation; the LayerObject protected constructor
            // chained to creates nothing.
            Implementation.InitAfterCreation();
        }

        protected PhysicalLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Skips creation and initialization.
        /// </summary>
        internal static new PhysicalLayer CreateDefault()
        {
            return new PhysicalLayer(false, false);
        }
        
        private IPCBDM_PhysicalLayer GetDMPhysicalLayer()
        {
            return Implementation.GetDMPhysicalLayer();
        }
        
        private double GetProperty_ElectricalResistivity()
        {
            return Implementation.GetProperty_ElectricalResistivity();
        }
        
        private bool GetProperty_IsAdditiveLayer()
        {
            return Implementation.GetProperty_IsAdditiveLayer();
        }
        
        private void SetProperty_ElectricalResistivity(double aValue)
        {
            Implementation.SetProperty_ElectricalResistivity(aValue);
        }
        
        private void SetProperty_IsAdditiveLayer(bool aValue)
        {
            Implementation.SetProperty_IsAdditiveLayer(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePhysicalLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_PhysicalLayer DMPhysicalLayer
        {
            get
            {
                return GetDMPhysicalLayer();
            }
        }

        /// <summary>
        /// Backed by the implementation's Property_IsAdditiveLayer getter and setter, not by a
        /// field here.
        /// </summary>
        public bool IsAdditiveLayer
        { 
            get
            {
                return GetProperty_IsAdditiveLayer();
            }
            set
            { 
                SetProperty_IsAdditiveLayer(value);
            }
        }

        /// <summary>
        /// A double forwarded in both directions with no range check in this wrapper.
        /// </summary>
        public double ElectricalResistivity
        {
            get
            {
                return GetProperty_ElectricalResistivity();
            }
            set
            {
                SetProperty_ElectricalResistivity(value);
            }
        }

        internal new LayerObj_intf.IPhysicalLayerImplementation Implementation
        {
            get
            {
                // Subclass implementations must satisfy this interface too, or the inherited
                // resistivity and additive-layer members throw on this cast.
                return (LayerObj_intf.IPhysicalLayerImplementation)implementation;
            }
        }
    }
}
