/*
 * Exposes an acute-angle rule as a managed wrapper over a native implementation object.
 * CreateImplementation gets that object from the factory, stores it in the inherited
 * implementation field and hands this wrapper to it. The public constructors then initialise it
 * through the Implementation property, with or without a data-model primitive. Minimum and
 * CheckTracksOnly read and write straight through to the native object, and the wrapper keeps no
 * copy of either value.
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
using Rule_AcuteAngle_intf;
using Rule_AcuteAngle_Defs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
public class AcuteAngle : Rule
{
    //---Public constructors---------------------------------------------------
    public AcuteAngle() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // Implementation casts the inherited field, so the preceding call must already have filled
        // it; with the field still null this call would throw a NullReferenceException.
        Implementation. InitAfterCreation ();
    }

    public AcuteAngle(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        Implementation. InitAfterCreation (aDMPrimitive);
    }

    // For language binding only
    protected AcuteAngle(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    // ### RT_ExtensionPoint: Factory Methods for Static Extensions for AcuteAngle
    
    internal static AcuteAngle CreateDefault()
    {
        // Goes through the binding constructor, which neither creates nor initialises an
        // implementation, so this class's code leaves the returned wrapper without one.
        return new AcuteAngle(false, false);
    }
    
    //---Public properties-----------------------------------------------------
    
    private bool GetState_CheckTracksOnly()
    {
        return Implementation.GetState_CheckTracksOnly();
    }

    private double GetState_Minimum()
    {
        return Implementation.GetState_Minimum();
    }

    private void SetState_Minimum(double aValue)
    {
        Implementation.SetState_Minimum (aValue);
    }

    private void State_CheckTracksOnly(bool aValue)
    {
        Implementation.State_CheckTracksOnly (aValue);
    }

    //---Public functions ------------------------------------------------------
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // The factory gets IntPtr.Zero as its only argument; the wrapper is registered on the new
        // object before the object is returned.
        implementation = NativeImplementationFactory.Instance.CreateAcuteAngleImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    //---Public properties-----------------------------------------------------
    public double Minimum
    {
        get{ return GetState_Minimum(); }
        set{ SetState_Minimum(value); }
    }

    public bool CheckTracksOnly
    {
        get{ return GetState_CheckTracksOnly(); }
        set{ State_CheckTracksOnly(value); }
    }

    //---Internal functions ----------------------------------------------------
    internal new Rule_AcuteAngle_intf.IAcuteAngleImplementation Implementation
    {
        get
        {
            // Hides the base property with the rule-specific interface; the explicit cast yields
            // null for a null field and throws InvalidCastException for an object that lacks the
            // interface.
            return (Rule_AcuteAngle_intf.IAcuteAngleImplementation) implementation;
        }
    }
}

}
