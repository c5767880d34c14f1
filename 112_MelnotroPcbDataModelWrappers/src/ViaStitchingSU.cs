/*
 * Wraps a native via-stitching smart-union object whose area can be given as a PolygonalShape, as
 * a geometric polygon or as a serialized string. Each public constructor calls
 * InvokeCreateImplementation and then InitAfterCreation through Implementation, empty or from an
 * IPCBDM_Primitive. Private accessors forward to the implementation and are exposed only through
 * the public properties. Options returns the stitching settings as a rewrapped
 * ViaStitchFloodOptions, and RebuildAfterUpdate asks the implementation to rebuild.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{

public class ViaStitchingSU : SmartUnionObject
{
    public ViaStitchingSU() : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    public ViaStitchingSU(IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Creates no implementation, so the object that CreateDefault returns has none from this
    /// class.
    /// </summary>
    protected ViaStitchingSU(bool dummy1, bool dummy2) : base(false, false)
    { }

    internal static ViaStitchingSU CreateDefault()
    {
        return new ViaStitchingSU(false, false);
    }


    /// <summary>
    /// The native shape is cast to IBaseImplementation and rewrapped. On set, a null shape is
    /// forwarded as null through ?..
    /// </summary>
    private PolygonalShape GetProperty_PolyShape()
    {
        return GetManagedWrapper<PolygonalShape>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_PolyShape());
    }

    private void SetProperty_PolyShape(PolygonalShape aValue)
    {
        Implementation.SetProperty_PolyShape(aValue?.Implementation);
    }

    private bool GetProperty_IsDefiningArea()
    {
        return Implementation.GetProperty_IsDefiningArea();
    }

    private void SetProperty_IsDefiningArea(bool aValue)
    {
        Implementation.SetProperty_IsDefiningArea(aValue);
    }

    private bool GetProperty_IsConstrainArea()
    {
        return Implementation.GetProperty_IsConstrainArea();
    }

    private void SetProperty_IsConstrainArea(bool aValue)
    {
        Implementation.SetProperty_IsConstrainArea(aValue);
    }

    private bool GetProperty_NeedRebuild()
    {
        return Implementation.GetProperty_NeedRebuild();
    }

    private void SetProperty_NeedRebuild(bool aValue)
    {
        Implementation.SetProperty_NeedRebuild(aValue);
    }

    /// <summary>
    /// The getter is read-only, with no setter, so stitching settings are changed on the returned
    /// ViaStitchFloodOptions.
    /// </summary>
    private ViaStitchFloodOptions GetProperty_Options()
    {
        return GetManagedWrapper<ViaStitchFloodOptions>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Options());
    }

    private bool GetProperty_UsedImprovedRebuild()
    {
        return Implementation.GetProperty_UsedImprovedRebuild();
    }

    private void SetProperty_UsedImprovedRebuild(bool aValue)
    {
        Implementation.SetProperty_UsedImprovedRebuild(aValue);
    }


    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateViaStitchingSUImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Unlike PolyShape, the geometric polygon travels as an RT_PCB interface, with no wrapping or
    /// unwrapping here.
    /// </summary>
    public RT_PCB.IPCB_GeometricPolygon GetState_GeometricPolygon()
    {
        return Implementation.GetState_GeometricPolygon();
    }

    public void SetState_GeometricPolygon(RT_PCB.IPCB_GeometricPolygon aPolygon)
    {
        Implementation.SetState_GeometricPolygon(aPolygon);
    }

    /// <summary>
    /// showPrompt defaults to true, so a call with no argument passes true to the implementation.
    /// Pass false to forward false instead.
    /// </summary>
    public void RebuildAfterUpdate(bool showPrompt = true)
    {
        Implementation.RebuildAfterUpdate(showPrompt);
    }

    /// <summary>
    /// The string format is set by the implementation. Both methods pass it through unchanged.
    /// </summary>
    public string SerializeAreaShape()
    {
        return Implementation.SerializeAreaShape();
    }

    public void DeserializeAreaShape(string aData)
    {
        Implementation.DeserializeAreaShape(aData);
    }

    public PolygonalShape PolyShape
    {
        get { return GetProperty_PolyShape(); }
        set { SetProperty_PolyShape(value); }
    }

    public bool IsDefiningArea
    {
        get { return GetProperty_IsDefiningArea(); }
        set { SetProperty_IsDefiningArea(value); }
    }

    public bool IsConstrainArea
    {
        get { return GetProperty_IsConstrainArea(); }
        set { SetProperty_IsConstrainArea(value); }
    }

    public bool NeedRebuild
    {
        get { return GetProperty_NeedRebuild(); }
        set { SetProperty_NeedRebuild(value); }
    }

    public ViaStitchFloodOptions Options
    {
        get { return GetProperty_Options(); }
    }

    public bool UsedImprovedRebuild
    {
        get { return GetProperty_UsedImprovedRebuild(); }
        set { SetProperty_UsedImprovedRebuild(value); }
    }

    internal ViaStitching_intf.IViaStitchingSUImplementation Implementation
    {
        get { return (ViaStitching_intf.IViaStitchingSUImplementation)implementation; }
    }
} // class ViaStitchingSU

}
