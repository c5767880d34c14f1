/*
 * Wraps an implementation from NativeImplementationFactory for a violation described by a rule,
 * two primitives and, optionally, a centre, a radius and a layer. Each public constructor creates
 * the implementation and then calls one initialiser, chosen by its arguments. CreateImplementation
 * stores the object in the inherited field and registers the wrapper on it, and Implementation
 * casts the field back.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SMD_Pad_Entry violation.
    /// </summary>
    public class SMDPADEntryViolation : CenteredCustomDrawnViolation
    {
        public SMDPADEntryViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TCoordPointWrapper aCentre,
            int aRadius,
            TV7_LayerWrapper aViolLayer)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Unlike the three-primitive overload, this one hands aCentre, aRadius and aViolLayer
            // to the pad-entry initialiser. The radius is passed as given, with no range check
            // here.
            Implementation.InitAfterCreation_ISMDPADEntryViolationImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aCentre, aRadius, aViolLayer);
        }

        public SMDPADEntryViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SMDPADEntryViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SMDPADEntryViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Empty body. CreateDefault uses it to get an instance without creating an implementation
        /// in this class.
        /// </summary>
        protected SMDPADEntryViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SMDPADEntryViolation CreateDefault()
        {
            return new SMDPADEntryViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSMDPADEntryViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation Implementation
        {
            get { return (SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation)implementation; }
        }
    }
}
