/*
 * Extends the clearance constraint with per-layer sub-rules. Each key built by CreateKey from a
 * layer kind and a layer maps to its own ClearanceConstraint, which is read or replaced through
 * the RuleOnLayer indexer. Sub-rules returned from the native side are turned back into managed
 * wrappers, and assigned ones are unwrapped to their Implementation. EnumerateRules adapts a
 * managed callback into the form the native enumeration takes.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ClearanceGapByLayerConstraint : ClearanceConstraint
      , Wrappers.ClearanceGapByLayerConstraint._RuleOnLayer
    {
        // Public constructor
        public ClearanceGapByLayerConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public ClearanceGapByLayerConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected ClearanceGapByLayerConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ClearanceGapByLayerConstraint CreateDefault()
        {
            return new ClearanceGapByLayerConstraint(false, false);
        }

        /// <summary>
        /// Looks up the native sub-rule for the key and returns it as its managed wrapper, found
        /// through GetManagedWrapper.
        /// </summary>
        private Wrappers.ClearanceConstraint GetState_RuleOnLayer(RT_PCB.TGapByLayerInfoKey aLayerInfo)
        {
            return GetManagedWrapper<Wrappers.ClearanceConstraint>(Implementation.GetState_RuleOnLayer(aLayerInfo));
        }

        /// <summary>
        /// Assigning null passes a null native rule for that key.
        /// </summary>
        private void SetState_RuleOnLayer(RT_PCB.TGapByLayerInfoKey aLayerInfo, Wrappers.ClearanceConstraint aValue)
        {
            Implementation.SetState_RuleOnLayer(aLayerInfo, aValue?.Implementation);
        }

        private bool GetState_CheckConditions()
        {
            return Implementation.GetState_CheckConditions();
        }

        private void SetState_CheckConditions(bool aValue)
        {
            Implementation.SetState_CheckConditions(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateClearanceGapByLayerConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public RT_PCB.TGapByLayerInfoKey CreateKey(RT_PCB.TGapByLayerLayerEnum aLayerType, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.CreateKey(aLayerType, aLayer);
        }

        public void EnumerateRules(Wrappers.GapByLayerRuleEnumProc aProc)
        {
            // The delegate is wrapped by GapByLayerRuleEnumProcWrapper.Create before crossing,
            // because the native method takes only that wrapped form.
            Implementation.EnumerateRules(Wrappers.GapByLayerRuleEnumProcWrapper.Create(aProc));
        }

        public bool LayerRulesIsPresent()
        {
            return Implementation.LayerRulesIsPresent();
        }

        public void ClearItems()
        {
            Implementation.ClearItems();
        }

        public void InternalCopyTo(Wrappers.ContainedObject p)
        {
            Implementation.InternalCopyTo(p?.Implementation);
        }

        /// <summary>
        /// Returns the object itself typed as the nested interface. Callers write RuleOnLayer[key]
        /// to reach the explicitly implemented indexer, which is not visible on the class type
        /// directly.
        /// </summary>
        public Wrappers.ClearanceGapByLayerConstraint._RuleOnLayer RuleOnLayer
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit implementation: the indexer exists only through the _RuleOnLayer view, and each
        /// get or set goes straight to the private state methods.
        /// </summary>
        Wrappers.ClearanceConstraint Wrappers.ClearanceGapByLayerConstraint._RuleOnLayer.this[RT_PCB.TGapByLayerInfoKey aLayerInfo]
        {
            get { return GetState_RuleOnLayer(aLayerInfo); }
            set { SetState_RuleOnLayer(aLayerInfo, value); }
        }

        public bool CheckConditions
        {
            get { return GetState_CheckConditions(); }
            set { SetState_CheckConditions(value); }
        }

        internal Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation Implementation
        {
            get { return (Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation)implementation; }
        }

        /// <summary>
        /// Declares the keyed indexer that the class implements explicitly, so the indexer is
        /// reachable only through this interface type.
        /// </summary>
        public interface _RuleOnLayer
        {
            Wrappers.ClearanceConstraint this[RT_PCB.TGapByLayerInfoKey aLayerInfo] { get; set; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
