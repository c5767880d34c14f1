/*
 * Wraps a violation implementation from NativeImplementationFactory that can be initialised from a
 * rule, one primitive and a layer, as well as in the three generic ways. Every public constructor
 * first creates the implementation, which CreateImplementation stores in the inherited field and
 * links to this wrapper, and then calls a single initialiser through the Implementation cast.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a Starved_Thermal violation.
    /// </summary>
    public class StarvedThermalViolation : BaseCustomDrawnViolation
    {
        /// <summary>
        /// Takes one primitive and a layer instead of a second primitive. The specific initialiser
        /// receives aStarvedLayer as given.
        /// </summary>
        public StarvedThermalViolation(
            Primitive aRule,
            Primitive p1,
            TV7_LayerWrapper aStarvedLayer)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IStarvedThermalViolationImplementation((aRule?.Implementation), (p1?.Implementation), aStarvedLayer);
        }

        /// <summary>
        /// Differs from the overload above only in the type of its third parameter, so the static
        /// type of that argument decides which initialiser runs.
        /// </summary>
        public StarvedThermalViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public StarvedThermalViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public StarvedThermalViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected StarvedThermalViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        /// <summary>
        /// Relies on the empty two-flag constructor, so the returned instance has not been created
        /// or initialised here.
        /// </summary>
        internal static StarvedThermalViolation CreateDefault()
        {
            return new StarvedThermalViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateStarvedThermalViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal StarvedThermalViolation_intf.IStarvedThermalViolationImplementation Implementation
        {
            get { return (StarvedThermalViolation_intf.IStarvedThermalViolationImplementation)implementation; }
        }
    }
}
