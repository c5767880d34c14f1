/*
 * Wraps a routing corner-style rule with a TCornerStyle Style and two integer set-back limits,
 * MinSetBack and MaxSetBack. Each property forwards through a private GetState_/SetState_ method
 * to the implementation object created through NativeImplementationFactory, so no value is cached
 * in the wrapper. The public constructors create and initialise that object, either from defaults
 * or from a data-model primitive.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RoutingCornerStyleRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public RoutingCornerStyleRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RoutingCornerStyleRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// The protected constructor creates no implementation of its own; CreateDefault uses it.
        /// </summary>
        protected RoutingCornerStyleRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.RoutingCornerStyleRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.RoutingCornerStyleRule(false, false);
        }

        int GetState_MaxSetBack()
        {
            return this.Implementation.GetState_MaxSetBack();
        }

        int GetState_MinSetBack()
        {
            return this.Implementation.GetState_MinSetBack();
        }

        RT_PCB.TCornerStyle GetState_Style()
        {
            return this.Implementation.GetState_Style();
        }

        void SetState_MaxSetBack(int aValue)
        {
            this.Implementation.SetState_MaxSetBack(aValue);
        }

        void SetState_MinSetBack(int aValue)
        {
            this.Implementation.SetState_MinSetBack(aValue);
        }

        void SetState_Style(RT_PCB.TCornerStyle aValue)
        {
            this.Implementation.SetState_Style(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateRoutingCornerStyleRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Style is forwarded on its own; the wrapper does not relate the chosen style to the
        /// set-back values.
        /// </summary>
        public RT_PCB.TCornerStyle Style
        {
            get { return GetState_Style(); }
            set { SetState_Style(value); }
        }

        /// <summary>
        /// MinSetBack and MaxSetBack are set one at a time, with no check here that the minimum
        /// stays at or below the maximum. For example, setting MinSetBack to 100 while MaxSetBack
        /// is 50 is passed on as it is.
        /// </summary>
        public int MinSetBack
        {
            get { return GetState_MinSetBack(); }
            set { SetState_MinSetBack(value); }
        }

        public int MaxSetBack
        {
            get { return GetState_MaxSetBack(); }
            set { SetState_MaxSetBack(value); }
        }

        internal Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation Implementation
        {
            get { return (Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation)(this.implementation); }
        }
    }
}
