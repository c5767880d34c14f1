/*
 * Wraps an implementation object from NativeImplementationFactory, kept in the inherited
 * implementation field and linked back to this wrapper. The public constructors all follow the
 * same two steps, creation followed by initialisation. Initialisation takes its data from rule and
 * primitive wrappers, from a data-model primitive, or from nothing.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxSlope_RisingEdge violation.
    /// </summary>
    public class SI_MaxSlopeRisingEdgeViolation : BaseCustomDrawnViolation
    {
        public SI_MaxSlopeRisingEdgeViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The wrappers are unwrapped to their Implementation objects; a null wrapper reaches
            // the initialiser as null.
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxSlopeRisingEdgeViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxSlopeRisingEdgeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            // The order matters: the implementation must exist before InitAfterCreation can be
            // called on it through Implementation.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SI_MaxSlopeRisingEdgeViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        /// <summary>
        /// Bypasses both creation and initialisation by calling the empty two-flag constructor.
        /// </summary>
        internal static SI_MaxSlopeRisingEdgeViolation CreateDefault()
        {
            return new SI_MaxSlopeRisingEdgeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxSlopeRisingEdgeViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation Implementation
        {
            get { return (SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation)implementation; }
        }
    }
}
