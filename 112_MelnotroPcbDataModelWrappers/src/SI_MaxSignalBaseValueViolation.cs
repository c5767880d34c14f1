/*
 * Wraps a violation implementation created by NativeImplementationFactory and linked back to this
 * wrapper. The public constructors each create the implementation and then initialise it in one of
 * three ways: from a rule and two primitives, from a data-model primitive, or with no data.
 * Implementation reads the shared inherited field as the specific interface.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxSignalBaseValue violation.
    /// </summary>
    public class SI_MaxSignalBaseValueViolation : BaseCustomDrawnViolation
    {
        public SI_MaxSignalBaseValueViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxSignalBaseValueViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Initialises from an existing data-model primitive instead of from wrappers; aDMPrimitive
        /// is passed on as is, without ?. unwrapping.
        /// </summary>
        public SI_MaxSignalBaseValueViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SI_MaxSignalBaseValueViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance whose own constructor body is empty, so any later use of
        /// Implementation depends on what the base two-flag constructor left in the field.
        /// </summary>
        internal static SI_MaxSignalBaseValueViolation CreateDefault()
        {
            return new SI_MaxSignalBaseValueViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxSignalBaseValueViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation Implementation
        {
            get { return (SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation)implementation; }
        }
    }
}
