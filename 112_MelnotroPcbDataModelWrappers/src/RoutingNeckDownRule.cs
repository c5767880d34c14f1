/*
 * Wraps a neck-down rule whose maximum length is held per layer as an IPCB_LayerToCoord, returned
 * as it is by the read-only MaxLength property. IsUniformLength asks the implementation whether
 * one value applies throughout and, through its out parameter, what that value is.
 * SetUniformMaxLength sets a single length through the implementation. Creation follows the shared
 * pattern through NativeImplementationFactory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RoutingNeckDownRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public RoutingNeckDownRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RoutingNeckDownRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected RoutingNeckDownRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.RoutingNeckDownRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.RoutingNeckDownRule(false, false);
        }

        RT_PCB.IPCB_LayerToCoord GetState_MaxLength()
        {
            return this.Implementation.GetState_MaxLength();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateRoutingNeckDownRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The implementation call fills aValue; the wrapper supplies no default, so what it holds
        /// when the result is false rests with the implementation.
        /// </summary>
        public bool IsUniformLength(out int aValue)
        {
            return this.Implementation.IsUniformLength(out aValue);
        }

        public void SetUniformMaxLength(int aLength)
        {
            this.Implementation.SetUniformMaxLength(aLength);
        }

        /// <summary>
        /// Unlike RoutingLayersRule, this result is not mapped to a managed wrapper; the interface
        /// comes back as the implementation returned it.
        /// </summary>
        public RT_PCB.IPCB_LayerToCoord MaxLength
        {
            get { return GetState_MaxLength(); }
        }

        internal Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation Implementation
        {
            get { return (Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation)(this.implementation); }
        }
    }
}
