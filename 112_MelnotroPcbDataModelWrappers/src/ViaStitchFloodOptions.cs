/*
 * Holds the settings for via stitching over a flooded area by passing every getter, setter and
 * operation to a native options implementation created by NativeImplementationFactory. Scalars
 * such as OffsetX, OffsetY, Step and Pullback pass straight through. Board, Net and TemplateVia
 * are unwrapped on the way in and rewrapped through GetManagedWrapper on the way out. Settings can
 * be reset with SetState_Default, moved through the options reader and writer or an
 * IParameterList, copied into another object, or replicated.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
using IParameterList = RT_ParameterList.IParameterList;

public class ViaStitchFloodOptions : BaseWrapper
{
    /// <summary>
    /// Binds the new implementation to the board right after creating it. A null board is forwarded
    /// as null through ?. with no check here.
    /// </summary>
    public ViaStitchFloodOptions(Board aBoard) : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aBoard?.Implementation);
    }

    /// <summary>
    /// This constructor never calls InitAfterCreation. The implementation keeps the state its
    /// creation gave it until a setter, SetState_Default or an import changes it.
    /// </summary>
    public ViaStitchFloodOptions() : base(false, false)
    {
        InvokeCreateImplementation();
    }

    protected ViaStitchFloodOptions(bool dummy1, bool dummy2) : base(false, false)
    { }

    internal static ViaStitchFloodOptions CreateDefault()
    {
        return new ViaStitchFloodOptions(false, false);
    }



    /// <summary>
    /// Passes IntPtr.Zero to the factory's Instance, keeps the new object in the inherited field
    /// that Implementation reads, and registers this wrapper on it.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateViaStitchFloodOptionsImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// OffsetX and OffsetY are independent integers, forwarded with no range or unit check.
    /// </summary>
    public int GetProperty_OffsetX()
    {
        return Implementation.GetProperty_OffsetX();
    }

    public void SetProperty_OffsetX(int aValue)
    {
        Implementation.SetProperty_OffsetX(aValue);
    }

    public int GetProperty_OffsetY()
    {
        return Implementation.GetProperty_OffsetY();
    }

    public void SetProperty_OffsetY(int aValue)
    {
        Implementation.SetProperty_OffsetY(aValue);
    }

    /// <summary>
    /// The native board is cast to IBaseImplementation before lookup, so a value of another type
    /// throws InvalidCastException. The Net and TemplateVia getters and Replicate do the same.
    /// </summary>
    public Board GetProperty_Board()
    {
        return GetManagedWrapper<Board>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Board());
    }

    public void SetProperty_Board(Board aValue)
    {
        Implementation.SetProperty_Board(aValue?.Implementation);
    }

    public Net GetProperty_Net()
    {
        return GetManagedWrapper<Net>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Net());
    }

    public void SetProperty_Net(Net aValue)
    {
        Implementation.SetProperty_Net(aValue?.Implementation);
    }

    /// <summary>
    /// NetName is stored apart from Net, and this wrapper keeps the two in step in no way.
    /// </summary>
    public string GetProperty_NetName()
    {
        return Implementation.GetProperty_NetName();
    }

    public void SetProperty_NetName(string aValue)
    {
        Implementation.SetProperty_NetName(aValue);
    }

    public Via GetProperty_TemplateVia()
    {
        return GetManagedWrapper<Via>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_TemplateVia());
    }

    public void SetProperty_TemplateVia(Via aValue)
    {
        Implementation.SetProperty_TemplateVia(aValue?.Implementation);
    }

    public int GetProperty_Step()
    {
        return Implementation.GetProperty_Step();
    }

    public void SetProperty_Step(int aValue)
    {
        Implementation.SetProperty_Step(aValue);
    }

    public bool GetProperty_Stagger()
    {
        return Implementation.GetProperty_Stagger();
    }

    public void SetProperty_Stagger(bool aValue)
    {
        Implementation.SetProperty_Stagger(aValue);
    }

    public int GetProperty_ViaPadClearance()
    {
        return Implementation.GetProperty_ViaPadClearance();
    }

    public void SetProperty_ViaPadClearance(int aValue)
    {
        Implementation.SetProperty_ViaPadClearance(aValue);
    }

    public int GetProperty_Pullback()
    {
        return Implementation.GetProperty_Pullback();
    }

    public void SetProperty_Pullback(int aValue)
    {
        Implementation.SetProperty_Pullback(aValue);
    }

    /// <summary>
    /// Resets the settings through the implementation; the wrapper holds no values of its own that
    /// would need resetting.
    /// </summary>
    public void SetState_Default()
    {
        Implementation.SetState_Default();
    }

    public void Import_FromOptionsReader()
    {
        Implementation.Import_FromOptionsReader();
    }

    public void Export_ToOptionsWriter()
    {
        Implementation.Export_ToOptionsWriter();
    }

    /// <summary>
    /// CopyTo fills a caller-supplied object, and a null target is forwarded as null. Replicate
    /// returns the wrapper that GetManagedWrapper gives for the implementation's replica.
    /// </summary>
    public void CopyTo(ViaStitchFloodOptions aOptions)
    {
        Implementation.CopyTo(aOptions?.Implementation);
    }

    public ViaStitchFloodOptions Replicate()
    {
        return GetManagedWrapper<ViaStitchFloodOptions>((BaseImplementation_intf.IBaseImplementation)Implementation.Replicate());
    }

    /// <summary>
    /// The parameter list goes through unchanged in both directions. There is no selected-objects
    /// export here, unlike the shielding options.
    /// </summary>
    public void Import_FromParameters(IParameterList aParameters)
    {
        Implementation.Import_FromParameters(aParameters);
    }

    public void Export_ToParameters(IParameterList aParameters)
    {
        Implementation.Export_ToParameters(aParameters);
    }

    public int OffsetX
    {
        get { return GetProperty_OffsetX(); }
        set { SetProperty_OffsetX(value); }
    }

    public int OffsetY
    {
        get { return GetProperty_OffsetY(); }
        set { SetProperty_OffsetY(value); }
    }

    public Board Board
    {
        get { return GetProperty_Board(); }
        set { SetProperty_Board(value); }
    }

    public Net Net
    {
        get { return GetProperty_Net(); }
        set { SetProperty_Net(value); }
    }

    public string NetName
    {
        get { return GetProperty_NetName(); }
        set { SetProperty_NetName(value); }
    }

    public Via TemplateVia
    {
        get { return GetProperty_TemplateVia(); }
        set { SetProperty_TemplateVia(value); }
    }

    public int Step
    {
        get { return GetProperty_Step(); }
        set { SetProperty_Step(value); }
    }

    public bool Stagger
    {
        get { return GetProperty_Stagger(); }
        set { SetProperty_Stagger(value); }
    }

    public int ViaPadClearance
    {
        get { return GetProperty_ViaPadClearance(); }
        set { SetProperty_ViaPadClearance(value); }
    }

    public int Pullback
    {
        get { return GetProperty_Pullback(); }
        set { SetProperty_Pullback(value); }
    }

    /// <summary>
    /// The field is cast on every access. A field of another type throws InvalidCastException, and
    /// a null field leads to NullReferenceException on use.
    /// </summary>
    internal ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation Implementation
    {
        get { return (ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation)implementation; }
    }
} // class ViaStitchFloodOptions

}
