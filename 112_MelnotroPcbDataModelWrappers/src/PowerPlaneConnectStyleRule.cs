/*
 * Wraps a power-plane connect-style rule whose settings are held per TPlaneConnectPrimitiveType.
 * The nested _PlaneConnectParams interface, implemented explicitly and reached through
 * PlaneConnectParams, gives an indexer that reads or replaces a whole TPlaneConnectParams for one
 * primitive type. The Set... methods each change one field for one type. Every member forwards to
 * the implementation made in CreateImplementation through NativeImplementationFactory, and the
 * wrapper stores no settings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using PowerPlaneConnectStyleParams;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Implementing _PlaneConnectParams on the rule itself means the indexer needs no separate
    /// object.
    /// </summary>
    public class PowerPlaneConnectStyleRule : Melnotro.Pcb.DataModel.Wrappers.Rule, PowerPlaneConnectStyleRule._PlaneConnectParams
    {
        public PowerPlaneConnectStyleRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public PowerPlaneConnectStyleRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected PowerPlaneConnectStyleRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.PowerPlaneConnectStyleRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.PowerPlaneConnectStyleRule(false, false);
        }

        PowerPlaneConnectStyleParams.TPlaneConnectParams GetState_PlaneConnectParams(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType)
        {
            return this.Implementation.GetState_PlaneConnectParams(aPrimitiveType);
        }

        void SetState_PlaneConnectParams(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, PowerPlaneConnectStyleParams.TPlaneConnectParams aValue)
        {
            this.Implementation.SetState_PlaneConnectParams(aPrimitiveType, aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreatePowerPlaneConnectStyleRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The comparison happens in the implementation; the wrapper reads no values here.
        /// </summary>
        public bool SamePadAndViaParams()
        {
            return this.Implementation.SamePadAndViaParams();
        }

        /// <summary>
        /// Each single-field setter below takes the primitive type it applies to and one value, and
        /// passes both on unchecked; the wrapper does no range check on widths, entries, expansions
        /// or gaps.
        /// </summary>
        public void SetPlaneConnectStyle(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, RT_PCB.TPlaneConnectStyle aValue)
        {
            this.Implementation.SetPlaneConnectStyle(aPrimitiveType, aValue);
        }

        public void SetReliefExpansion(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefExpansion(aPrimitiveType, aValue);
        }

        public void SetReliefConductorWidth(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefConductorWidth(aPrimitiveType, aValue);
        }

        public void SetReliefEntries(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefEntries(aPrimitiveType, aValue);
        }

        public void SetReliefAirGap(RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefAirGap(aPrimitiveType, aValue);
        }

        /// <summary>
        /// GetLargestReliefAirGap and GetLargestReliefExpansion return the implementation's
        /// results; the wrapper runs no loop over primitive types itself.
        /// </summary>
        public int GetLargestReliefAirGap()
        {
            return this.Implementation.GetLargestReliefAirGap();
        }

        public int GetLargestReliefExpansion()
        {
            return this.Implementation.GetLargestReliefExpansion();
        }

        /// <summary>
        /// Returns this very rule typed as _PlaneConnectParams so the explicit indexer can be
        /// reached, as in rule.PlaneConnectParams[aPrimitiveType] = value.
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.PowerPlaneConnectStyleRule._PlaneConnectParams PlaneConnectParams
        {
            get { return this; }
        }

        /// <summary>
        /// Because the indexer is implemented explicitly, it appears only through the interface.
        /// Get and set forward to GetState_ and SetState_PlaneConnectParams with the same primitive
        /// type.
        /// </summary>
        PowerPlaneConnectStyleParams.TPlaneConnectParams PowerPlaneConnectStyleRule._PlaneConnectParams.this[RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType]
        {
            get { return GetState_PlaneConnectParams(aPrimitiveType); }
            set { SetState_PlaneConnectParams(aPrimitiveType, value); }
        }

        internal Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation Implementation
        {
            get { return (Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation)(this.implementation); }
        }

        /// <summary>
        /// A nested interface that gives this rule an indexer keyed by plane-connect primitive
        /// type; the enclosing class implements it on itself.
        /// </summary>
        public interface _PlaneConnectParams
        {
            PowerPlaneConnectStyleParams.TPlaneConnectParams this[RT_PCB.TPlaneConnectPrimitiveType aPrimitiveType]{ get; set; }
        }
    }
}
