/*
 * Wraps a rule whose one setting, PermittedLayers, is an IPCB_LayerSet passed unchanged between
 * callers and the implementation object. The public constructors create that object through
 * NativeImplementationFactory, link it back to this wrapper and initialise it, either with
 * defaults or from a data-model primitive.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PermittedLayersRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public PermittedLayersRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public PermittedLayersRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected PermittedLayersRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.PermittedLayersRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.PermittedLayersRule(false, false);
        }

        RT_PCB.IPCB_LayerSet GetState_PermittedLayers()
        {
            return this.Implementation.GetState_PermittedLayers();
        }

        void SetState_PermittedLayers(RT_PCB.IPCB_LayerSet aValue)
        {
            this.Implementation.SetState_PermittedLayers(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero is passed to the factory; SetManagedWrapper then hands this wrapper to
            // the new object before the base class receives it.
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreatePermittedLayersRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// No copy is made here: the getter returns whatever layer-set object the implementation
        /// hands back, and the setter passes the caller's object straight on.
        /// </summary>
        public RT_PCB.IPCB_LayerSet PermittedLayers
        {
            get { return GetState_PermittedLayers(); }
            set { SetState_PermittedLayers(value); }
        }

        /// <summary>
        /// Re-casts the base implementation field on each access; an object lacking this interface
        /// throws InvalidCastException.
        /// </summary>
        internal Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation Implementation
        {
            get { return (Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation)(this.implementation); }
        }
    }
}
