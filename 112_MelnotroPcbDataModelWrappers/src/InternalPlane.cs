/*
 * Wraps an internal plane, an ElectricalLayer that adds a net name and pull-back distance and
 * reports the first previous and first next signal layer. Each value is read or written through
 * private accessors on the native implementation; the two signal-layer lookups turn the native
 * result into a SignalLayer through GetManagedWrapper.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class InternalPlane : ElectricalLayer
    {
        public InternalPlane() : base(false, false)
        {
            InvokeCreateImplementation();
            // The chained protected ElectricalLayer constructor creates nothing, so this call sets
            // up the implementation that InitAfterCreation then uses.
            Implementation.InitAfterCreation();
        }

        protected InternalPlane(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Skips creation and InitAfterCreation.
        /// </summary>
        internal static new InternalPlane CreateDefault()
        {
            return new InternalPlane(false, false);
        }
        
        private IPCBDM_InternalPlane GetDMInternalPlane()
        {
            return Implementation.GetDMInternalPlane();
        }
        
        private string GetNetName()
        {
            return Implementation.GetNetName();
        }
        
        private void SetNetName(string aNetName)
        {
            Implementation.SetNetName(aNetName);
        }
        
        private int GetPullBackDistance()
        {
            return Implementation.GetPullBackDistance();
        }
        
        private void SetPullBackDistance(int aValue)
        {
            Implementation.SetPullBackDistance(aValue);
        }
        
        /// <summary>
        /// Whatever GetManagedWrapper returns for the native result is handed back as is; no null
        /// check happens here.
        /// </summary>
        private SignalLayer GetFirstPreviousSignalLayer()
        {
            return GetManagedWrapper<SignalLayer>(Implementation.GetFirstPreviousSignalLayer());
        }
        
        private SignalLayer GetFirstNextSignalLayer()
        {
            return GetManagedWrapper<SignalLayer>(Implementation.GetFirstNextSignalLayer());
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateInternalPlaneImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_InternalPlane DMInternalPlane
        {
            get
            {
                return GetDMInternalPlane();
            }
        }

        /// <summary>
        /// Read-only; there is no setter, and the implementation is asked again on each read.
        /// </summary>
        public SignalLayer FirstPreviousSignalLayer
        {
            get
            {
                return GetFirstPreviousSignalLayer();
            }
        }
        
        public SignalLayer FirstNextSignalLayer
        {
            get
            {
                return GetFirstNextSignalLayer();
            }
        }

        /// <summary>
        /// A null net name is passed to the implementation unchanged.
        /// </summary>
        public string NetName
        { 
            get
            {
                return GetNetName();
            }
            set
            {
                SetNetName(value);
            }
        }

        /// <summary>
        /// Integer distance forwarded to the implementation with no range check here.
        /// </summary>
        public int PullBackDistance
        { 
            get
            {
                return GetPullBackDistance();
            }
            set
            {
                SetPullBackDistance(value);
            }
        }

        internal new LayerObj_intf.IInternalPlaneImplementation Implementation
        {
            get
            {
                // The cast throws if the shared implementation is not an internal plane
                // implementation.
                return (LayerObj_intf.IInternalPlaneImplementation)implementation;
            }
        }
    }
}
