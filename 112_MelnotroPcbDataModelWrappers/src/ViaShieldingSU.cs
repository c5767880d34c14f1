/*
 * Wraps a native via-shielding smart-union object so that managed code can read and set its flags
 * and reach its options. Each public constructor calls InvokeCreateImplementation and then
 * InitAfterCreation through Implementation, either empty or from an IPCBDM_Primitive. All state
 * lives in the implementation. The private GetProperty_ and SetProperty_ methods forward to it,
 * and the public properties are the only way callers reach them.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{

public class ViaShieldingSU : SmartUnionObject
{
    public ViaShieldingSU() : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// InitAfterCreation has to come after InvokeCreateImplementation, because Implementation casts
    /// the field that CreateImplementation fills. Called before then, it would go through an unset
    /// field.
    /// </summary>
    public ViaShieldingSU(IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Creates no implementation, so the object that CreateDefault returns is left without one by
    /// this class.
    /// </summary>
    protected ViaShieldingSU(bool dummy1, bool dummy2) : base(false, false)
    { }

    internal static ViaShieldingSU CreateDefault()
    {
        return new ViaShieldingSU(false, false);
    }


    private bool GetProperty_MultipleObjects()
    {
        return Implementation.GetProperty_MultipleObjects();
    }

    private void SetProperty_MultipleObjects(bool aValue)
    {
        Implementation.SetProperty_MultipleObjects(aValue);
    }

    private bool GetProperty_IsFilled()
    {
        return Implementation.GetProperty_IsFilled();
    }

    private void SetProperty_IsFilled(bool aValue)
    {
        Implementation.SetProperty_IsFilled(aValue);
    }

    private bool GetProperty_UsedImprovedRebuild()
    {
        return Implementation.GetProperty_UsedImprovedRebuild();
    }

    private void SetProperty_UsedImprovedRebuild(bool aValue)
    {
        Implementation.SetProperty_UsedImprovedRebuild(aValue);
    }

    private bool GetProperty_IsDefiningConstraintArea()
    {
        return Implementation.GetProperty_IsDefiningConstraintArea();
    }

    private void SetProperty_IsDefiningConstraintArea(bool aValue)
    {
        Implementation.SetProperty_IsDefiningConstraintArea(aValue);
    }

    private bool GetProperty_IsConstraintArea()
    {
        return Implementation.GetProperty_IsConstraintArea();
    }

    private void SetProperty_IsConstraintArea(bool aValue)
    {
        Implementation.SetProperty_IsConstraintArea(aValue);
    }

    /// <summary>
    /// In this wrapper NeedRebuild is only a forwarded flag: setting it does not call
    /// RebuildAfterUpdate here.
    /// </summary>
    private bool GetProperty_NeedRebuild()
    {
        return Implementation.GetProperty_NeedRebuild();
    }

    private void SetProperty_NeedRebuild(bool aValue)
    {
        Implementation.SetProperty_NeedRebuild(aValue);
    }

    /// <summary>
    /// The native options object is rewrapped as ViaShieldingOptions. Options has no setter, so
    /// callers change settings on the returned object rather than assigning a new one.
    /// </summary>
    private ViaShieldingOptions GetProperty_Options()
    {
        return GetManagedWrapper<ViaShieldingOptions>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Options());
    }


    /// <summary>
    /// The factory's result is stored in the inherited field, and this wrapper is registered on it
    /// before it is returned.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateViaShieldingSUImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Forwards with no arguments. Unlike the stitching object's rebuild, it takes no prompt flag.
    /// </summary>
    public void RebuildAfterUpdate()
    {
        Implementation.RebuildAfterUpdate();
    }

    public bool MultipleObjects
    {
        get { return GetProperty_MultipleObjects(); }
        set { SetProperty_MultipleObjects(value); }
    }

    public bool IsFilled
    {
        get { return GetProperty_IsFilled(); }
        set { SetProperty_IsFilled(value); }
    }

    public bool UsedImprovedRebuild
    {
        get { return GetProperty_UsedImprovedRebuild(); }
        set { SetProperty_UsedImprovedRebuild(value); }
    }

    public bool IsDefiningConstraintArea
    {
        get { return GetProperty_IsDefiningConstraintArea(); }
        set { SetProperty_IsDefiningConstraintArea(value); }
    }

    public bool IsConstraintArea
    {
        get { return GetProperty_IsConstraintArea(); }
        set { SetProperty_IsConstraintArea(value); }
    }

    public bool NeedRebuild
    {
        get { return GetProperty_NeedRebuild(); }
        set { SetProperty_NeedRebuild(value); }
    }

    public ViaShieldingOptions Options
    {
        get { return GetProperty_Options(); }
    }

    /// <summary>
    /// The field is cast on each access, and a field of another type throws InvalidCastException.
    /// </summary>
    internal ViaShielding_intf.IViaShieldingSUImplementation Implementation
    {
        get { return (ViaShielding_intf.IViaShieldingSUImplementation)implementation; }
    }
} // class ViaShieldingSU

}
