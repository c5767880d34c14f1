/*
 * Managed wrapper for a native clearance rule that answers clearance queries for pairs of
 * clearance ids or primitives, optionally per layer or against holes, and forwards every check and
 * setting to the native implementation. Primitive, Rule and Container arguments are unwrapped to
 * their Implementation, with null passing through as null, while ids, layers and integers cross
 * unchanged. Derived constraints chain to the protected two-flag constructor so that only their
 * own CreateImplementation override builds the native object. Properties are thin views over
 * private and protected getter and setter pairs, so every read goes to the native side.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ClearanceConstraint : Rule
    {
        // Public constructor
        public ClearanceConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public ClearanceConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected ClearanceConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ClearanceConstraint CreateDefault()
        {
            return new ClearanceConstraint(false, false);
        }

        private bool GetEnableSameNetFillter()
        {
            return Implementation.GetEnableSameNetFillter();
        }

        private RT_PCB.TClearanceConstraintMode GetMode()
        {
            return Implementation.GetMode  ();
        }

        private RT_PCB.TV7_LayerWrapper GetState_CheckLayer()
        {
            return Implementation.GetState_CheckLayer();
        }

        private void SetEnableSameNetFillter(bool aValue)
        {
            Implementation.SetEnableSameNetFillter(aValue);
        }

        private void SetState_CheckLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            Implementation.SetState_CheckLayer(aValue);
        }

        /// <summary>
        /// Returns the raw pointer the native side gives for its object clearance matrix; this
        /// wrapper does nothing more with it.
        /// </summary>
        private IntPtr GetObjectClearanceMatrix()
        {
            return Implementation.GetObjectClearanceMatrix();
        }

        /// <summary>
        /// Sets the shared implementation field before returning it, so the Implementation casts
        /// here and in subclasses read the object that was just created and linked to this wrapper.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateClearanceConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// SetGap and GetGap are protected, and the public Gap property is the way to reach them
        /// from outside.
        /// </summary>
        protected void SetGap(int aValue)
        {
            Implementation.SetGap(aValue);
        }

        protected int GetGap()
        {
            return Implementation.GetGap();
        }

        protected int GetMaxClearance()
        {
            return Implementation.GetMaxClearance();
        }

        protected DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceRows()
        {
            return Implementation.GetUsedClearanceRows();
        }

        protected DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray GetUsedClearanceCols()
        {
            return Implementation.GetUsedClearanceCols();
        }

        /// <summary>
        /// The protected predicates below are pass-throughs for subclasses; a null primitive
        /// wrapper becomes a null native argument here rather than an exception.
        /// </summary>
        protected bool IgnoreKeepoutClearance(Wrappers.Primitive p1, Wrappers.Primitive p2)
        {
            return Implementation.IgnoreKeepoutClearance(p1?.Implementation, p2?.Implementation);
        }

        protected bool IsPrimitivesValidForRule(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2)
        {
            return Implementation.IsPrimitivesValidForRule(aPrimitive1?.Implementation, aPrimitive2?.Implementation);
        }

        protected bool IsPrimitivesValidForRuleInternal(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2)
        {
            return Implementation.IsPrimitivesValidForRuleInternal(aPrimitive1?.Implementation, aPrimitive2?.Implementation);
        }

        /// <summary>
        /// This overload also hands the native check a Container, passed as its Implementation; the
        /// public two-argument overload below omits it.
        /// </summary>
        protected bool PrimitivesViolate(Wrappers.Primitive p1, Wrappers.Primitive p2, Wrappers.Container violations)
        {
            return Implementation.PrimitivesViolate(p1?.Implementation, p2?.Implementation, violations?.Implementation);
        }

        protected bool GetState_IsMatrix()
        {
            return Implementation.GetState_IsMatrix();
        }

        protected void SetState_IsMatrix(bool aValue)
        {
            Implementation.SetState_IsMatrix(aValue);
        }

        public bool PrimitivesViolate(Wrappers.Primitive p1, Wrappers.Primitive p2)
        {
            return Implementation.PrimitivesViolate(p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// GetClearance has six overloads: two clearance ids, two primitives, or one id and one
        /// primitive, each with or without a layer. All six forward directly to the matching native
        /// overload.
        /// </summary>
        public int GetClearance(RT_PCB.TObjectClearanceId aClearanceId1, RT_PCB.TObjectClearanceId aClearanceId2)
        {
            return Implementation.GetClearance(aClearanceId1, aClearanceId2);
        }
        
        public void SetClearance(RT_PCB.TObjectClearanceId aClearanceId1, RT_PCB.TObjectClearanceId aClearanceId2, int aClearance)
        {
            Implementation.SetClearance(aClearanceId1, aClearanceId2, aClearance);
        }
        
        public int GetClearance(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2)
        {
            return Implementation.GetClearance(aPrimitive1?.Implementation, aPrimitive2?.Implementation);
        }
        
        public void SetClearance(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2, int aClearance)
        {
            Implementation.SetClearance(aPrimitive1?.Implementation, aPrimitive2?.Implementation, aClearance);
        }
        
        public int GetClearance(RT_PCB.TObjectClearanceId aClearanceId, Wrappers.Primitive aPrimitive)
        {
            return Implementation.GetClearance(aClearanceId, aPrimitive?.Implementation);
        }

        public int GetClearance(RT_PCB.TObjectClearanceId aClearanceId1, RT_PCB.TObjectClearanceId aClearanceId2, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetClearance(aClearanceId1, aClearanceId2, aLayer);
        }
        
        public int GetClearance(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetClearance(aPrimitive1?.Implementation, aPrimitive2?.Implementation, aLayer);
        }
        
        public int GetClearance(RT_PCB.TObjectClearanceId aClearanceId, Wrappers.Primitive aPrimitive, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetClearance(aClearanceId, aPrimitive?.Implementation, aLayer);
        }

        /// <summary>
        /// Returns the native per-layer array as it comes, without a managed wrapper, while the
        /// primitive arguments are unwrapped.
        /// </summary>
        public DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetClearanceOnLayers(Wrappers.Primitive aPrimitive1, Wrappers.Primitive aPrimitive2)
        {
            return Implementation.GetClearanceOnLayers(aPrimitive1?.Implementation, aPrimitive2?.Implementation);
        }
        
        /// <summary>
        /// GetHoleClearance, GetHoleClearances and GetHoleClearanceOnLayer mirror the plain
        /// clearance queries for a primitive with a hole, giving one value, a per-layer array, or
        /// the value for one layer.
        /// </summary>
        public int GetHoleClearance(Wrappers.Primitive aPrimitiveWithHole, Wrappers.Primitive aPrimitive)
        {
            return Implementation.GetHoleClearance(aPrimitiveWithHole?.Implementation, aPrimitive?.Implementation);
        }
        
        public DynLayerCoordPairArray_intf.IDynLayerCoordPairArray GetHoleClearances(Wrappers.Primitive aPrimitiveWithHole, Wrappers.Primitive aPrimitive)
        {
            return Implementation.GetHoleClearances(aPrimitiveWithHole?.Implementation, aPrimitive?.Implementation);
        }
        
        public int GetHoleClearanceOnLayer(Wrappers.Primitive aPrimitiveWithHole, Wrappers.Primitive aPrimitive, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetHoleClearanceOnLayer(aPrimitiveWithHole?.Implementation, aPrimitive?.Implementation, aLayer);
        }
        
        /// <summary>
        /// MaxGap and MinGap come in rule-wide and per-primitive forms, and MaxGap also takes an
        /// object id; every form is computed natively.
        /// </summary>
        public int MaxGap()
        {
            return Implementation.MaxGap();
        }
        
        public int MinGap()
        {
            return Implementation.MinGap();
        }
        
        public int MaxGap(Wrappers.Primitive prim)
        {
            return Implementation.MaxGap(prim?.Implementation);
        }
        
        public int MinGap(Wrappers.Primitive prim)
        {
            return Implementation.MinGap(prim?.Implementation);
        }
        
        public int MaxGap(RT_PCB.TObjectId objId)
        {
            return Implementation.MaxGap(objId);
        }

        public void SetDefaultClearanceValues()
        {
            Implementation.SetDefaultClearanceValues();
        }

        /// <summary>
        /// ExportToParameterString and ImportFromParameterString move the rule to and from a
        /// parameter string, which is passed through untouched in both directions.
        /// </summary>
        public string ExportToParameterString()
        {
            return Implementation.ExportToParameterString();
        }
        
        public void ImportFromParameterString(string aParameterString)
        {
            Implementation.ImportFromParameterString(aParameterString);
        }

        /// <summary>
        /// The pointer is handed through unchecked, so a zero pointer reaches the native side as it
        /// is.
        /// </summary>
        public void GetHash(IntPtr aHash)
        {
            Implementation.GetHash(aHash);
        }
        
        public bool GetIgnorePadToPadClearanceInFootprint()
        {
            return Implementation.GetIgnorePadToPadClearanceInFootprint();
        }
        
        public void SetIgnorePadToPadClearanceInFootprint(bool value)
        {
            Implementation.SetIgnorePadToPadClearanceInFootprint(value);
        }
        
        /// <summary>
        /// Accepts any Rule, not only clearance constraints, and hands over its Implementation; a
        /// null rule becomes a null native argument.
        /// </summary>
        public void CopyGeneralFieldsTo(Wrappers.Rule aRule)
        {
            Implementation.CopyGeneralFieldsTo(aRule?.Implementation);
        }
        
        public bool IsSameClearanceScope()
        {
            return Implementation.IsSameClearanceScope();
        }
        
        /// <summary>
        /// Mode is read-only here; no setter is exposed.
        /// </summary>
        public RT_PCB.TClearanceConstraintMode Mode
        {
            get { return GetMode(); }
        }

        public int Gap
        {
            get { return GetGap(); }
            set { SetGap(value); }
        }

        /// <summary>
        /// ObjectClearanceMatrix, MaxClearance and the used row and column id arrays are read-only
        /// and are fetched anew on every access.
        /// </summary>
        public IntPtr ObjectClearanceMatrix
        {
            get { return GetObjectClearanceMatrix(); }
        }

        public bool EnableSameNetFillter
        {
            get { return GetEnableSameNetFillter(); }
            set { SetEnableSameNetFillter(value); }
        }
        
        public bool IgnorePadToPadClearanceInFootprint
        {
            get { return GetIgnorePadToPadClearanceInFootprint(); }
            set { SetIgnorePadToPadClearanceInFootprint(value); }
        }

        public RT_PCB.TV7_LayerWrapper CheckLayer
        {
            get { return GetState_CheckLayer(); }
            set { SetState_CheckLayer(value); }
        }

        public bool IsMatrix
        {
            get { return GetState_IsMatrix(); }
            set { SetState_IsMatrix(value); }
        }

        public int MaxClearance
        {
            get { return GetMaxClearance(); }
        }

        public DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray UsedClearanceRows
        {
            get { return GetUsedClearanceRows(); }
        }

        public DynObjectClearanceIdArray_intf.IDynObjectClearanceIdArray UsedClearanceCols
        {
            get { return GetUsedClearanceCols(); }
        }
        
        /// <summary>
        /// Hides the base Rule's Implementation with a cast of the same shared field to the
        /// clearance interface. The cast throws InvalidCastException if the field holds a native
        /// object of another type.
        /// </summary>
        internal Rule_Clearance_intf.IClearanceConstraintImplementation Implementation
        {
            get { return (Rule_Clearance_intf.IClearanceConstraintImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
