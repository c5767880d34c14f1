/*
 * Holds the settings of a via-shielding run by passing its getters, setters and operations to a
 * native options implementation obtained from NativeImplementationFactory. Scalar values pass
 * straight through. Wrapper-typed values are unwrapped to their Implementation on the way in and
 * rewrapped through GetManagedWrapper on the way out, so the wrapper never keeps its own copy of a
 * setting. Each public property pairs the matching GetProperty_ and SetProperty_ methods. Settings
 * can also move as strings, through the options reader and writer, or through an IParameterList,
 * and can be copied into another object or replicated.
 */
using System;
using System.Collections.Generic;
using RT_ParameterList;

namespace Melnotro.Pcb.DataModel.Wrappers
{

public class ViaShieldingOptions : BaseWrapper
{
    /// <summary>
    /// Creates the implementation first and then binds it to the board. Because of the ?. operator,
    /// a null board arrives at InitAfterCreation as null, and the wrapper itself adds no check.
    /// </summary>
    public ViaShieldingOptions(Board aBoard) : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aBoard?.Implementation);
    }

    /// <summary>
    /// Unlike the board constructor, this one never calls InitAfterCreation, so the implementation
    /// is used in whatever state its creation left it.
    /// </summary>
    public ViaShieldingOptions() : base(false, false)
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Creates no implementation. CreateDefault builds its result this way, so that result has no
    /// implementation assigned by this class.
    /// </summary>
    protected ViaShieldingOptions(bool dummy1, bool dummy2) : base(false, false)
    { }

    internal static ViaShieldingOptions CreateDefault()
    {
        return new ViaShieldingOptions(false, false);
    }



    /// <summary>
    /// Passes IntPtr.Zero to the factory's Instance and stores the new object in the inherited
    /// implementation field. It then registers this wrapper on that object and returns it.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateViaShieldingOptionsImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// The native value is cast to IBaseImplementation before GetManagedWrapper looks it up. A
    /// value of another type throws InvalidCastException, while a null passes the cast. The Net,
    /// ViaNet, TemplateVia, Objects, ConstraintArea, TemplateLayerPairs and Replicate methods
    /// follow the same pattern.
    /// </summary>
    public Board GetProperty_Board()
    {
        return GetManagedWrapper<Board>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Board());
    }

    public void SetProperty_Board(Board aValue)
    {
        // A null board is forwarded as null through ?. with no check here; the other wrapper-typed
        // setters behave the same way.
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
    /// ViaNet and ViaNetName are separate values from Net and NetName. The wrapper keeps no link
    /// between a net and its name: each of the four is forwarded on its own.
    /// </summary>
    public Net GetProperty_ViaNet()
    {
        return GetManagedWrapper<Net>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_ViaNet());
    }

    public void SetProperty_ViaNet(Net aValue)
    {
        Implementation.SetProperty_ViaNet(aValue?.Implementation);
    }

    /// <summary>
    /// Name strings go to and from the implementation unchanged, including null or empty ones.
    /// </summary>
    public string GetProperty_NetName()
    {
        return Implementation.GetProperty_NetName();
    }

    public void SetProperty_NetName(string aValue)
    {
        Implementation.SetProperty_NetName(aValue);
    }

    public string GetProperty_ViaNetName()
    {
        return Implementation.GetProperty_ViaNetName();
    }

    public void SetProperty_ViaNetName(string aValue)
    {
        Implementation.SetProperty_ViaNetName(aValue);
    }

    public Via GetProperty_TemplateVia()
    {
        return GetManagedWrapper<Via>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_TemplateVia());
    }

    public void SetProperty_TemplateVia(Via aValue)
    {
        Implementation.SetProperty_TemplateVia(aValue?.Implementation);
    }

    /// <summary>
    /// Integer settings such as Step, ViaPadClearance, Pullback, RowStep, RowCount, Distance and
    /// the pitch values are forwarded with no range, sign or unit check in this wrapper.
    /// </summary>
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

    public int GetProperty_RowStep()
    {
        return Implementation.GetProperty_RowStep();
    }

    public void SetProperty_RowStep(int aValue)
    {
        Implementation.SetProperty_RowStep(aValue);
    }

    public int GetProperty_RowCount()
    {
        return Implementation.GetProperty_RowCount();
    }

    public void SetProperty_RowCount(int aValue)
    {
        Implementation.SetProperty_RowCount(aValue);
    }

    public int GetProperty_Distance()
    {
        return Implementation.GetProperty_Distance();
    }

    public void SetProperty_Distance(int aValue)
    {
        Implementation.SetProperty_Distance(aValue);
    }

    public bool GetProperty_MultipleObjects()
    {
        return Implementation.GetProperty_MultipleObjects();
    }

    public void SetProperty_MultipleObjects(bool aValue)
    {
        Implementation.SetProperty_MultipleObjects(aValue);
    }

    public bool GetProperty_AddCopper()
    {
        return Implementation.GetProperty_AddCopper();
    }

    public void SetProperty_AddCopper(bool aValue)
    {
        Implementation.SetProperty_AddCopper(aValue);
    }

    public bool GetProperty_AddPolyCutout()
    {
        return Implementation.GetProperty_AddPolyCutout();
    }

    public void SetProperty_AddPolyCutout(bool aValue)
    {
        Implementation.SetProperty_AddPolyCutout(aValue);
    }

    /// <summary>
    /// Objects exchanges a whole Container. AddObject below instead hands over a single primitive.
    /// </summary>
    public Container GetProperty_Objects()
    {
        return GetManagedWrapper<Container>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Objects());
    }

    public void SetProperty_Objects(Container aValue)
    {
        Implementation.SetProperty_Objects(aValue?.Implementation);
    }

    /// <summary>
    /// The primitive is unwrapped to its Implementation, so a null primitive reaches the
    /// implementation as null.
    /// </summary>
    public void AddObject(Primitive aPrimitive)
    {
        Implementation.AddObject(aPrimitive?.Implementation);
    }

    public int GetProperty_ViaPitch()
    {
        return Implementation.GetProperty_ViaPitch();
    }

    public void SetProperty_ViaPitch(int aValue)
    {
        Implementation.SetProperty_ViaPitch(aValue);
    }

    /// <summary>
    /// The positive and negative tolerances are stored beside ViaPitch as independent values. The
    /// wrapper neither combines them with the pitch nor checks their signs.
    /// </summary>
    public int GetProperty_ViaPitchPositiveTolerance()
    {
        return Implementation.GetProperty_ViaPitchPositiveTolerance();
    }

    public void SetProperty_ViaPitchPositiveTolerance(int aValue)
    {
        Implementation.SetProperty_ViaPitchPositiveTolerance(aValue);
    }

    public int GetProperty_ViaPitchNegativeTolerance()
    {
        return Implementation.GetProperty_ViaPitchNegativeTolerance();
    }

    public void SetProperty_ViaPitchNegativeTolerance(int aValue)
    {
        Implementation.SetProperty_ViaPitchNegativeTolerance(aValue);
    }

    public bool GetProperty_FillInnerArea()
    {
        return Implementation.GetProperty_FillInnerArea();
    }

    public void SetProperty_FillInnerArea(bool aValue)
    {
        Implementation.SetProperty_FillInnerArea(aValue);
    }

    public bool GetProperty_KeepEqualViaPitch()
    {
        return Implementation.GetProperty_KeepEqualViaPitch();
    }

    public void SetProperty_KeepEqualViaPitch(bool aValue)
    {
        Implementation.SetProperty_KeepEqualViaPitch(aValue);
    }

    /// <summary>
    /// The constraint area can be exchanged here as a PolygonalShape or, further down, as a string
    /// through the Serialize and Deserialize pair.
    /// </summary>
    public PolygonalShape GetProperty_ConstraintArea()
    {
        return GetManagedWrapper<PolygonalShape>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_ConstraintArea());
    }

    public void SetProperty_ConstraintArea(PolygonalShape aValue)
    {
        Implementation.SetProperty_ConstraintArea(aValue?.Implementation);
    }

    public Container GetProperty_TemplateLayerPairs()
    {
        return GetManagedWrapper<Container>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_TemplateLayerPairs());
    }

    public void SetProperty_TemplateLayerPairs(Container aValue)
    {
        Implementation.SetProperty_TemplateLayerPairs(aValue?.Implementation);
    }

    /// <summary>
    /// The Serialize and Deserialize methods for the constraint area and the template layer pairs
    /// pass strings to and from the implementation untouched, so the string format is set there and
    /// not in this wrapper.
    /// </summary>
    public string SerializeConstraintArea()
    {
        return Implementation.SerializeConstraintArea();
    }

    public string SerializeTemplateLayerPairs()
    {
        return Implementation.SerializeTemplateLayerPairs();
    }

    public void DeserializeConstraintArea(string aData)
    {
        Implementation.DeserializeConstraintArea(aData);
    }

    public void DeserializeTemplateLayerPairs(string aData)
    {
        Implementation.DeserializeTemplateLayerPairs(aData);
    }

    /// <summary>
    /// The options reader and writer calls take no arguments, so the wrapper has no say in where
    /// the settings are read from or written to.
    /// </summary>
    public void Import_FromOptionsReader()
    {
        Implementation.Import_FromOptionsReader();
    }

    public void Export_ToOptionsWriter()
    {
        Implementation.Export_ToOptionsWriter();
    }

    /// <summary>
    /// Copies into a caller-supplied options object; a null target is forwarded as null. Replicate
    /// below instead returns the wrapper that GetManagedWrapper gives for the implementation's
    /// replica.
    /// </summary>
    public void CopyTo(ViaShieldingOptions aOptions)
    {
        Implementation.CopyTo(aOptions?.Implementation);
    }

    public ViaShieldingOptions Replicate()
    {
        return GetManagedWrapper<ViaShieldingOptions>((BaseImplementation_intf.IBaseImplementation)Implementation.Replicate());
    }

    /// <summary>
    /// The parameter list is passed as is to both the import and the export.
    /// Export_ToParameters_SelectedObjects is a separate implementation call from
    /// Export_ToParameters, and the wrapper adds nothing to either.
    /// </summary>
    public void Import_FromParameters(IParameterList aParameters)
    {
        Implementation.Import_FromParameters(aParameters);
    }

    public void Export_ToParameters(IParameterList aParameters)
    {
        Implementation.Export_ToParameters(aParameters);
    }

    public void Export_ToParameters_SelectedObjects(IParameterList aParameters)
    {
        Implementation.Export_ToParameters_SelectedObjects(aParameters);
    }

    /// <summary>
    /// Every read or write of these properties goes to the implementation without caching, so two
    /// reads can differ if the native side changes the value between them.
    /// </summary>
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

    public Net ViaNet
    {
        get { return GetProperty_ViaNet(); }
        set { SetProperty_ViaNet(value); }
    }

    public string NetName
    {
        get { return GetProperty_NetName(); }
        set { SetProperty_NetName(value); }
    }

    public string ViaNetName
    {
        get { return GetProperty_ViaNetName(); }
        set { SetProperty_ViaNetName(value); }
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

    public int RowStep
    {
        get { return GetProperty_RowStep(); }
        set { SetProperty_RowStep(value); }
    }

    public int RowCount
    {
        get { return GetProperty_RowCount(); }
        set { SetProperty_RowCount(value); }
    }

    public int Distance
    {
        get { return GetProperty_Distance(); }
        set { SetProperty_Distance(value); }
    }

    public bool MultipleObjects
    {
        get { return GetProperty_MultipleObjects(); }
        set { SetProperty_MultipleObjects(value); }
    }

    public bool AddCopper
    {
        get { return GetProperty_AddCopper(); }
        set { SetProperty_AddCopper(value); }
    }

    public bool AddPolyCutout
    {
        get { return GetProperty_AddPolyCutout(); }
        set { SetProperty_AddPolyCutout(value); }
    }

    public Container Objects
    {
        get { return GetProperty_Objects(); }
        set { SetProperty_Objects(value); }
    }

    public int ViaPitch
    {
        get { return GetProperty_ViaPitch(); }
        set { SetProperty_ViaPitch(value); }
    }

    public int ViaPitchPositiveTolerance
    {
        get { return GetProperty_ViaPitchPositiveTolerance(); }
        set { SetProperty_ViaPitchPositiveTolerance(value); }
    }

    public int ViaPitchNegativeTolerance
    {
        get { return GetProperty_ViaPitchNegativeTolerance(); }
        set { SetProperty_ViaPitchNegativeTolerance(value); }
    }

    public bool FillInnerArea
    {
        get { return GetProperty_FillInnerArea(); }
        set { SetProperty_FillInnerArea(value); }
    }

    public bool KeepEqualViaPitch
    {
        get { return GetProperty_KeepEqualViaPitch(); }
        set { SetProperty_KeepEqualViaPitch(value); }
    }

    public PolygonalShape ConstraintArea
    {
        get { return GetProperty_ConstraintArea(); }
        set { SetProperty_ConstraintArea(value); }
    }

    public Container TemplateLayerPairs
    {
        get { return GetProperty_TemplateLayerPairs(); }
        set { SetProperty_TemplateLayerPairs(value); }
    }

    /// <summary>
    /// The inherited field is cast on every access. A field of another type throws
    /// InvalidCastException, and a null field yields null, so calls through it then throw
    /// NullReferenceException.
    /// </summary>
    internal ViaShielding_Options_intf.IViaShieldingOptionsImplementation Implementation
    {
        get { return (ViaShielding_Options_intf.IViaShieldingOptionsImplementation)implementation; }
    }
} // class ViaShieldingOptions

}
