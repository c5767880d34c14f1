/*
 * Wraps a native minimum annular ring violation as a subclass of ClearanceViolation, following the
 * same pattern as the hole-size wrappers. Each public constructor creates and links the native
 * object through CreateImplementation, then calls one initializer chosen by its parameters. It
 * offers the clearance initializers with and without a gap and the generic
 * rule-plus-two-primitives form, but no layer-only hole-size form.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Minimum annular ring violation.
    /// </summary>
    public class MinimumAnnularRingViolation : ClearanceViolation
    {
        /// <summary>
        /// This is the form without aGap. An int in fourth place selects the next overload instead.
        /// </summary>
        public MinimumAnnularRingViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// aGap is forwarded unchanged with both points, the layer and the optional flag, which
        /// defaults to false.
        /// </summary>
        public MinimumAnnularRingViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MinimumAnnularRingViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MinimumAnnularRingViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// The data-model primitive reaches InitAfterCreation only after a new annular ring
        /// implementation exists.
        /// </summary>
        public MinimumAnnularRingViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MinimumAnnularRingViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Produces an instance with no native object attached, because the protected constructor
        /// skips creation and initialization.
        /// </summary>
        internal static MinimumAnnularRingViolation CreateDefault()
        {
            return new MinimumAnnularRingViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Uses the annular ring factory. The cast in Implementation expects exactly the
            // interface this factory's object must satisfy.
            this.implementation = NativeImplementationFactory.Instance.CreateMinimumAnnularRingViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation Implementation
        {
            get { return (MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation)this.implementation; }
        }
    }
}
