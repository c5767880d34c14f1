/*
 * Wraps a violation object created through NativeImplementationFactory in a managed class. Every
 * public constructor first invokes implementation creation and then calls one InitAfterCreation
 * overload, chosen by what it receives: a rule with two primitives, a data-model primitive, or
 * nothing. CreateImplementation stores the new object in the inherited implementation field and
 * registers this wrapper on it, and Implementation casts that field to the type-specific
 * interface.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_Flight_Time_RisingEdge violation.
    /// </summary>
    public class SI_FlightTimeRiseEdgeViolation : BaseCustomDrawnViolation
    {
        public SI_FlightTimeRiseEdgeViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The ?. operator passes a missing rule or primitive down as null, so this line itself
            // raises no NullReferenceException for them.
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_FlightTimeRiseEdgeViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_FlightTimeRiseEdgeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SI_FlightTimeRiseEdgeViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        /// <summary>
        /// Uses the empty two-flag constructor, so no implementation creation or initialisation
        /// runs in this class.
        /// </summary>
        internal static SI_FlightTimeRiseEdgeViolation CreateDefault()
        {
            return new SI_FlightTimeRiseEdgeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_FlightTimeRiseEdgeViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation Implementation
        {
            get { return (SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation)implementation; }
        }
    }
}
