/*
 * Wraps the pad variant of a layer-pairs violation. It differs from its base only in the native
 * object it creates and in the interface its Implementation casts to. Inherited members such as
 * DrawingSymbolRects go through the base class's own cast of the same field.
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
    public  class   PadLayerPairsViolation  :   LayerPairsViolation
    {
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // Through virtual dispatch this override replaces the base factory call, so a
            // pad-specific native object is created.
            implementation                                                      = NativeImplementationFactory.Instance.CreatePadLayerPairsViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    LayerPairsViolation_intf.IPadLayerPairsViolationImplementation       Implementation
        {
            // This property hides the base Implementation. Code in this class sees the pad
            // interface, while base members still cast the same object to the base interface.
            get { return    (LayerPairsViolation_intf.IPadLayerPairsViolationImplementation)implementation; }
        }

        // Constructors 
        public  PadLayerPairsViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The generic violation initializer is used here, with null wrappers passed on as
            // null.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  PadLayerPairsViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  PadLayerPairsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected PadLayerPairsViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  PadLayerPairsViolation       CreateDefault() { return    new PadLayerPairsViolation(false, false); }
    }


}
