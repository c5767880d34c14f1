/*
 * Wraps another Rule together with saving and priority data, itself as a Rule-derived managed
 * object over a native implementation. CreateImplementation gets that object from the factory,
 * stores it in the inherited field and registers this wrapper with it. The constructors then
 * choose a native initialiser: empty, from a rule, from a rule plus extended info, or from a
 * data-model primitive. IndexForSave, SourceRuleID, UseUniqueID and RulePriority read and write
 * through private GetProperty_/SetProperty_ helpers. The wrapped rule is read-only and is mapped
 * back to a managed wrapper each time it is read.
 */
using System;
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
using ClearanceRuleWrapper_intf;
using ClearanceRuleWrapperDefs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
public class ClearanceRuleWrapper : Rule
{
    //---Public constructors---------------------------------------------------
    public ClearanceRuleWrapper() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Calls the initialiser with the interface-qualified name, which keeps these three
        // constructors apart from the plain InitAfterCreation that the primitive constructor uses.
        Implementation. InitAfterCreation_IClearanceRuleWrapperImplementation ();
    }

    public ClearanceRuleWrapper(Rule aRule) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // A null aRule passes null through the null-conditional operator instead of throwing here.
        Implementation. InitAfterCreation_IClearanceRuleWrapperImplementation (aRule ?.Implementation);
    }

    public ClearanceRuleWrapper(Rule aRule, TRuleExtendedInfo aData) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // aData goes to the initialiser unchanged, together with the rule's implementation.
        Implementation. InitAfterCreation_IClearanceRuleWrapperImplementation (aRule ?.Implementation, aData);
    }

    public ClearanceRuleWrapper(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Unlike the other constructors, this one uses the plain InitAfterCreation overload with
        // the data-model primitive.
        Implementation. InitAfterCreation (aDMPrimitive);
    }

    // For language binding only
    protected ClearanceRuleWrapper(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    // ### RT_ExtensionPoint: Factory Methods for Static Extensions for ClearanceRuleWrapper
    
    internal static ClearanceRuleWrapper CreateDefault()
    {
        return new ClearanceRuleWrapper(false, false);
    }
    
    //---Public properties-----------------------------------------------------
    
    int GetProperty_IndexForSave()
    {
        return Implementation.GetProperty_IndexForSave();
    }
    ushort GetProperty_RulePriority()
    {
        return Implementation.GetProperty_RulePriority();
    }
    Rule GetProperty_Rule()
    {
        // Maps the native rule to its managed wrapper; a null result stays null after the cast.
        return (Rule) GetManagedWrapper<Rule>(Implementation.GetProperty_Rule ()); 
    }
    string GetProperty_SourceRuleID()
    {
        return Implementation.GetProperty_SourceRuleID();
    }
    bool GetProperty_UseUniqueID()
    {
        return Implementation.GetProperty_UseUniqueID();
    }
    void SetProperty_IndexForSave(int aValue)
    {
        Implementation.SetProperty_IndexForSave (aValue);
    }
    void SetProperty_RulePriority(ushort aValue)
    {
        Implementation.SetProperty_RulePriority (aValue);
    }
    void SetProperty_SourceRuleID(string aValue)
    {
        Implementation.SetProperty_SourceRuleID (aValue);
    }
    void SetProperty_UseUniqueID(bool aValue)
    {
        Implementation.SetProperty_UseUniqueID (aValue);
    }
    //---Public functions ------------------------------------------------------
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateClearanceRuleWrapperImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public TRuleExtendedInfoType GetRuleType()
    {
        return Implementation.GetRuleType();
    }

    public void PreformAction(Rule aRule)
    {
        // Forwards the given rule's implementation under the method's name as spelt; a null rule
        // passes null.
        Implementation.PreformAction (aRule ?.Implementation);
    }

    public bool IsEmpty()
    {
        return Implementation.IsEmpty();
    }

    //---Public properties-----------------------------------------------------
    public int IndexForSave
    {
        get{ return GetProperty_IndexForSave(); }
        set{ SetProperty_IndexForSave(value); }
    }

    public string SourceRuleID
    {
        get{ return GetProperty_SourceRuleID(); }
        set{ SetProperty_SourceRuleID(value); }
    }

    public bool UseUniqueID
    {
        get{ return GetProperty_UseUniqueID(); }
        set{ SetProperty_UseUniqueID(value); }
    }

    /// <summary>
    /// A ushort, so values outside 0 to 65535 cannot be set through this property.
    /// </summary>
    public ushort RulePriority
    {
        get{ return GetProperty_RulePriority(); }
        set{ SetProperty_RulePriority(value); }
    }

    public Rule Rule
    {
        // Has no setter; the wrapped rule can only come from construction or the native side.
        get{ return GetProperty_Rule(); }
    }

    //---Internal functions ----------------------------------------------------
    internal new ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation Implementation
    {
        get
        {
            // Hides the Rule property of the same name with the wrapper-specific interface; the
            // cast throws for an object that lacks it.
            return (ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation) implementation;
        }
    }
}

}
