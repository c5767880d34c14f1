/*
 * Wraps several kinds of design-rule violation as managed classes, each owning a backing
 * implementation object built by NativeImplementationFactory. Every public constructor runs the
 * same three steps in order: it chains to its base with (false, false), calls
 * InvokeCreateImplementation, and then calls one InitAfterCreation variant on the typed
 * Implementation view. The argument list picks the variant. The protected (bool, bool)
 * constructors skip both later steps; CreateDefault and PadUnderSMDViolation's constructors use
 * them so that a parent constructor body adds no creation or init of its own. The properties keep
 * no managed state, and each get or set goes to the implementation on every access.
 */
using System;
using BaseImplementation_intf;
using PointArray_intf;
using TestpointViolation_intf;
using UnconnectedPinViolation_intf;
using UnpouredPolygonViolation_intf;
using ViaUnderSMDViolation_intf;
using WirebondLengthViolation_intf;
using WirebondMarginViolation_intf;
using WirebondWireToWireViolation_intf;
using ZAxisClearanceViolation_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// This is the first of four testpoint classes with the same structure. They differ only in the
/// factory method inside CreateImplementation and in the interface that Implementation casts to.
/// </summary>
public class TPSViolation_CompBodyClrnc : TestpointDualObjViolation
{
  /// <summary>
  /// This is the full testpoint form: a rule, two primitives, the layer and an optional helper.
  /// Each Primitive is unwrapped through ?.Implementation, so a null argument reaches the
  /// initialiser as null instead of throwing here; that includes the defaulted aHelperPrim.
  /// aViolLayer is passed unchanged.
  /// </summary>
  public TPSViolation_CompBodyClrnc(Primitive aRule, Primitive prim1, Primitive prim2, TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
    : base(false, false)
  {
    // This call must come before the next line. Implementation casts the inherited implementation
    // field, so calling through it before an implementation is in place would fail.
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
  }

  /// <summary>
  /// This is the generic three-argument form shared by every class here. It goes through the
  /// IViolation initialiser, so no layer or helper is passed.
  /// </summary>
  public TPSViolation_CompBodyClrnc(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  /// <summary>
  /// The parameterless form initialises the implementation with no rule and no primitives.
  /// </summary>
  public TPSViolation_CompBodyClrnc()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  /// <summary>
  /// This form wraps an existing data-model primitive, which is handed straight to
  /// InitAfterCreation with no null check in this class.
  /// </summary>
  public TPSViolation_CompBodyClrnc(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  /// <summary>
  /// This constructor does no implementation work: neither InvokeCreateImplementation nor any
  /// InitAfterCreation runs, and both bool arguments are ignored.
  /// </summary>
  protected TPSViolation_CompBodyClrnc(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  /// <summary>
  /// Returns a wrapper built by the protected constructor, so nothing in this class assigns
  /// implementation on this path.
  /// </summary>
  internal static TPSViolation_CompBodyClrnc CreateDefault()
  {
    return new TPSViolation_CompBodyClrnc(false, false);
  }

  /// <summary>
  /// The factory result is stored in the inherited field before SetManagedWrapper is called, so the
  /// back-link to this wrapper is set on the same object that Implementation later casts. Every
  /// factory call in this file passes IntPtr.Zero as its pointer argument.
  /// </summary>
  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateTPSViolation_CompBodyClrncImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// The cast is redone on every access. It throws InvalidCastException if the field holds an
  /// implementation that does not support this interface.
  /// </summary>
  internal ITPSViolation_CompBodyClrncImplementation Implementation => (ITPSViolation_CompBodyClrncImplementation) implementation;
}

/// <summary>
/// This class follows the TPSViolation_CompBodyClrnc pattern; only the factory method and the cast
/// target differ.
/// </summary>
public class TPSViolation_BoardEdgeClrnc : TestpointDualObjViolation
{
  /// <summary>
  /// Null primitives, including an omitted helper, are forwarded as null.
  /// </summary>
  public TPSViolation_BoardEdgeClrnc(Primitive aRule, Primitive prim1, Primitive prim2, TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
  }

  public TPSViolation_BoardEdgeClrnc(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public TPSViolation_BoardEdgeClrnc()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public TPSViolation_BoardEdgeClrnc(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  /// <summary>
  /// Like its siblings, this constructor skips creation so that CreateDefault can return a bare
  /// wrapper.
  /// </summary>
  protected TPSViolation_BoardEdgeClrnc(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static TPSViolation_BoardEdgeClrnc CreateDefault()
  {
    return new TPSViolation_BoardEdgeClrnc(false, false);
  }

  /// <summary>
  /// This class builds its own implementation type; the other steps match the sibling classes.
  /// </summary>
  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateTPSViolation_BoardEdgeClrncImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  internal ITPSViolation_BoardEdgeClrncImplementation Implementation => (ITPSViolation_BoardEdgeClrncImplementation) implementation;
}

/// <summary>
/// This class is a third copy of the testpoint pattern. Only CreatePadHoleClrncImplementation and
/// the cast in Implementation set it apart.
/// </summary>
public class TPSViolation_PadHoleClrnc : TestpointDualObjViolation
{
  public TPSViolation_PadHoleClrnc(Primitive aRule, Primitive prim1, Primitive prim2, TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
    : base(false, false)
  {
    InvokeCreateImplementation();
    // The layer wrapper is passed through as given, while the primitives are unwrapped to their
    // implementations.
    Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
  }

  public TPSViolation_PadHoleClrnc(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public TPSViolation_PadHoleClrnc()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public TPSViolation_PadHoleClrnc(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected TPSViolation_PadHoleClrnc(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static TPSViolation_PadHoleClrnc CreateDefault()
  {
    return new TPSViolation_PadHoleClrnc(false, false);
  }

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateTPSViolation_PadHoleClrncImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  internal ITPSViolation_PadHoleClrncImplementation Implementation => (ITPSViolation_PadHoleClrncImplementation) implementation;
}

/// <summary>
/// This is the last testpoint class, with the same four public initialisation paths as the three
/// above.
/// </summary>
public class TPSViolation_ViaHoleClrnc : TestpointDualObjViolation
{
  public TPSViolation_ViaHoleClrnc(Primitive aRule, Primitive prim1, Primitive prim2, TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
  }

  public TPSViolation_ViaHoleClrnc(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public TPSViolation_ViaHoleClrnc()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public TPSViolation_ViaHoleClrnc(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected TPSViolation_ViaHoleClrnc(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static TPSViolation_ViaHoleClrnc CreateDefault()
  {
    return new TPSViolation_ViaHoleClrnc(false, false);
  }

  protected override IBaseImplementation CreateImplementation()
  {
    // The new object is linked back to this wrapper before being returned, matching every other
    // override in this file.
    implementation = NativeImplementationFactory.Instance.CreateTPSViolation_ViaHoleClrncImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  internal ITPSViolation_ViaHoleClrncImplementation Implementation => (ITPSViolation_ViaHoleClrncImplementation) implementation;
}

/// <summary>
/// Unlike the testpoint classes, this class has no layer-and-helper constructor, so it has three
/// public initialisation paths. It also exposes three read-only values taken from the
/// implementation.
/// </summary>
public class UnconnectedPinViolation : CenteredCustomDrawnViolation
{
  public UnconnectedPinViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public UnconnectedPinViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public UnconnectedPinViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected UnconnectedPinViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static UnconnectedPinViolation CreateDefault()
  {
    return new UnconnectedPinViolation(false, false);
  }

  /// <summary>
  /// These private getters only back the public v-prefixed properties below. Nothing is cached, so
  /// each property read calls the implementation again.
  /// </summary>
  private IPointArray GetProperty_DotsArray() => Implementation.GetProperty_DotsArray();

  private TCoordPointWrapper GetProperty_PadSymCenter() => Implementation.GetProperty_PadSymCenter();

  private TCoordLine GetProperty_TrackLine() => Implementation.GetProperty_TrackLine();

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateUnconnectedPinViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// There is no setter, so these values can be changed only inside the implementation.
  /// </summary>
  public TCoordPointWrapper vPadSymCenter => GetProperty_PadSymCenter();

  public IPointArray vDotsArray => GetProperty_DotsArray();

  public TCoordLine vTrackLine => GetProperty_TrackLine();

  internal IUnconnectedPinViolationImplementation Implementation => (IUnconnectedPinViolationImplementation) implementation;
}

/// <summary>
/// This class adds a polygon-only constructor to the usual paths and exposes the polygon as a
/// managed wrapper.
/// </summary>
public class ModifiedPolygonViolation : CenteredCustomDrawnViolation
{
  /// <summary>
  /// This form takes a rule and a single polygon. It uses its own initialiser instead of the
  /// two-primitive one, so no second primitive is passed.
  /// </summary>
  public ModifiedPolygonViolation(Primitive aRule, Primitive aPolygon)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IModifiedPolygonViolationImplementation(aRule?.Implementation, aPolygon?.Implementation);
  }

  public ModifiedPolygonViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public ModifiedPolygonViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public ModifiedPolygonViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected ModifiedPolygonViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static ModifiedPolygonViolation CreateDefault()
  {
    return new ModifiedPolygonViolation(false, false);
  }

  /// <summary>
  /// Unlike most getters here, this one is protected, so subclasses can read the polygon. The raw
  /// implementation result is turned back into a managed SignalLayerPolygon through
  /// BaseWrapper.GetManagedWrapper.
  /// </summary>
  protected SignalLayerPolygon GetProperty_Polygon() => BaseWrapper.GetManagedWrapper<SignalLayerPolygon>(Implementation.GetProperty_Polygon());

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateModifiedPolygonViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// The property is read-only; no setter exists for the polygon in this class.
  /// </summary>
  public SignalLayerPolygon Polygon => GetProperty_Polygon();

  internal IModifiedPolygonViolationImplementation Implementation => (IModifiedPolygonViolationImplementation) implementation;
}

/// <summary>
/// PadUnderSMDViolation derives from this class. It adds a four-primitive constructor, a settable
/// helper primitive and a read-only line value.
/// </summary>
public class ViaUnderSMDViolation : CenteredCustomDrawnViolation
{
  /// <summary>
  /// This form takes the rule plus three primitives, each unwrapped with ?. so that nulls pass
  /// through, and uses this class's own initialiser.
  /// </summary>
  public ViaUnderSMDViolation(Primitive aRule, Primitive prim1, Primitive prim2, Primitive prim3)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViaUnderSMDViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, prim3?.Implementation);
  }

  public ViaUnderSMDViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public ViaUnderSMDViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public ViaUnderSMDViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  /// <summary>
  /// PadUnderSMDViolation's constructors chain here. This empty body keeps the parent from creating
  /// or initialising an implementation before the subclass does its own.
  /// </summary>
  protected ViaUnderSMDViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static ViaUnderSMDViolation CreateDefault()
  {
    return new ViaUnderSMDViolation(false, false);
  }

  private TCoordLine GetProperty_45DegLine() => Implementation.GetProperty_45DegLine();

  /// <summary>
  /// Converts the implementation-level helper back into its managed Primitive wrapper.
  /// </summary>
  private Primitive GetProperty_HelperPrim() => BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_HelperPrim());

  /// <summary>
  /// The value is unwrapped to its implementation, and a null value is forwarded as null.
  /// </summary>
  private void SetProperty_HelperPrim(Primitive aValue) => Implementation.SetProperty_HelperPrim(aValue?.Implementation);

  /// <summary>
  /// PadUnderSMDViolation overrides this method, so calling it on such an instance reaches that
  /// override, not this one.
  /// </summary>
  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateViaUnderSMDViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// Both accessors convert between managed wrappers and implementations on every use; no copy of
  /// the helper is kept in this class.
  /// </summary>
  public Primitive HelperPrim
  {
    get => GetProperty_HelperPrim();
    set => SetProperty_HelperPrim(value);
  }

  public TCoordLine v45DegLine => GetProperty_45DegLine();

  /// <summary>
  /// PadUnderSMDViolation hides this property with its own cast.
  /// </summary>
  internal IViaUnderSMDViolationImplementation Implementation => (IViaUnderSMDViolationImplementation) implementation;
}

/// <summary>
/// This class inherits HelperPrim and v45DegLine. Its constructors repeat the parent's argument
/// lists but chain to the parent's protected constructor, so only its own creation and init steps
/// run.
/// </summary>
public class PadUnderSMDViolation : ViaUnderSMDViolation
{
  public PadUnderSMDViolation(Primitive aRule, Primitive prim1, Primitive prim2, Primitive prim3)
    : base(false, false)
  {
    InvokeCreateImplementation();
    // The init call goes through this class's hiding Implementation property, so it uses
    // IPadUnderSMDViolationImplementation.
    Implementation.InitAfterCreation_IViaUnderSMDViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, prim3?.Implementation);
  }

  public PadUnderSMDViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public PadUnderSMDViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public PadUnderSMDViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected PadUnderSMDViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static PadUnderSMDViolation CreateDefault()
  {
    return new PadUnderSMDViolation(false, false);
  }

  /// <summary>
  /// This override stores a PadUnderSMD implementation in the shared field that the parent's
  /// members also read.
  /// </summary>
  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreatePadUnderSMDViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// The new keyword hides the parent's property. Code typed as ViaUnderSMDViolation, including the
  /// inherited HelperPrim and v45DegLine, still casts to IViaUnderSMDViolationImplementation, which
  /// works only if the object built here also implements that interface.
  /// </summary>
  internal new IPadUnderSMDViolationImplementation Implementation => (IPadUnderSMDViolationImplementation) implementation;
}

/// <summary>
/// This class derives from BaseCustomDrawnViolation rather than the centred base, and adds one
/// integer value.
/// </summary>
public class WirebondLengthViolation : BaseCustomDrawnViolation
{
  /// <summary>
  /// This is the generic rule-and-two-primitives form; this class has no specialised constructor.
  /// </summary>
  public WirebondLengthViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public WirebondLengthViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public WirebondLengthViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected WirebondLengthViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static WirebondLengthViolation CreateDefault()
  {
    return new WirebondLengthViolation(false, false);
  }

  /// <summary>
  /// These private accessors forward the integer unchanged in both directions.
  /// </summary>
  private int GetProperty_ActualLength() => Implementation.GetProperty_ActualLength();

  private void SetProperty_ActualLength(int aValue) => Implementation.SetProperty_ActualLength(aValue);

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateWirebondLengthViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// No range check is made here, so zero or negative values go to the implementation as given.
  /// </summary>
  public int ActualLength
  {
    get => GetProperty_ActualLength();
    set => SetProperty_ActualLength(value);
  }

  internal IWirebondLengthViolationImplementation Implementation => (IWirebondLengthViolationImplementation) implementation;
}

/// <summary>
/// Apart from construction, this class adds no members: its five public initialisation paths lead
/// into ClearanceViolation and the implementation.
/// </summary>
public class WirebondMarginViolation : ClearanceViolation
{
  /// <summary>
  /// This clearance form has no gap value. aIsHoleClearanceViolation defaults to false, and the two
  /// points and the layer are passed through unchanged.
  /// </summary>
  public WirebondMarginViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  /// <summary>
  /// This form matches the one above plus an explicit aGap, which selects the longer clearance
  /// initialiser overload.
  /// </summary>
  public WirebondMarginViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  /// <summary>
  /// This generic form passes no points and no layer, only the rule and two primitives.
  /// </summary>
  public WirebondMarginViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public WirebondMarginViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public WirebondMarginViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected WirebondMarginViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static WirebondMarginViolation CreateDefault()
  {
    return new WirebondMarginViolation(false, false);
  }

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateWirebondMarginViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  internal IWirebondMarginViolationImplementation Implementation => (IWirebondMarginViolationImplementation) implementation;
}

/// <summary>
/// This clearance class adds a closest-distance value and two 3D points on top of the usual
/// constructor set.
/// </summary>
public class WirebondWireToWireViolation : ClearanceViolation
{
  public WirebondWireToWireViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    // The two points taken by this constructor are 2D wrappers, separate from the 3D point
    // properties below.
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  public WirebondWireToWireViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  public WirebondWireToWireViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public WirebondWireToWireViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public WirebondWireToWireViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected WirebondWireToWireViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static WirebondWireToWireViolation CreateDefault()
  {
    return new WirebondWireToWireViolation(false, false);
  }

  /// <summary>
  /// The accessors for the distance and both 3D points forward straight to the implementation, with
  /// no validation in this class.
  /// </summary>
  private int GetProperty_ActualClosestDistance() => Implementation.GetProperty_ActualClosestDistance();

  private void SetProperty_ActualClosestDistance(int aValue) => Implementation.SetProperty_ActualClosestDistance(aValue);

  private TCoordPoint3D GetProperty_ViolationPt3D1() => Implementation.GetProperty_ViolationPt3D1();

  private void SetProperty_ViolationPt3D1(TCoordPoint3D aValue) => Implementation.SetProperty_ViolationPt3D1(aValue);

  private TCoordPoint3D GetProperty_ViolationPt3D2() => Implementation.GetProperty_ViolationPt3D2();

  private void SetProperty_ViolationPt3D2(TCoordPoint3D aValue) => Implementation.SetProperty_ViolationPt3D2(aValue);

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateWirebondWireToWireViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// Any integer, including zero or a negative value, is passed on as given.
  /// </summary>
  public int ActualClosestDistance
  {
    get => GetProperty_ActualClosestDistance();
    set => SetProperty_ActualClosestDistance(value);
  }

  /// <summary>
  /// No constructor of this class takes 3D points, so within this class they can be set only
  /// through these setters.
  /// </summary>
  public TCoordPoint3D ViolationPt3D1
  {
    get => GetProperty_ViolationPt3D1();
    set => SetProperty_ViolationPt3D1(value);
  }

  public TCoordPoint3D ViolationPt3D2
  {
    get => GetProperty_ViolationPt3D2();
    set => SetProperty_ViolationPt3D2(value);
  }

  internal IWirebondWireToWireViolationImplementation Implementation => (IWirebondWireToWireViolationImplementation) implementation;
}

/// <summary>
/// This clearance class carries two layers and two 3D points, and it is the only class here with a
/// constructor that takes them.
/// </summary>
public class ZAxisClearanceViolation : ClearanceViolation
{
  /// <summary>
  /// This form takes 3D points and two layers and uses its own initialiser. The clearance overloads
  /// below take 2D points and a single layer instead.
  /// </summary>
  public ZAxisClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPoint3D point1, TCoordPoint3D point2, TV7_LayerWrapper layer1, TV7_LayerWrapper layer2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IZAxisClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, point1, point2, layer1, layer2);
  }

  public ZAxisClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  /// <summary>
  /// This overload adds aGap and selects the longer clearance initialiser, as in the wirebond
  /// classes.
  /// </summary>
  public ZAxisClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
  }

  public ZAxisClearanceViolation(Primitive aRule, Primitive p1, Primitive p2)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
  }

  public ZAxisClearanceViolation()
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation();
  }

  public ZAxisClearanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected ZAxisClearanceViolation(bool dummy1, bool dummy2)
    : base(false, false)
  {
  }

  internal static ZAxisClearanceViolation CreateDefault()
  {
    return new ZAxisClearanceViolation(false, false);
  }

  /// <summary>
  /// The layer accessors pass TV7_LayerWrapper values through unchanged in both directions.
  /// </summary>
  private TV7_LayerWrapper GetProperty_Layer1() => Implementation.GetProperty_Layer1();

  private void SetProperty_Layer1(TV7_LayerWrapper aValue) => Implementation.SetProperty_Layer1(aValue);

  private TV7_LayerWrapper GetProperty_Layer2() => Implementation.GetProperty_Layer2();

  private void SetProperty_Layer2(TV7_LayerWrapper aValue) => Implementation.SetProperty_Layer2(aValue);

  private TCoordPoint3D GetProperty_ViolationPt3D1() => Implementation.GetProperty_ViolationPt3D1();

  private void SetProperty_ViolationPt3D1(TCoordPoint3D aValue) => Implementation.SetProperty_ViolationPt3D1(aValue);

  private TCoordPoint3D GetProperty_ViolationPt3D2() => Implementation.GetProperty_ViolationPt3D2();

  private void SetProperty_ViolationPt3D2(TCoordPoint3D aValue) => Implementation.SetProperty_ViolationPt3D2(aValue);

  protected override IBaseImplementation CreateImplementation()
  {
    implementation = NativeImplementationFactory.Instance.CreateZAxisClearanceViolationImplementation(IntPtr.Zero);
    implementation.SetManagedWrapper(this);
    return implementation;
  }

  /// <summary>
  /// Layer1 and Layer2 are separate properties from the single aViolLayer taken by the clearance
  /// constructors.
  /// </summary>
  public TV7_LayerWrapper Layer1
  {
    get => GetProperty_Layer1();
    set => SetProperty_Layer1(value);
  }

  public TV7_LayerWrapper Layer2
  {
    get => GetProperty_Layer2();
    set => SetProperty_Layer2(value);
  }

  /// <summary>
  /// Only the 3D constructor sets these points during initialisation; after the other constructors
  /// they are set only through these setters.
  /// </summary>
  public TCoordPoint3D ViolationPt3D1
  {
    get => GetProperty_ViolationPt3D1();
    set => SetProperty_ViolationPt3D1(value);
  }

  public TCoordPoint3D ViolationPt3D2
  {
    get => GetProperty_ViolationPt3D2();
    set => SetProperty_ViolationPt3D2(value);
  }

  /// <summary>
  /// The cast is checked on every access, like every Implementation property in this file.
  /// </summary>
  internal IZAxisClearanceViolationImplementation Implementation => (IZAxisClearanceViolationImplementation) implementation;
}
