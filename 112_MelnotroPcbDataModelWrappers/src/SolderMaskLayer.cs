/*
 * Wraps a solder mask layer as a DielectricLayer, so it inherits height, material and dielectric
 * properties and adds an integer expansion, all forwarded to the native implementation. The public
 * constructor creates that implementation through the factory, links it back to this wrapper and
 * initializes it.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class SolderMaskLayer : DielectricLayer
    {
        public SolderMaskLayer() : base(false, false)
        {
            InvokeCreateImplementation();
            // The chained DielectricLayer protected constructor creates nothing, so initialization
            // runs on this class's implementation.
            Implementation.InitAfterCreation();
        }

        protected SolderMaskLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Skips creation and InitAfterCreation.
        /// </summary>
        internal static new SolderMaskLayer CreateDefault()
        {
            return new SolderMaskLayer(false, false);
        }
        
        private IPCBDM_SolderMaskLayer GetDMSolderMaskLayer()
        {
            return Implementation.GetDMSolderMaskLayer();
        }
        
        private int GetExpansion()
        {
            return Implementation.GetExpansion();
        }
        
        private void SetExpansion(int aValue)
        {
            Implementation.SetExpansion(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSolderMaskLayerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_SolderMaskLayer DMSolderMaskLayer
        {
            get
            {
                return GetDMSolderMaskLayer();
            }
        }

        /// <summary>
        /// Integer expansion passed through with no range check here.
        /// </summary>
        public int Expansion
        { 
            get
            {
                return GetExpansion();
            }
            set
            {
                SetExpansion(value);
            }
        }

        internal new LayerObj_intf.ISolderMaskLayerImplementation Implementation
        {
            get
            {
                // The implementation must satisfy this cast and the dielectric one, since the
                // inherited dielectric properties cast the same field.
                return (LayerObj_intf.ISolderMaskLayerImplementation)implementation;
            }
        }
    }
}
