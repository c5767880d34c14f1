/*
 * Gives managed code a violation object whose work is done by an implementation object from
 * NativeImplementationFactory. The public constructors keep one order: create the implementation,
 * then initialise it from a rule and two primitives, from a data-model primitive, or with no data.
 * The inherited implementation field is the shared state: CreateImplementation fills it and
 * Implementation reads it back as the specific interface.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxMinImpedance violation.
    /// </summary>
    public class SI_MaxMinImpedanceViolation : BaseCustomDrawnViolation
    {
        public SI_MaxMinImpedanceViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            // Creation has to come first, because Implementation only casts the field that
            // CreateImplementation assigns, and a null field would make the next call throw
            // NullReferenceException.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxMinImpedanceViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxMinImpedanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SI_MaxMinImpedanceViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SI_MaxMinImpedanceViolation CreateDefault()
        {
            return new SI_MaxMinImpedanceViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxMinImpedanceViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation Implementation
        {
            get { return (SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation)implementation; }
        }
    }
}
