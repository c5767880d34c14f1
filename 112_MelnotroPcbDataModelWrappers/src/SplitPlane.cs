/*
 * Exposes a split plane, a kind of pourable polygon, by forwarding every member to a native
 * split-plane implementation. Wrapper arguments are turned into their implementations on the way
 * in, with null kept as null. Returned implementation objects are turned back into managed
 * wrappers through BaseWrapper.GetManagedWrapper. The MainContour, NegativeRegion, Pourable and
 * DMSplitPlane properties sit on public getter and setter methods that callers can also use
 * directly. The wrapper keeps no state: nested holes, the cached GPC polygon and Z-axis clearance
 * geometry are all requested from or cleared in the implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

using System;

public class SplitPlane : PourablePolygon
{
  public SplitPlane() : base(false, false)
  {
    InvokeCreateImplementation();
    // Runs the parameterless initializer; the next constructor instead initializes the
    // implementation from an existing data-model primitive.
    this.Implementation.InitAfterCreation();
  }

  public SplitPlane(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected SplitPlane(bool dummy1, bool dummy2) : base(false, false)
  {
  }

  static internal SplitPlane CreateDefault()
  {
    return new SplitPlane(false, false);
  }

  protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
  {
    this.implementation = NativeImplementationFactory.Instance.CreateSplitPlaneImplementation(IntPtr.Zero);
    this.implementation.SetManagedWrapper(this);
    return this.implementation;
  }

  new internal SplitPlaneObj_intf.ISplitPlaneImplementation Implementation
  {
    get
    {
      return ((SplitPlaneObj_intf.ISplitPlaneImplementation)(this.implementation));
    }
  }

  public RT_PCB.IPCB_GeometricPolygon MainContour
  {
    get
    {
      return this.GetProperty_MainContour();
    }
    set
    {
      this.SetProperty_MainContour(value);
    }
  }

  /// <summary>
  /// Read-only, and each read maps the implementation's region back to a PolyRegion wrapper through
  /// GetNegativeRegion.
  /// </summary>
  public PolyRegion NegativeRegion
  {
    get
    {
      return this.GetNegativeRegion();
    }
  }

  public bool Pourable
  {
    get
    {
      return this.GetState_Pourable();
    }
    set
    {
      this.SetState_Pourable(value);
    }
  }

  public PCBDataModel.Interfaces.SplitPlane.IPCBDM_SplitPlane DMSplitPlane
  {
    get
    {
      return this.GetProperty_DMSplitPlane();
    }
  }

  public int GetArcApproximation()
  {
    return this.Implementation.GetArcApproximation();
  }

  public bool HasNestedHoles()
  {
    return this.Implementation.HasNestedHoles();
  }

  /// <summary>
  /// With no arguments, nested holes are included and embedded board holes are left out; both flags
  /// reach the implementation unchanged.
  /// </summary>
  public RT_PCB.IPCB_GeometricPolygon CreateGPCPolyRepresentation(bool aIncludeNestedHoles = true, bool withEmbededBoardHoles = false)
  {
    return this.Implementation.CreateGPCPolyRepresentation(aIncludeNestedHoles, withEmbededBoardHoles);
  }

  public void FreeNestedHoles()
  {
    this.Implementation.FreeNestedHoles();
  }

  public void UpdateNestedHoles()
  {
    this.Implementation.UpdateNestedHoles();
  }

  public void FreeNegativePrimitives()
  {
    this.Implementation.FreeNegativePrimitives();
  }

  /// <summary>
  /// Returns nothing: the holes are written into the caller's container through its implementation,
  /// and a null container is passed on as null.
  /// </summary>
  public void GetNestedHoles(Container aOutputNestedHoles)
  {
    this.Implementation.GetNestedHoles(aOutputNestedHoles == null ? ((AbstractContainer_intf.IContainerImplementation)null) : aOutputNestedHoles.Implementation);
  }

  public void MarkConnectedSplitPlaneRegions()
  {
    this.Implementation.MarkConnectedSplitPlaneRegions();
  }

  public bool TestConnectivity(Primitive p)
  {
    return this.Implementation.TestConnectivity(p == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : p.Implementation);
  }

  public void CreateCachedGPCPolygon()
  {
    this.Implementation.CreateCachedGPCPolygon();
  }

  public void DeleteCachedGPCPolygon()
  {
    this.Implementation.DeleteCachedGPCPolygon();
  }

  public void PushState_WithChildren()
  {
    this.Implementation.PushState_WithChildren();
  }

  public void PopState_WithChildren()
  {
    this.Implementation.PopState_WithChildren();
  }

  public void UpdateNegtiveRegion()
  {
    this.Implementation.UpdateNegtiveRegion();
  }

  public void ConstructMainContour()
  {
    this.Implementation.ConstructMainContour();
  }

  /// <summary>
  /// The result is typed only as object, so callers must know the concrete type the implementation
  /// returns.
  /// </summary>
  public object CollectAllRelatedVias()
  {
    return this.Implementation.CollectAllRelatedVias();
  }

  public RT_PCB.IPCB_GeometricPolygon GetZAxisClearancePrimGeometry(Primitive aPrim)
  {
    return this.Implementation.GetZAxisClearancePrimGeometry(aPrim == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : aPrim.Implementation);
  }

  public void RemoveZAxisClearancePrimGeometryCache(Primitive aPrim)
  {
    this.Implementation.RemoveZAxisClearancePrimGeometryCache(aPrim == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : aPrim.Implementation);
  }

  public void ClearZAxisClearancePrimGeometryCache(System.Action<Primitive> aPrimProc)
  {
    // The delegate is wrapped by ProcPrimitiveWrapper.Create and cast to IProcPrimitive, because
    // the implementation accepts only that callback interface and not a managed Action.
    this.Implementation.ClearZAxisClearancePrimGeometryCache(((Datalib0_intf.IProcPrimitive)(ProcPrimitiveWrapper.Create(aPrimProc))));
  }

  public void CollectZAxisClearanceSupposedPrimitives(Container aContainer)
  {
    this.Implementation.CollectZAxisClearanceSupposedPrimitives(aContainer == null ? ((AbstractContainer_intf.IContainerImplementation)null) : aContainer.Implementation);
  }

  public bool GetPrimZAxisClearance(Primitive aPrim, out int aClearance)
  {
    // Returns the implementation's bool and passes its out clearance back unchanged; a null
    // primitive is forwarded as null.
    return this.Implementation.GetPrimZAxisClearance(aPrim == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : aPrim.Implementation, out aClearance);
  }

  public RT_PCB.IPCB_GeometricPolygon GetProperty_MainContour()
  {
    return this.Implementation.GetProperty_MainContour();
  }

  public void SetProperty_MainContour(RT_PCB.IPCB_GeometricPolygon aValue)
  {
    this.Implementation.SetProperty_MainContour(aValue);
  }

  public PolyRegion GetNegativeRegion()
  {
    // GetManagedWrapper converts the region implementation returned here into the PolyRegion
    // wrapper type.
    return BaseWrapper.GetManagedWrapper<PolyRegion>(this.Implementation.GetNegativeRegion());
  }

  public bool GetState_Pourable()
  {
    return this.Implementation.GetState_Pourable();
  }

  public void SetState_Pourable(bool aValue)
  {
    this.Implementation.SetState_Pourable(aValue);
  }

  public PCBDataModel.Interfaces.SplitPlane.IPCBDM_SplitPlane GetProperty_DMSplitPlane()
  {
    return this.Implementation.GetProperty_DMSplitPlane();
  }
}
