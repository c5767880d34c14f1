/*
 * Managed wrapper whose state is an implementation object from NativeImplementationFactory, held
 * in the inherited implementation field. Each public constructor creates that object and then
 * calls the InitAfterCreation overload that matches its arguments.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxOvershoot_Rising violation.
    /// </summary>
    public class SI_MaxOvershootRiseViolation : BaseCustomDrawnViolation
    {
        public SI_MaxOvershootRiseViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxOvershootRiseViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxOvershootRiseViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// No InvokeCreateImplementation or InitAfterCreation call is made here, and that
        /// uninitialised instance is what CreateDefault returns.
        /// </summary>
        protected SI_MaxOvershootRiseViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SI_MaxOvershootRiseViolation CreateDefault()
        {
            return new SI_MaxOvershootRiseViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxOvershootRiseViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation Implementation
        {
            // The cast succeeds only if the field holds an
            // ISI_MaxOvershootRiseViolationImplementation or is null; any other object throws
            // InvalidCastException.
            get { return (SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation)implementation; }
        }
    }
}
