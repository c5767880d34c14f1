/*
 * Exposes one integer rule setting, NetAntennaeTolerance, as a managed property over an
 * implementation object built by NativeImplementationFactory. The public constructors first have
 * the implementation created and then initialise it, either with defaults or from an existing
 * data-model primitive. The protected constructor and CreateDefault skip both steps. Reads and
 * writes keep no copy in the wrapper; each goes through a private GetState_ or SetState_ method to
 * Implementation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class CheckNetAntennaeRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public CheckNetAntennaeRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            // InitAfterCreation runs on the object that Implementation reads from the
            // implementation field, so that field must be filled before this line; in this class
            // CreateImplementation is what fills it.
            this.Implementation.InitAfterCreation();
        }

        public CheckNetAntennaeRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected CheckNetAntennaeRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.CheckNetAntennaeRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.CheckNetAntennaeRule(false, false);
        }

        int GetState_NetAntennaeTolerance()
        {
            return this.Implementation.GetState_NetAntennaeTolerance();
        }

        void SetState_NetAntennaeTolerance(int aValue)
        {
            this.Implementation.SetState_NetAntennaeTolerance(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The factory receives IntPtr.Zero, and SetManagedWrapper hands this wrapper to the
            // new object before it is returned.
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateCheckNetAntennaeRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// No range check is made here: any int, zero or negative included, goes straight to the
        /// implementation.
        /// </summary>
        public int NetAntennaeTolerance
        {
            get { return GetState_NetAntennaeTolerance(); }
            set { SetState_NetAntennaeTolerance(value); }
        }

        internal Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation Implementation
        {
            get { return (Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation)(this.implementation); }
        }
    }
}
