/*
 * Wraps the via variant of a layer-pairs violation. It changes only the native object it creates
 * and the interface its Implementation casts to. DrawingSymbolRects and the other inherited
 * members work through the base class's cast of the same implementation field.
 */
using System;
using RT_BasicTypes;
using RT_PCB;
using RT_DynamicStructs;
using DXP_DataStructures;
using Melnotro.Pcb.Datamodel.Interfaces.Common;




using System.Runtime.InteropServices.CustomMarshalers;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Simple difference between Pad and Via is in DLL calls only.
    /// </summary>
    public  class   ViaLayerPairsViolation  :   LayerPairsViolation
    {
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // Through virtual dispatch this override runs in place of the base one, so each
            // constructor gets a via-specific native object.
            implementation                                                      = NativeImplementationFactory.Instance.CreateViaLayerPairsViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    LayerPairsViolation_intf.IViaLayerPairsViolationImplementation       Implementation
        {
            // This property hides the base Implementation. Base members cast the same object to
            // ILayerPairsViolationImplementation, so the via object has to support both
            // interfaces.
            get { return    (LayerPairsViolation_intf.IViaLayerPairsViolationImplementation)implementation; }
        }

        // Constructors 
        public  ViaLayerPairsViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The generic violation initializer is used here, with null wrappers becoming null
            // arguments.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  ViaLayerPairsViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  ViaLayerPairsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected ViaLayerPairsViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  ViaLayerPairsViolation       CreateDefault() { return    new ViaLayerPairsViolation(false, false); }
    }


}
