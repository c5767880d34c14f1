/*
 * Wraps a mechanical layer, adding a kind, a sheet-link flag, an enabled flag and its own
 * single-layer visibility flag to LayerObject, each forwarded through private accessors to the
 * native implementation. It also exposes native operations to change the kind internally, find a
 * mirrored layer and refresh the layer name. CoverlayLayerBase builds on it through the protected
 * constructor.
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

    public class MechanicalLayer : LayerObject
    {
        public MechanicalLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation comes first so InitAfterCreation has an implementation to run on; the
            // chained LayerObject protected constructor creates nothing.
            Implementation.InitAfterCreation();
        }

        protected MechanicalLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance without creation or initialization.
        /// </summary>
        internal static new MechanicalLayer CreateDefault()
        {
            return new MechanicalLayer(false, false);
        }
        
        private IPCBDM_MechanicalLayer GetDMMechanicalLayer()
        {
            return Implementation.GetDMMechanicalLayer();
        }
        
        private TMechanicalLayerKind GetKind()
        {
            return Implementation.GetKind();
        }
        
        private bool GetLinkedToSheet()
        {
            return Implementation.GetLinkedToSheet();
        }
        
        private bool GetMechanicalLayerEnabled()
        {
            return Implementation.GetMechanicalLayerEnabled();
        }
        
        private bool GetMechanicalVisibleInSingleLayerMode()
        {
            return Implementation.GetMechanicalVisibleInSingleLayerMode();
        }
        
        private void SetKind(TMechanicalLayerKind aValue)
        {
            Implementation.SetKind(aValue);
        }
        
        private void SetLinkedToSheet(bool value)
        {
            Implementation.SetLinkedToSheet(value);
        }
        
        private void SetMechanicalLayerEnabled(bool value)
        {
            Implementation.SetMechanicalLayerEnabled(value);
        }
        
        private void SetMechanicalVisibleInSingleLayerMode(bool value)
        {
            Implementation.SetMechanicalVisibleInSingleLayerMode(value);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMechanicalLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Calls a separate native operation from the Kind setter; how the two differ is decided by
        /// the implementation.
        /// </summary>
        public void InternalChangeKind(TMechanicalLayerKind aNewKind)
        {
            Implementation.InternalChangeKind(aNewKind);
        }
        
        /// <summary>
        /// board defaults to null and is then passed as null; otherwise its implementation is
        /// handed over. The return value and the out mirrorLayer both come from the native call.
        /// </summary>
        public bool MirroredLayer(out TV7_LayerWrapper mirrorLayer, Primitive board = null)
        {
            return Implementation.MirroredLayer(out mirrorLayer, board == null ? null : board.Implementation);
        }

        public void UpdateLayerName()
        {
            Implementation.UpdateLayerName();
        }

        public IPCBDM_MechanicalLayer DMMechanialLayer
        {
            get
            {
                return GetDMMechanicalLayer();
            }
        }

        /// <summary>
        /// Setting Kind goes through SetKind, a different native call from InternalChangeKind
        /// above.
        /// </summary>
        public TMechanicalLayerKind Kind
        { 
            get
            {
                return GetKind();
            }
            set
            {
                SetKind(value);
            }
        }

        /// <summary>
        /// Exposed as LinkedToSheetVisibility but backed by the implementation's LinkedToSheet
        /// accessors.
        /// </summary>
        public bool LinkedToSheetVisibility
        { 
            get
            {
                return GetLinkedToSheet();
            }
            set
            {
                SetLinkedToSheet(value);
            }
        }

        public bool MechanicalLayerEnabled
        { 
            get
            {
                return GetMechanicalLayerEnabled();
            }
            set
            {
                SetMechanicalLayerEnabled(value);
            }
        }

        /// <summary>
        /// Separate from the inherited VisibleInSingleLayerMode and UseInSingleLayerMode; this one
        /// calls the mechanical-specific accessors.
        /// </summary>
        public bool MechanicalVisibleInSingleLayerMode
        {
            get
            {
                return GetMechanicalVisibleInSingleLayerMode();
            }
            set
            {
                SetMechanicalVisibleInSingleLayerMode(value);
            }
        }

        internal new LayerObj_intf.IMechanicalLayerImplementation Implementation
        {
            get
            {
                // The cast throws if the shared implementation is not a mechanical layer
                // implementation, so coverlay subclasses need implementations that also satisfy
                // this interface for the inherited members to work.
                return (LayerObj_intf.IMechanicalLayerImplementation)implementation;
            }
        }
    }
}
