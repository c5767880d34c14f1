/*
 * Managed wrapper around a violation implementation from NativeImplementationFactory. Each public
 * constructor creates the implementation and then calls one InitAfterCreation overload, which one
 * depending on whether it has a rule and two primitives, a data-model primitive, or no data. The
 * inherited implementation field carries the object between CreateImplementation and the
 * Implementation cast.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxUndershoot_Falling violation.
    /// </summary>
    public class SI_MaxUndershootFallViolation : BaseCustomDrawnViolation
    {
        public SI_MaxUndershootFallViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxUndershootFallViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxUndershootFallViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Empty on purpose for CreateDefault: no implementation is created or initialised here.
        /// </summary>
        protected SI_MaxUndershootFallViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SI_MaxUndershootFallViolation CreateDefault()
        {
            return new SI_MaxUndershootFallViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero is passed unchanged on every construction path that reaches here. The
            // result is stored before SetManagedWrapper so the field and the link to this wrapper
            // are set together.
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxUndershootFallViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation Implementation
        {
            get { return (SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation)implementation; }
        }
    }
}
