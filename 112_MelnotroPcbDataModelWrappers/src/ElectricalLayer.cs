/*
 * Wraps an electrical layer, adding copper thickness, copper orientation and routing direction on
 * top of PhysicalLayer, each forwarded through private accessors to the native implementation.
 * Stack queries pass another layer's implementation to the native side, and queries that return
 * native layers come back through GetManagedWrapper typed as InternalPlane or DielectricLayer.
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

    public class ElectricalLayer : PhysicalLayer
    {
        public ElectricalLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation must precede InitAfterCreation; the chained protected PhysicalLayer
            // constructor creates nothing.
            Implementation.InitAfterCreation();
        }

        protected ElectricalLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance without creation or initialization.
        /// </summary>
        internal static new ElectricalLayer CreateDefault()
        {
            return new ElectricalLayer(false, false);
        }
        
        private IPCBDM_ElectricalLayer GetDMElectricalLayer()
        {
            return Implementation.GetDMElectricalLayer();
        }
        
        private int GetCopperThickness()
        {
            return Implementation.GetCopperThickness();
        }
        
        private TCopperOrientation GetCopperOrientation()
        {
            return Implementation.GetCopperOrientation();
        }
        
        private TRouteLayer GetRoutingLayerDirection()
        {
            return Implementation.GetRoutingLayerDirection();
        }
        
        private void SetCopperThickness(int aValue)
        {
            Implementation.SetCopperThickness(aValue);
        }
        
        private void SetRoutingLayerDirection(TRouteLayer aValue)
        {
            Implementation.SetRoutingLayerDirection(aValue);
        }
        
        private void SetCopperOrientation(TCopperOrientation aValue)
        {
            Implementation.SetCopperOrientation(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateElectricalLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// A null aLayer is passed on as null rather than throwing here; the distance is computed
        /// by the implementation.
        /// </summary>
        public int StackDistanceToLayer(ElectricalLayer aLayer)
        {
            return Implementation.StackDistanceToLayer(aLayer == null ? null : aLayer.Implementation);
        }
        
        /// <summary>
        /// Virtual, so a subclass may override; the native result is wrapped as InternalPlane by
        /// GetManagedWrapper.
        /// </summary>
        public virtual InternalPlane NearestPlaneAbove()
        {
            return GetManagedWrapper<InternalPlane>(Implementation.NearestPlaneAbove());
        }
        public virtual InternalPlane NearestPlaneBelow()
        {
            return GetManagedWrapper<InternalPlane>(Implementation.NearestPlaneBelow());
        }
        /// <summary>
        /// Same pattern as the plane queries, but the result is wrapped as DielectricLayer.
        /// </summary>
        public virtual DielectricLayer Dielectric()
        {
            return GetManagedWrapper<DielectricLayer>(Implementation.Dielectric());
        }

        public IPCBDM_ElectricalLayer DMElectricalLayer
        {
            get
            {
                return GetDMElectricalLayer();
            }
        }

        /// <summary>
        /// Integer copper thickness, forwarded with no range check in this wrapper.
        /// </summary>
        public int CopperThickness
        { 
            get
            {
                return GetCopperThickness();
            }
            set
            {
                SetCopperThickness(value);
            }
        }

        public TCopperOrientation CopperOrientation
        { 
            get
            {
                return GetCopperOrientation();
            }
            set
            {
                SetCopperOrientation(value);
            }
        }

        /// <summary>
        /// TRouteLayer value forwarded unchanged in both directions.
        /// </summary>
        public TRouteLayer RoutingLayerDirection
        { 
            get
            {
                return GetRoutingLayerDirection();
            }
            set
            {
                SetRoutingLayerDirection(value);
            }
        }

        internal new LayerObj_intf.IElectricalLayerImplementation Implementation
        {
            get
            {
                // Throws an invalid cast if the shared implementation field does not satisfy the
                // electrical interface; SignalLayer and InternalPlane inherit these members, so
                // their implementations must satisfy it too.
                return (LayerObj_intf.IElectricalLayerImplementation)implementation;
            }
        }
    }
}
