/*
 * Serves as the abstract managed base for design rules: each member forwards to a native rule
 * implementation held in the field inherited from Primitive. Derived wrappers supply that object
 * through their own CreateImplementation and narrow Implementation with new, so calls made here
 * always go through the IRuleImplementation view. Most state (scopes, names, priority, enable
 * flags, data) sits behind private GetProperty_/GetState_ helpers with public properties over
 * them. Methods that take Primitive or Violation wrappers hand over their Implementation, null for
 * a null argument. Rules returned as Container are mapped back through GetManagedWrapper.
 */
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
using Rule_Abstract_intf;
using Rule_Abstract_Defs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
/// <summary>
/// Abstract, so the public constructors below only run from derived classes; the derived rules
/// shown instead call the protected binding constructor.
/// </summary>
public abstract class Rule : Primitive
{
    //---Public constructors---------------------------------------------------
    public Rule() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Implementation casts the inherited field, so the preceding call must have filled it
        // before initialisation.
        Implementation. InitAfterCreation ();
    }

    public Rule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        Implementation. InitAfterCreation (aDMPrimitive);
    }

    // For language binding only
    protected Rule(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    //---Public properties-----------------------------------------------------
    
    string GetProperty_Scope1Expression()
    {
        return Implementation.GetProperty_Scope1Expression();
    }
    string GetProperty_Scope2Expression()
    {
        return Implementation.GetProperty_Scope2Expression();
    }
    void SetProperty_Scope1Expression(string value)
    {
        Implementation.SetProperty_Scope1Expression (value);
    }
    void SetProperty_Scope2Expression(string value)
    {
        Implementation.SetProperty_Scope2Expression (value);
    }
    PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule()
    {
        // Returns the rule-system interface as it is, not mapped through GetManagedWrapper like
        // other rule results.
        return Implementation.GetProperty_RSRule();
    }
    void SetProperty_RSRule(PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule aValue)
    {
        Implementation.SetProperty_RSRule (aValue);
    }
    ushort GetProperty_TmpPriority()
    {
        return Implementation.GetProperty_TmpPriority();
    }
    void SetProperty_TmpPriority(ushort aValue)
    {
        Implementation.SetProperty_TmpPriority (aValue);
    }
    bool GetProperty_DRCEnabled()
    {
        return Implementation.GetProperty_DRCEnabled();
    }
    void SetProperty_DRCEnabled(bool aValue)
    {
        Implementation.SetProperty_DRCEnabled (aValue);
    }
    bool GetState_RestoringPushedState()
    {
        // Only a getter exists; RestoringPushedState is read-only for managed callers.
        return Implementation.GetState_RestoringPushedState();
    }
    string GetProperty_Comment()
    {
        return Implementation.GetProperty_Comment();
    }
    bool GetProperty_DefinedByLogicalDocument()
    {
        return Implementation.GetProperty_DefinedByLogicalDocument();
    }
    bool GetProperty_IsAdvanced()
    {
        return Implementation.GetProperty_IsAdvanced();
    }
    TRuleLayerKind GetProperty_LayerKind()
    {
        return Implementation.GetProperty_LayerKind();
    }
    string GetProperty_Name()
    {
        return Implementation.GetProperty_Name();
    }
    int GetProperty_PassedCount()
    {
        return Implementation.GetProperty_PassedCount();
    }
    void SetProperty_Comment(string aValue)
    {
        Implementation.SetProperty_Comment (aValue);
    }
    void SetProperty_DefinedByLogicalDocument(bool aValue)
    {
        Implementation.SetProperty_DefinedByLogicalDocument (aValue);
    }
    void SetProperty_IsAdvanced(bool aValue)
    {
        Implementation.SetProperty_IsAdvanced (aValue);
    }
    void SetProperty_LayerKind(TRuleLayerKind aValue)
    {
        Implementation.SetProperty_LayerKind (aValue);
    }
    void SetProperty_Name(string aValue)
    {
        Implementation.SetProperty_Name (aValue);
    }
    void SetProperty_PassedCount(int aValue)
    {
        Implementation.SetProperty_PassedCount (aValue);
    }
    string GetState_Data()
    {
        // Data is exchanged as a single string; this class neither parses nor checks it.
        return Implementation.GetState_Data();
    }
    void SetState_Data(string aValue)
    {
        Implementation.SetState_Data (aValue);
    }
    bool GetProperty_RuleEnabled()
    {
        return Implementation.GetProperty_RuleEnabled();
    }
    void SetProperty_RuleEnabled(bool aValue)
    {
        Implementation.SetProperty_RuleEnabled (aValue);
    }
    string GetProperty_CustomRuleSetId()
    {
        return Implementation.GetProperty_CustomRuleSetId();
    }
    void SetProperty_CustomRuleSetId(string aValue)
    {
        Implementation.SetProperty_CustomRuleSetId (aValue);
    }
    string GetProperty_CustomRuleSetName_ImportExport()
    {
        return Implementation.GetProperty_CustomRuleSetName_ImportExport();
    }
    void SetProperty_CustomRuleSetName_ImportExport(string aValue)
    {
        Implementation.SetProperty_CustomRuleSetName_ImportExport (aValue);
    }
    //---Public functions ------------------------------------------------------

    public void Initialize(Rule aSourceRule)
    {
        // A null source passes null; copying happens between native implementations.
        Implementation.Initialize (aSourceRule ?.Implementation);
    }

    public bool ScopeKindIsValid(TScopeKind aScopeKind)
    {
        return Implementation.ScopeKindIsValid (aScopeKind);
    }

    public bool ScopeKindFrameIsValid(TScopeKind aScopeKind)
    {
        return Implementation.ScopeKindFrameIsValid (aScopeKind);
    }

    public TUnit GetDisplayUnit()
    {
        return Implementation.GetDisplayUnit();
    }

    public ushort Priority()
    {
        return Implementation.Priority();
    }

    public void BeginChange(ref TRuleSet savedOnlineDRCSet)
    {
        // Passed by ref, so whatever the implementation writes lands in the caller's TRuleSet
        // variable.
        Implementation.BeginChange (ref savedOnlineDRCSet);
    }

    public void EndChange(TRuleSet savedOnlineDRCSet)
    {
        // Takes the set by value and passes the local parameter by ref, so anything the
        // implementation writes back stays in that copy and never reaches the caller.
        Implementation.EndChange (ref savedOnlineDRCSet);
    }

    public string GetWhatsThisHelpString()
    {
        return Implementation.GetWhatsThisHelpString();
    }

    public bool Scope1Includes(Primitive p)
    {
        return Implementation.Scope1Includes (p ?.Implementation);
    }

    public bool Scope2Includes(Primitive p)
    {
        return Implementation.Scope2Includes (p ?.Implementation);
    }

    public bool SubscopeMatches(Primitive p1, Primitive p2)
    {
        return Implementation.SubscopeMatches (p1 ?.Implementation, p2 ?.Implementation);
    }

    public bool CheckBinaryScope(Primitive p1, Primitive p2)
    {
        return Implementation.CheckBinaryScope (p1 ?.Implementation, p2 ?.Implementation);
    }

    public bool CheckUnaryScope(Primitive p)
    {
        return Implementation.CheckUnaryScope (p ?.Implementation);
    }

    public int GetState_CollisionExpansion()
    {
        return Implementation.GetState_CollisionExpansion();
    }

    public string GetState_DataSummaryString()
    {
        return Implementation.GetState_DataSummaryString();
    }

    public string GetState_DescriptorStringEx(Primitive p1, Primitive p2)
    {
        return Implementation.GetState_DescriptorStringEx (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetState_ScopeDescriptorString()
    {
        return Implementation.GetState_ScopeDescriptorString();
    }

    public string GetState_AttributesDescriptorString(Primitive p1, Primitive p2)
    {
        return Implementation.GetState_AttributesDescriptorString (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetState_ViolationDescriptorString(Violation v)
    {
        return Implementation.GetState_ViolationDescriptorString (v ?.Implementation);
    }

    public string GetGridEntryValue(int i, IPCB_Primitive p1, IPCB_Primitive p2)
    {
        // Unlike the numbered GetGridEntryNValue methods, this one takes IPCB_Primitive values and
        // forwards them without unwrapping.
        return Implementation.GetGridEntryValue (i, p1, p2);
    }

    public TChangeScope Import_FromUser_Execute(object aGraphicalInterface, bool aForceDialog)
    {
        // Forwards to the interface-qualified native method name; the dialog object and flag pass
        // unchanged.
        return Implementation.Import_FromUser_Execute_IRuleImplementation (aGraphicalInterface, aForceDialog);
    }

    public bool SameAs(Primitive p)
    {
        return Implementation.SameAs (p ?.Implementation);
    }

    public Container ActualCheck(Primitive p1, Primitive p2)
    {
        // The native result is mapped to a Container wrapper; a null result stays null after the
        // cast.
        return (Container) GetManagedWrapper<Container>(Implementation.ActualCheck (p1 ?.Implementation, p2 ?.Implementation)); 
    }

    public void ResetCache()
    {
        Implementation.ResetCache();
    }

    public string GetSearchKeywords()
    {
        return Implementation.GetSearchKeywords();
    }

    public TNetScope GetProperty_NetScope()
    {
        // Public method pairs here sit alongside the NetScope and RuleKind properties, which call
        // them.
        return Implementation.GetProperty_NetScope();
    }

    public void SetProperty_NetScope(TNetScope value)
    {
        Implementation.SetProperty_NetScope (value);
    }

    public TRuleKind GetProperty_RuleKind()
    {
        return Implementation.GetProperty_RuleKind();
    }

    public void SetProperty_RuleKind(TRuleKind value)
    {
        Implementation.SetProperty_RuleKind (value);
    }

    public void FillHighlightParameters(IParameterList aParameters, Primitive p1, Primitive p2)
    {
        Implementation.FillHighlightParameters (aParameters, p1 ?.Implementation, p2 ?.Implementation);
    }

    public bool PrimitiveIsAllowedByRule(Primitive aPrimitive)
    {
        return Implementation.PrimitiveIsAllowedByRule (aPrimitive ?.Implementation);
    }

    public void ResetScope1Evaluator()
    {
        Implementation.ResetScope1Evaluator();
    }

    public void ResetScope2Evaluator()
    {
        Implementation.ResetScope2Evaluator();
    }

    public void UpdateScope1Evaluator(int aPostIndex)
    {
        // The post index is forwarded unchanged; Scope2 has a matching method, and each scope's
        // reset and update methods are separate.
        Implementation.UpdateScope1Evaluator (aPostIndex);
    }

    public void UpdateScope2Evaluator(int aPostIndex)
    {
        Implementation.UpdateScope2Evaluator (aPostIndex);
    }

    public string GetGridEntry0Value()
    {
        return Implementation.GetGridEntry0Value();
    }

    public string GetGridEntry1Value(Primitive p1, Primitive p2)
    {
        // Entries 1 to 4 take two primitives, entries 0 and 5 to 7 take none.
        return Implementation.GetGridEntry1Value (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetGridEntry2Value(Primitive p1, Primitive p2)
    {
        return Implementation.GetGridEntry2Value (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetGridEntry3Value(Primitive p1, Primitive p2)
    {
        return Implementation.GetGridEntry3Value (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetGridEntry4Value(Primitive p1, Primitive p2)
    {
        return Implementation.GetGridEntry4Value (p1 ?.Implementation, p2 ?.Implementation);
    }

    public string GetGridEntry5Value()
    {
        return Implementation.GetGridEntry5Value();
    }

    public string GetGridEntry6Value()
    {
        return Implementation.GetGridEntry6Value();
    }

    public string GetGridEntry7Value()
    {
        return Implementation.GetGridEntry7Value();
    }

    //---Public properties-----------------------------------------------------
    public string Scope1Expression
    {
        get{ return GetProperty_Scope1Expression(); }
        set{ SetProperty_Scope1Expression(value); }
    }

    public string Scope2Expression
    {
        get{ return GetProperty_Scope2Expression(); }
        set{ SetProperty_Scope2Expression(value); }
    }

    public ushort TmpPriority
    {
        // A ushort like Priority, so it is limited to 0 to 65535.
        get{ return GetProperty_TmpPriority(); }
        set{ SetProperty_TmpPriority(value); }
    }

    public bool DRCEnabled
    {
        get{ return GetProperty_DRCEnabled(); }
        set{ SetProperty_DRCEnabled(value); }
    }

    public bool RuleEnabled
    {
        get{ return GetProperty_RuleEnabled(); }
        set{ SetProperty_RuleEnabled(value); }
    }

    public string CustomRuleSetId
    {
        get{ return GetProperty_CustomRuleSetId(); }
        set{ SetProperty_CustomRuleSetId(value); }
    }

    public string CustomRuleSetName_ImportExport
    {
        get{ return GetProperty_CustomRuleSetName_ImportExport(); }
        set{ SetProperty_CustomRuleSetName_ImportExport(value); }
    }

    public TNetScope NetScope
    {
        get{ return GetProperty_NetScope(); }
        set{ SetProperty_NetScope(value); }
    }

    public TRuleKind RuleKind
    {
        get{ return GetProperty_RuleKind(); }
        set{ SetProperty_RuleKind(value); }
    }

    public TRuleLayerKind LayerKind
    {
        get{ return GetProperty_LayerKind(); }
        set{ SetProperty_LayerKind(value); }
    }

    public string Comment
    {
        get{ return GetProperty_Comment(); }
        set{ SetProperty_Comment(value); }
    }

    public string Name
    {
        get{ return GetProperty_Name(); }
        set{ SetProperty_Name(value); }
    }

    public bool DefinedByLogicalDocument
    {
        get{ return GetProperty_DefinedByLogicalDocument(); }
        set{ SetProperty_DefinedByLogicalDocument(value); }
    }

    public int PassedCount
    {
        get{ return GetProperty_PassedCount(); }
        set{ SetProperty_PassedCount(value); }
    }

    public bool IsAdvanced
    {
        get{ return GetProperty_IsAdvanced(); }
        set{ SetProperty_IsAdvanced(value); }
    }

    public PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule RSRule
    {
        get{ return GetProperty_RSRule(); }
        set{ SetProperty_RSRule(value); }
    }

    public string Data
    {
        get{ return GetState_Data(); }
        set{ SetState_Data(value); }
    }

    public bool RestoringPushedState
    {
        get{ return GetState_RestoringPushedState(); }
    }

    //---Internal functions ----------------------------------------------------
    internal new Rule_Abstract_intf.IRuleImplementation Implementation
    {
        get
        {
            // Cast of the inherited field to the rule interface; derived classes hide this
            // property with their own narrower cast, but the code in this class always uses this
            // one.
            return (Rule_Abstract_intf.IRuleImplementation) implementation;
        }
    }
}

}
