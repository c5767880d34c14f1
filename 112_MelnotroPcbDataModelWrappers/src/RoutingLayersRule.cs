/*
 * Wraps a rule whose state is a per-layer boolean map, exposed read-only as a
 * LayerToBooleanWrapper, plus ResetRoutingLayers to restore it through the implementation. The
 * getter does not return the implementation's object directly; it looks up the managed wrapper
 * paired with that object through BaseWrapper.GetManagedWrapper. Creation follows the shared
 * pattern through NativeImplementationFactory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RoutingLayersRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public RoutingLayersRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RoutingLayersRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected RoutingLayersRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.RoutingLayersRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.RoutingLayersRule(false, false);
        }

        Melnotro.Pcb.DataModel.Wrappers.LayerToBooleanWrapper GetState_RoutingLayers()
        {
            // The returned implementation object is cast to IBaseImplementation so that
            // GetManagedWrapper can find its LayerToBooleanWrapper; the cast throws
            // InvalidCastException if the object lacks that interface.
            return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LayerToBooleanWrapper>((BaseImplementation_intf.IBaseImplementation)this.Implementation.GetState_RoutingLayers());
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateRoutingLayersRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public void ResetRoutingLayers()
        {
            this.Implementation.ResetRoutingLayers();
        }

        /// <summary>
        /// There is no setter, so the map cannot be replaced through this property;
        /// ResetRoutingLayers is the only change this class offers.
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.LayerToBooleanWrapper RoutingLayers
        {
            get { return GetState_RoutingLayers(); }
        }

        internal Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation Implementation
        {
            get { return (Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation)(this.implementation); }
        }
    }
}
