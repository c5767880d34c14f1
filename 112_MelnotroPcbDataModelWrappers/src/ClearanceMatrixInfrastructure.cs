/*
 * Wraps a native clearance matrix whose cells are addressed by a row name and type and a column
 * name and type and each hold a ClearanceGapByLayerConstraint rule, alongside a separate base
 * rule. CreateImplementation gets the native object from the factory, stores it in the inherited
 * field and registers this wrapper with it. Every public method forwards to that object, turning
 * managed wrapper arguments into their Implementation with the null-conditional operator, so a
 * null argument arrives as null. Rules coming back from native code are mapped to managed wrappers
 * through GetManagedWrapper. The explicit _RuleInCell interface gives indexer access to the same
 * cells as GetCellRule and SetCellRule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RT_BaseTypes;
using RT_IBI;
using RT_XCS;
using RT_SWIGProxies;
using RT_ParameterList;
using RT_String;
using RT_TOptionSetProxy;
using RT_PCB;
using RT_Sch;
using RT_SchMatch;
using Melnotro.Pcb.DataModel.Wrappers;
using ClearanceMatrixInfrastructure_intf;
using ClearanceMatrixInfrastructureDefs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
/// <summary>
/// Implements its own nested interface explicitly, which lets RuleInCell return this and reach the
/// indexer without adding a public indexer to the class.
/// </summary>
public class ClearanceMatrixInfrastructure : BaseWrapper, ClearanceMatrixInfrastructure._RuleInCell
{
    //---Public constructors---------------------------------------------------
    public ClearanceMatrixInfrastructure(ClearanceGapByLayerConstraint aBaseRule) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // A null aBaseRule passes null to the initialiser instead of throwing here.
        Implementation. InitAfterCreation (aBaseRule ?.Implementation);
    }

    /// <summary>
    /// No InitAfterCreation call follows, so the native object is created but receives no base
    /// rule; BaseRule can still be set afterwards.
    /// </summary>
    public ClearanceMatrixInfrastructure() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
    }

    // For language binding only
    protected ClearanceMatrixInfrastructure(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    // ### RT_ExtensionPoint: Factory Methods for Static Extensions for ClearanceMatrixInfrastructure
    
    internal static ClearanceMatrixInfrastructure CreateDefault()
    {
        return new ClearanceMatrixInfrastructure(false, false);
    }
    
    //---Public properties-----------------------------------------------------
    
    ClearanceGapByLayerConstraint GetState_BaseRule()
    {
        // GetManagedWrapper maps the native rule to its managed wrapper; casting a null result
        // yields null, and a wrapper of another type throws InvalidCastException.
        return (ClearanceGapByLayerConstraint) GetManagedWrapper<ClearanceGapByLayerConstraint>(Implementation.GetState_BaseRule ()); 
    }
    void SetState_BaseRule(ClearanceGapByLayerConstraint aValue)
    {
        // Setting null passes null to the native setter; what that does to the matrix is decided
        // there.
        Implementation.SetState_BaseRule (aValue ?.Implementation);
    }
    //---Public functions ------------------------------------------------------
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateClearanceMatrixInfrastructureImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public int MaxGap()
    {
        return Implementation.MaxGap();
    }

    public int MinGap()
    {
        return Implementation.MinGap();
    }

    /// <summary>
    /// The overloads differ only in what they pass: nothing, a primitive's implementation (null for
    /// a null primitive), or a TObjectId unchanged.
    /// </summary>
    public int MaxGap(Primitive aPrimitive)
    {
        return Implementation.MaxGap(aPrimitive ?.Implementation);
    }

    public int MinGap(Primitive aPrimitive)
    {
        return Implementation.MinGap(aPrimitive ?.Implementation);
    }

    /// <summary>
    /// Only MaxGap has a TObjectId overload; MinGap has none.
    /// </summary>
    public int MaxGap(TObjectId aObjectId)
    {
        return Implementation.MaxGap(aObjectId);
    }

    public ClearanceGapByLayerConstraint GetCellRule(string aRowName, TMatrixItemType aRowType, string aColName, TMatrixItemType aColType)
    {
        return (ClearanceGapByLayerConstraint) GetManagedWrapper<ClearanceGapByLayerConstraint>(Implementation.GetCellRule (aRowName, aRowType, aColName, aColType)); 
    }

    public void SetCellRule(string aRowName, TMatrixItemType aRowType, string aColName, TMatrixItemType aColType, ClearanceGapByLayerConstraint aValue)
    {
        // Writes one cell, the same path the RuleInCell indexer setter takes.
        Implementation.SetCellRule (aRowName, aRowType, aColName, aColType, aValue ?.Implementation);
    }

    public void AddMatrixItem(string aItemName, TMatrixItemType aItemType)
    {
        Implementation.AddMatrixItem (aItemName, aItemType);
    }

    public void RemoveMatrixItem(string aItemName, TMatrixItemType aItemType)
    {
        Implementation.RemoveMatrixItem (aItemName, aItemType);
    }

    public void RemoveAllMatrixItems()
    {
        Implementation.RemoveAllMatrixItems ();
    }

    public void GetHash(IntPtr aHash)
    {
        // The pointer is forwarded as is; this wrapper neither allocates, checks nor frees the
        // memory it points to.
        Implementation.GetHash (aHash);
    }

    public void EnumerateRules(MatrixRuleEnumProc aProc)
    {
        // The managed callback is wrapped and cast to the native callback interface before the
        // implementation starts enumerating.
        Implementation.EnumerateRules ((MatrixRuleEnumProc_intf.IMatrixRuleEnumProc)MatrixRuleEnumProcWrapper.Create (aProc));
    }

    public void CopyTo(ClearanceMatrixInfrastructure aTarget)
    {
        // Passes the target's implementation, so copying goes native to native; a null target
        // passes null.
        Implementation.CopyTo (aTarget ?.Implementation);
    }

    public bool GetClearance(Primitive aPrimitive1, Primitive aPrimitive2, TV7_LayerWrapper aLayer, out int aValue)
    {
        // The layer argument is forwarded without unwrapping, and aValue receives whatever the
        // implementation writes before the bool result is returned.
        return Implementation.GetClearance (aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation, aLayer, out aValue);
    }

    public bool GetClearance(Primitive aPrimitive1, Primitive aPrimitive2, out int aValue)
    {
        return Implementation.GetClearance (aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation, out aValue);
    }

    public bool GetClearanceOnLayers(Primitive aPrimitive1, Primitive aPrimitive2, out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray aValue)
    {
        // The per-layer result comes back as the raw native array interface, not as a managed
        // wrapper.
        return Implementation.GetClearanceOnLayers (aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation, out aValue);
    }

    public bool GetHoleClearance(Primitive aPrimitiveWithHole, Primitive aPrimitive, out int aValue)
    {
        return Implementation.GetHoleClearance (aPrimitiveWithHole ?.Implementation, aPrimitive ?.Implementation, out aValue);
    }

    public bool GetHoleClearances(Primitive aPrimitiveWithHole, Primitive aPrimitive, out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray aValue)
    {
        return Implementation.GetHoleClearances (aPrimitiveWithHole ?.Implementation, aPrimitive ?.Implementation, out aValue);
    }

    public bool GetHoleClearanceOnLayer(Primitive aPrimitiveWithHole, Primitive aPrimitive, TV7_LayerWrapper aLayer, out int aValue)
    {
        return Implementation.GetHoleClearanceOnLayer (aPrimitiveWithHole ?.Implementation, aPrimitive ?.Implementation, aLayer, out aValue);
    }

    public int GetState_CollisionExpansion()
    {
        return Implementation.GetState_CollisionExpansion();
    }

    public object GetActualRulesToCheck(Primitive aPrimitive1, Primitive aPrimitive2)
    {
        // Returns the implementation's result as a plain object, with no wrapping or cast.
        return Implementation.GetActualRulesToCheck (aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation);
    }

    public bool GetActualRule(Primitive aPrimitive1, Primitive aPrimitive2, ref TRuleInfo ruleInfo)
    {
        // ruleInfo is passed by ref, so the implementation can read the caller's value and replace
        // it.
        return Implementation.GetActualRule (aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation, ref ruleInfo);
    }

    public bool IsEmpty()
    {
        return Implementation.IsEmpty();
    }

    public bool MatrixItemsExists()
    {
        return Implementation.MatrixItemsExists();
    }

    public System.Collections.Generic.IEnumerable<ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType> MatrixItems()
    {
        // Wraps the native item sequence so callers can enumerate the pairs with foreach.
        return PairStringMatrixItemTypeEnumerable.Create(Implementation.MatrixItems());
    }

    //---Public properties-----------------------------------------------------
    public ClearanceGapByLayerConstraint BaseRule
    {
        get{ return GetState_BaseRule(); }
        set{ SetState_BaseRule(value); }
    }

    //---Indexed properties----------------------------------------------------
    public interface _RuleInCell
    {
        
        ClearanceGapByLayerConstraint this[string aRowName, TMatrixItemType aRowType, string aColName, TMatrixItemType aColType]{ get; set; }
    }

    /// <summary>
    /// Returns this viewed through the explicit interface; for example, m.RuleInCell["A", t1, "B",
    /// t2] = r ends in SetCellRule("A", t1, "B", t2, r).
    /// </summary>
    public _RuleInCell RuleInCell
    {
        get{ return this; }
    }
    ClearanceGapByLayerConstraint  _RuleInCell.this[string aRowName, TMatrixItemType aRowType, string aColName, TMatrixItemType aColType]
    {
        get{ return GetCellRule (aRowName, aRowType, aColName, aColType); }
        set{ SetCellRule (aRowName, aRowType, aColName, aColType, value); }
    }

    //---Internal functions ----------------------------------------------------
    internal new ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation Implementation
    {
        get
        {
            // Hides the base property with the matrix interface; a stored object without it throws
            // InvalidCastException.
            return (ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation) implementation;
        }
    }
}

}
