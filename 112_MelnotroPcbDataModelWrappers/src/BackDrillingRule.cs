/*
 * Exposes a back-drilling rule as a managed wrapper whose six settings live only in a native
 * implementation object. CreateImplementation gets that object from the factory, stores it in the
 * inherited implementation field and registers this wrapper with it. Each public constructor then
 * initialises it, either empty or from a data-model primitive. Every public property goes through
 * a private GetState_ or SetState_ helper and then one native accessor, so reads always reflect
 * the native state and nothing is cached here.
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
using Rule_BackDrilling_intf;
using Rule_BackDrilling_Defs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
public class BackDrillingRule : Rule
{
    //---Public constructors---------------------------------------------------
    public BackDrillingRule() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Needs the implementation field set by the preceding call, because Implementation only
        // casts that field; swapping the two steps would call through null.
        Implementation. InitAfterCreation ();
    }

    public BackDrillingRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Same order as the parameterless constructor, but the native initialiser receives the
        // data-model primitive unchanged.
        Implementation. InitAfterCreation (aDMPrimitive);
    }

    // For language binding only
    protected BackDrillingRule(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    // ### RT_ExtensionPoint: Factory Methods for Static Extensions for BackDrillingRule
    
    internal static BackDrillingRule CreateDefault()
    {
        // The binding constructor used here creates no implementation, so this class's code leaves
        // the returned rule without one until something else supplies it.
        return new BackDrillingRule(false, false);
    }
    
    //---Public properties-----------------------------------------------------
    
    private int GetState_BackDrillOverSize()
    {
        return Implementation.GetState_BackDrillOverSize();
    }

    private int GetState_BackDrillOverSizeToleranceMinus()
    {
        return Implementation.GetState_BackDrillOverSizeToleranceMinus();
    }

    private int GetState_BackDrillOverSizeTolerancePlus()
    {
        return Implementation.GetState_BackDrillOverSizeTolerancePlus();
    }

    private int GetState_MaxStubLength()
    {
        return Implementation.GetState_MaxStubLength();
    }

    private bool GetState_UseBottomLayer()
    {
        return Implementation.GetState_UseBottomLayer();
    }

    private bool GetState_UseTopLayer()
    {
        return Implementation.GetState_UseTopLayer();
    }

    /// <summary>
    /// Setters pass the int through unchanged and check no range in this class, so negative or very
    /// large values reach the native object as they are.
    /// </summary>
    private void SetState_BackDrillOverSize(int aValue)
    {
        Implementation.SetState_BackDrillOverSize (aValue);
    }

    private void SetState_BackDrillOverSizeToleranceMinus(int aValue)
    {
        Implementation.SetState_BackDrillOverSizeToleranceMinus (aValue);
    }

    private void SetState_BackDrillOverSizeTolerancePlus(int aValue)
    {
        Implementation.SetState_BackDrillOverSizeTolerancePlus (aValue);
    }

    private void SetState_MaxStubLength(int aValue)
    {
        Implementation.SetState_MaxStubLength (aValue);
    }

    private void SetState_UseBottomLayer(bool aValue)
    {
        Implementation.SetState_UseBottomLayer (aValue);
    }

    private void SetState_UseTopLayer(bool aValue)
    {
        Implementation.SetState_UseTopLayer (aValue);
    }

    //---Public functions ------------------------------------------------------
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero is the factory argument; SetManagedWrapper runs before the object is
        // returned, so the native side has this wrapper from its first use.
        implementation = NativeImplementationFactory.Instance.CreateBackDrillingRuleImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    //---Public properties-----------------------------------------------------
    public bool UseTopLayer
    {
        get{ return GetState_UseTopLayer(); }
        set{ SetState_UseTopLayer(value); }
    }

    public bool UseBottomLayer
    {
        get{ return GetState_UseBottomLayer(); }
        set{ SetState_UseBottomLayer(value); }
    }

    public int MaxStubLength
    {
        get{ return GetState_MaxStubLength(); }
        set{ SetState_MaxStubLength(value); }
    }

    public int BackDrillOverSize
    {
        get{ return GetState_BackDrillOverSize(); }
        set{ SetState_BackDrillOverSize(value); }
    }

    /// <summary>
    /// The public name says Positive while the native accessors say Plus; both getter and setter
    /// use the Plus pair, so a value set here reads back through the same native field.
    /// </summary>
    public int BackDrillOverSizePositiveTolerance
    {
        get{ return GetState_BackDrillOverSizeTolerancePlus(); }
        set{ SetState_BackDrillOverSizeTolerancePlus(value); }
    }

    /// <summary>
    /// Maps to the Minus accessors in the same way as the positive tolerance maps to Plus.
    /// </summary>
    public int BackDrillOverSizeNegativeTolerance
    {
        get{ return GetState_BackDrillOverSizeToleranceMinus(); }
        set{ SetState_BackDrillOverSizeToleranceMinus(value); }
    }

    //---Internal functions ----------------------------------------------------
    internal new Rule_BackDrilling_intf.IBackDrillingRuleImplementation Implementation
    {
        get
        {
            // Explicit cast of the shared field: null stays null, and an object without this
            // interface throws InvalidCastException.
            return (Rule_BackDrilling_intf.IBackDrillingRuleImplementation) implementation;
        }
    }
}

}
