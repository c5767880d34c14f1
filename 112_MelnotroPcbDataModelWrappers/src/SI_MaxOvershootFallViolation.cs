/*
 * Managed wrapper around a violation implementation obtained from NativeImplementationFactory.
 * Each public constructor creates the implementation and then runs exactly one initialiser, chosen
 * by its arguments. The object lives in the inherited implementation field, which both
 * CreateImplementation and the Implementation cast use.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxOvershoot_Falling violation.
    /// </summary>
    public class SI_MaxOvershootFallViolation : BaseCustomDrawnViolation
    {
        public SI_MaxOvershootFallViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxOvershootFallViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxOvershootFallViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SI_MaxOvershootFallViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SI_MaxOvershootFallViolation CreateDefault()
        {
            return new SI_MaxOvershootFallViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The field is assigned here as well as returned, so Implementation can read it as
            // soon as creation finishes. SetManagedWrapper(this) ties the new implementation
            // object to this wrapper instance.
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxOvershootFallViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation Implementation
        {
            get { return (SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation)implementation; }
        }
    }
}
