/*
 * Abstract LayerObject subclass that declares no CreateImplementation override and only narrows
 * Implementation to the NIL layer interface.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public abstract class NILLayerClass : LayerObject
    {
        public NILLayerClass() : base(false, false)
        {
            // Runs only when a subclass chains here; creation must precede InitAfterCreation,
            // which is then called through the narrowed cast.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected NILLayerClass(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal new LayerObj_intf.INILLayerClassImplementation Implementation
        {
            get
            {
                return (LayerObj_intf.INILLayerClassImplementation)implementation;
            }
        }
    }
}
