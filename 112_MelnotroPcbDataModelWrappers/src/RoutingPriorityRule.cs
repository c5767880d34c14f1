/*
 * Wraps a rule with one integer setting, RoutingPriority, read and written through private
 * GetState_/SetState_ methods that forward to the implementation object, so the wrapper stores no
 * value. The public constructors have NativeImplementationFactory create the implementation and
 * then initialise it, with defaults or from a data-model primitive. CreateDefault uses the
 * protected constructor instead, which calls neither step.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RoutingPriorityRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public RoutingPriorityRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RoutingPriorityRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected RoutingPriorityRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.RoutingPriorityRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.RoutingPriorityRule(false, false);
        }

        int GetState_RoutingPriority()
        {
            return this.Implementation.GetState_RoutingPriority();
        }

        void SetState_RoutingPriority(int aValue)
        {
            this.Implementation.SetState_RoutingPriority(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateRoutingPriorityRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// No range check is made here; any int, negative included, reaches
        /// SetState_RoutingPriority.
        /// </summary>
        public int RoutingPriority
        {
            get { return GetState_RoutingPriority(); }
            set { SetState_RoutingPriority(value); }
        }

        /// <summary>
        /// The cast is repeated on every property access and throws InvalidCastException if the
        /// implementation field holds another kind of object.
        /// </summary>
        internal Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation Implementation
        {
            get { return (Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation)(this.implementation); }
        }
    }
}
