/*
 * Abstract mechanical-layer base that adds only an Implementation view narrowed to the coverlay
 * interface and creates no implementation itself.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public abstract class CoverlayLayerBase : MechanicalLayer
    {
        protected CoverlayLayerBase(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal new LayerObj_intf.ICoverlayLayerBaseImplementation Implementation
        {
            get
            {
                // The cast throws if the stored implementation is of another type.
                return (LayerObj_intf.ICoverlayLayerBaseImplementation)implementation;
            }
        }
    }
}
