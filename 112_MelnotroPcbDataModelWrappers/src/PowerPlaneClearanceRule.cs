/*
 * Exposes one integer rule setting, Clearance, as a managed property. The property forwards
 * through private GetState_/SetState_ methods to an implementation object that
 * NativeImplementationFactory creates and the public constructors initialise, either with defaults
 * or from a data-model primitive. Nothing is cached in the wrapper.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PowerPlaneClearanceRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public PowerPlaneClearanceRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            // The order matters: Implementation only casts the field that CreateImplementation
            // assigns, so calling InitAfterCreation before creation would have no implementation
            // object to work on.
            this.Implementation.InitAfterCreation();
        }

        public PowerPlaneClearanceRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected PowerPlaneClearanceRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// The 'new' modifier hides the base CreateDefault; the protected constructor it uses runs
        /// no creation or initialisation in this class.
        /// </summary>
        internal static new Melnotro.Pcb.DataModel.Wrappers.PowerPlaneClearanceRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.PowerPlaneClearanceRule(false, false);
        }

        int GetState_Clearance()
        {
            return this.Implementation.GetState_Clearance();
        }

        void SetState_Clearance(int aValue)
        {
            this.Implementation.SetState_Clearance(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreatePowerPlaneClearanceRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Any int is passed on unchecked, zero or negative included.
        /// </summary>
        public int Clearance
        {
            get { return GetState_Clearance(); }
            set { SetState_Clearance(value); }
        }

        internal Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation Implementation
        {
            get { return (Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation)(this.implementation); }
        }
    }
}
