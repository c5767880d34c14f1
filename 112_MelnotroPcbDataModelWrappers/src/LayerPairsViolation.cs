/*
 * Wraps a native layer-pairs violation and serves as the base for the pad and via variants. It
 * exposes the drawing-symbol rectangles read straight from the native object. Its constructors
 * follow the same create-then-initialize order as the other violation wrappers.
 */
using System;
using RT_BasicTypes;
using RT_PCB;
using RT_DynamicStructs;
using DXP_DataStructures;
using Melnotro.Pcb.Datamodel.Interfaces.Common;


using IViaLayerPairsViolationImplementation = LayerPairsViolation_intf.IViaLayerPairsViolationImplementation;
using IPadLayerPairsViolationImplementation = LayerPairsViolation_intf.IPadLayerPairsViolationImplementation;


using System.Runtime.InteropServices.CustomMarshalers;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    public  class   LayerPairsViolation:  CenteredCustomDrawnViolation
    {
        private DynCoordRectArray_intf.IDynCoordRectArray GetProperty_DrawingSymbolRects()
        {
            // The native rectangle-array interface is returned as is, without a managed wrapper,
            // and there is no setter.
            return  Implementation.GetProperty_DrawingSymbolRects       ();
        }
        public  DynCoordRectArray_intf.IDynCoordRectArray DrawingSymbolRects
        {
            get { return GetProperty_DrawingSymbolRects(); }
        }
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // Subclasses override this method, so through virtual dispatch this factory call runs
            // only for a plain LayerPairsViolation.
            implementation                                                      = NativeImplementationFactory.Instance.CreateLayerPairsViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    LayerPairsViolation_intf.ILayerPairsViolationImplementation         Implementation
        {
            // Base-class members such as DrawingSymbolRects go through this cast even on subclass
            // instances. A subclass's native object therefore has to implement this interface as
            // well.
            get { return    (LayerPairsViolation_intf.ILayerPairsViolationImplementation)implementation; }
        }

        // Constructors 
        public  LayerPairsViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The generic violation initializer is used here, with null wrappers passed on as
            // null.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  LayerPairsViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  LayerPairsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected LayerPairsViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  LayerPairsViolation          CreateDefault() { return    new LayerPairsViolation(false, false); }
    }


}
