/*
 * Wraps a native clearance matrix constraint: a gap-by-layer constraint that also holds two
 * ClearanceMatrixInfrastructure objects, ClearanceRules and SameClearanceRules, plus a replaceable
 * default same-clearance rule. Getters convert native results back into managed wrappers, and the
 * setter unwraps the assigned rule. Its own EnumerateRules overload takes a matrix callback and
 * calls a differently named native method, so the inherited per-layer enumeration stays available.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ClearanceMatrixConstraint : ClearanceGapByLayerConstraint
    {
        // Public constructor
        public ClearanceMatrixConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public ClearanceMatrixConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected ClearanceMatrixConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ClearanceMatrixConstraint CreateDefault()
        {
            return new ClearanceMatrixConstraint(false, false);
        }

        /// <summary>
        /// Accepts null, which reaches the native side as a null default rule.
        /// </summary>
        private void SetState_DefaultSameClearanceRule(Wrappers.ClearanceGapByLayerConstraint aValue)
        {
            Implementation.SetState_DefaultSameClearanceRule(aValue?.Implementation);
        }

        private Wrappers.ClearanceGapByLayerConstraint GetState_DefaultSameClearanceRule()
        {
            return GetManagedWrapper<Wrappers.ClearanceGapByLayerConstraint>(Implementation.GetState_DefaultSameClearanceRule());
        }

        /// <summary>
        /// ClearanceRules and SameClearanceRules are read-only properties; each exposes the object
        /// it refers to but gives no way to replace that object.
        /// </summary>
        private Wrappers.ClearanceMatrixInfrastructure GetState_ClearanceRules()
        {
            return GetManagedWrapper<Wrappers.ClearanceMatrixInfrastructure>(Implementation.GetState_ClearanceRules());
        }

        private Wrappers.ClearanceMatrixInfrastructure GetState_SameClearanceRules()
        {
            return GetManagedWrapper<Wrappers.ClearanceMatrixInfrastructure>(Implementation.GetState_SameClearanceRules());
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateClearanceMatrixConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Overloads rather than overrides the inherited EnumerateRules, so the argument type
        /// chooses between matrix and per-layer enumeration. The delegate is adapted by
        /// MatrixRuleEnumProcWrapper.Create first.
        /// </summary>
        public void EnumerateRules(Wrappers.MatrixRuleEnumProc aProc)
        {
            Implementation.EnumerateRules_IClearanceMatrixConstraintImplementation(Wrappers.MatrixRuleEnumProcWrapper.Create(aProc));
        }

        /// <summary>
        /// Clear, IsEmpty and MatrixIsPresent call the matrix interface, separately from the
        /// inherited ClearItems and LayerRulesIsPresent, which call the gap-by-layer interface.
        /// </summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        public bool IsEmpty()
        {
            return Implementation.IsEmpty();
        }

        public bool MatrixIsPresent()
        {
            return Implementation.MatrixIsPresent();
        }

        public Wrappers.ClearanceGapByLayerConstraint DefaultSameClearanceRule
        {
            get { return GetState_DefaultSameClearanceRule(); }
            set { SetState_DefaultSameClearanceRule(value); }
        }

        public Wrappers.ClearanceMatrixInfrastructure ClearanceRules
        {
            get { return GetState_ClearanceRules(); }
        }

        public Wrappers.ClearanceMatrixInfrastructure SameClearanceRules
        {
            get { return GetState_SameClearanceRules(); }
        }

        /// <summary>
        /// Casts the shared field to the matrix interface. Because the class inherits from the
        /// gap-by-layer and clearance wrappers, the same native object must also satisfy their
        /// casts for inherited members to work.
        /// </summary>
        internal Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation Implementation
        {
            get { return (Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
