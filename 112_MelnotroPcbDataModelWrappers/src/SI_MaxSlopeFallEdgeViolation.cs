/*
 * Managed wrapper for a violation whose implementation comes from NativeImplementationFactory.
 * Each public constructor invokes creation and then one InitAfterCreation overload.
 * CreateImplementation registers this wrapper on the new object, and Implementation casts the
 * inherited field back to the specific interface.
 */
using Melnotro.Dxp.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SI_MaxSlope_FallingEdge violation.
    /// </summary>
    public class SI_MaxSlopeFallEdgeViolation : BaseCustomDrawnViolation
    {
        public SI_MaxSlopeFallEdgeViolation(
            Primitive aRule,
            Primitive p1,
            Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // A null rule, p1 or p2 becomes a null implementation argument through ?., so callers
            // may omit either primitive at this layer.
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SI_MaxSlopeFallEdgeViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SI_MaxSlopeFallEdgeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Its body is empty. CreateDefault relies on it for an instance that skips creation and
        /// initialisation here.
        /// </summary>
        protected SI_MaxSlopeFallEdgeViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SI_MaxSlopeFallEdgeViolation CreateDefault()
        {
            return new SI_MaxSlopeFallEdgeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSI_MaxSlopeFallEdgeViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Performs no conversion: it simply reinterprets the field that CreateImplementation
        /// filled.
        /// </summary>
        internal SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation Implementation
        {
            get { return (SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation)implementation; }
        }
    }
}
