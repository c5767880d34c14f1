/*
 * Wraps a native hole-to-hole clearance violation and adds no members beyond its own native object
 * and constructors. Each public constructor creates the native object first and then initializes
 * it. It picks one of these: the hole-specific initializer, two clearance initializers that take
 * violation points and a layer, the no-argument form, or the data-model form. Null wrapper
 * arguments reach the native side as null.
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
    /// Hole-to-hole clearance violation.
    /// </summary>
    public  class   HoleToHoleViolation:  ClearanceViolation
    {
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // Overriding this decides which native object this wrapper gets, so members inherited
            // from ClearanceViolation run against a hole-to-hole implementation.
            implementation                                                      = NativeImplementationFactory.Instance.CreateHoleToHoleViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    HoleToHoleViolation_intf.IHoleToHoleViolationImplementation     Implementation
        {
            // The cast throws InvalidCastException if the shared field holds an object without the
            // hole-to-hole interface.
            get { return    (HoleToHoleViolation_intf.IHoleToHoleViolationImplementation)implementation; }
        }

        // Constructors 
        public  HoleToHoleViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // Only this three-primitive form uses the hole-specific initializer.
            Implementation.InitAfterCreation_IHoleToHoleViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  HoleToHoleViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // aIsHoleClearanceViolation defaults to false when omitted. The two points and the
            // layer are forwarded unchanged.
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        public  HoleToHoleViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This matches the overload above and adds aGap, which is forwarded as given with no
            // range check here.
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        public  HoleToHoleViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  HoleToHoleViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected HoleToHoleViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here carries no native object, so nothing should be called through
        /// Implementation until one is set.
        /// </summary>
        internal    static  HoleToHoleViolation          CreateDefault() { return    new HoleToHoleViolation(false, false); }
    }


}
