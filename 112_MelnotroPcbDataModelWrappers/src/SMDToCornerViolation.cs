/*
 * Clearance-style violation wrapper backed by an implementation object from
 * NativeImplementationFactory. Its public constructors create the implementation and then pick an
 * initialiser: the clearance one, with two points, a layer, a hole flag and an optional gap; the
 * generic rule-and-two-primitives one; the data-model one; or the parameterless one. The inherited
 * implementation field holds the object, and Implementation casts it to the corner-specific
 * interface.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SMD_to_Corner violation.
    /// </summary>
    public class SMDToCornerViolation : ClearanceViolation
    {
        /// <summary>
        /// This overload takes no gap. aIsHoleClearanceViolation defaults to false, so new
        /// SMDToCornerViolation(rule, a, b, pt1, pt2, layer) initialises a violation whose hole
        /// flag is false.
        /// </summary>
        public SMDToCornerViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TCoordPointWrapper aViolPt1,
            TCoordPointWrapper aViolPt2,
            TV7_LayerWrapper aViolLayer,
            bool aIsHoleClearanceViolation = false)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// This overload matches the one above with aGap inserted after prim2. Both call
        /// InitAfterCreation_IClearanceViolationImplementation, and the argument lists tell the two
        /// apart. An int in fourth position selects this overload.
        /// </summary>
        public SMDToCornerViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            int aGap,
            TCoordPointWrapper aViolPt1,
            TCoordPointWrapper aViolPt2,
            TV7_LayerWrapper aViolLayer,
            bool aIsHoleClearanceViolation = false)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// Three arguments match only this overload, because the others also need point and layer
        /// arguments; it uses the generic violation initialiser.
        /// </summary>
        public SMDToCornerViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SMDToCornerViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SMDToCornerViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SMDToCornerViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SMDToCornerViolation CreateDefault()
        {
            return new SMDToCornerViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSMDToCornerViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SMDToCornerViolation_intf.ISMDToCornerViolationImplementation Implementation
        {
            get { return (SMDToCornerViolation_intf.ISMDToCornerViolationImplementation)implementation; }
        }
    }
}
