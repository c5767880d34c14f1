/*
 * Wraps a coverlay outline layer around a native implementation: the public constructor has the
 * factory create it, links it back to this wrapper and initializes it, and DMCoverlayOutlineLayer
 * reads the data-model object through it.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class CoverlayOutlineLayer : CoverlayLayerBase
    {
        public CoverlayOutlineLayer() : base(false, false)
        {
            // The chained protected base constructors create nothing, so this is the one creation
            // step, and InitAfterCreation must follow it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected CoverlayOutlineLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Goes through the protected constructor, so neither creation nor InitAfterCreation runs.
        /// </summary>
        internal static new CoverlayOutlineLayer CreateDefault()
        {
            return new CoverlayOutlineLayer(false, false);
        }
        
        private IPCBDM_CoverlayOutlineLayer GetDMCoverlayOutlineLayer()
        {
            return Implementation.GetDMCoverlayOutlineLayer();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateCoverlayOutlineLayerImplementation(IntPtr.Zero);
            // Links the new implementation back to this wrapper before returning it.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_CoverlayOutlineLayer DMCoverlayOutlineLayer
        {
            get
            {
                return GetDMCoverlayOutlineLayer();
            }
        }

        internal new LayerObj_intf.ICoverlayOutlineLayerImplementation Implementation
        {
            get
            {
                return (LayerObj_intf.ICoverlayOutlineLayerImplementation)implementation;
            }
        }
    }
}
