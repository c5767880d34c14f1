/*
 * Wraps a native max-min hole size violation built on ClearanceViolation. Its constructors create
 * the native object first and then pick an initializer. The options are a hole-size form that
 * takes a layer, two clearance forms with violation points, and the generic, no-argument and
 * data-model forms. Null wrapper arguments reach the native side as null.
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
    /// Max-Min Hole Size Violation managed wrapper
    /// </summary>
    public class  MaxMinHoleSizeViolation :   ClearanceViolation
    {
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // Overriding this means members inherited from ClearanceViolation run against a
            // hole-size native object.
            implementation                                                      = NativeImplementationFactory.Instance.CreateMaxMinHoleSizeViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation   Implementation
        {
            // The cast throws InvalidCastException if the shared field holds an object without the
            // hole-size interface.
            get { return    (MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation)implementation; }
        }

        // Constructors 
        public  MaxMinHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, TV7_LayerWrapper aLayer)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The layer-only form uses the hole-size initializer and takes no violation points.
            Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aLayer);
        }
        public  MaxMinHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // aIsHoleClearanceViolation defaults to false. The points and layer go through the
            // clearance initializer unchanged.
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        public  MaxMinHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This matches the overload above and adds aGap, forwarded with no range check here.
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        public  MaxMinHoleSizeViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The generic violation initializer is used here, with only a rule and two primitives.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  MaxMinHoleSizeViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  MaxMinHoleSizeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected MaxMinHoleSizeViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  MaxMinHoleSizeViolation      CreateDefault() { return    new MaxMinHoleSizeViolation(false, false); }
    }


}
