/*
 * Wraps a native split-plane region, a region tile that holds primitive links, connectivity flags
 * and hole bounding rectangles. Its constructors mirror PolyRegionTile's, but they create the
 * split-plane-region implementation through this class's CreateImplementation. Links, connectivity
 * and hole data all stay in the implementation. The wrapper only converts Primitive, SplitPlane
 * and ContainerIterator values between managed wrappers and their implementations.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

using System;

public class SplitPlaneRegion : PolyRegionTile
{
  /// <summary>
  /// Chains to PolyRegionTile's protected constructor, whose body is empty, so the only
  /// implementation made is the one from this class's CreateImplementation.
  /// </summary>
  public SplitPlaneRegion(RT_PCB.TCoordRectWrapper aTileBounds) : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation_IPolyRegionTileImplementation(aTileBounds);
  }

  public SplitPlaneRegion() : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation();
  }

  public SplitPlaneRegion(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation(aDMPrimitive);
  }

  protected SplitPlaneRegion(bool dummy1, bool dummy2) : base(false, false)
  {
  }

  static internal SplitPlaneRegion CreateDefault()
  {
    return new SplitPlaneRegion(false, false);
  }

  protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
  {
    this.implementation = NativeImplementationFactory.Instance.CreateSplitPlaneRegionImplementation(IntPtr.Zero);
    this.implementation.SetManagedWrapper(this);
    return this.implementation;
  }

  /// <summary>
  /// The inherited TileBounds members still go through PolyRegionTile's Implementation, which casts
  /// this same field to IPolyRegionTileImplementation.
  /// </summary>
  new internal SplitPlaneObj_intf.ISplitPlaneRegionImplementation Implementation
  {
    get
    {
      return ((SplitPlaneObj_intf.ISplitPlaneRegionImplementation)(this.implementation));
    }
  }

  public void SetHoleBoundRectanglesLength(int aLength)
  {
    this.Implementation.SetHoleBoundRectanglesLength(aLength);
  }

  /// <summary>
  /// idx is not checked here; any range check against the length set by
  /// SetHoleBoundRectanglesLength is left to the implementation.
  /// </summary>
  public void SetHoleBoundRectangle(int idx, RT_PCB.TCoordRectWrapper aRect)
  {
    this.Implementation.SetHoleBoundRectangle(idx, aRect);
  }

  public void ClearLinkedPadsAndVias()
  {
    this.Implementation.ClearLinkedPadsAndVias();
  }

  public void SetConnectivityValid(bool aValue)
  {
    this.Implementation.SetConnectivityValid(aValue);
  }

  public SplitPlane GetSplitPlane()
  {
    return BaseWrapper.GetManagedWrapper<SplitPlane>(this.Implementation.GetSplitPlane());
  }

  public bool CreateLink(Primitive p)
  {
    // CreateLink, BreakLink and Linked each forward a null primitive as null and return the
    // implementation's result unchanged.
    return this.Implementation.CreateLink(p == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : p.Implementation);
  }

  public bool BreakLink(Primitive p)
  {
    return this.Implementation.BreakLink(p == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : p.Implementation);
  }

  public bool Linked(Primitive p)
  {
    return this.Implementation.Linked(p == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : p.Implementation);
  }

  public bool TestConnectivity(Primitive p)
  {
    return this.Implementation.TestConnectivity(p == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : p.Implementation);
  }

  public void EstablishVerticalConnectivity()
  {
    this.Implementation.EstablishVerticalConnectivity();
  }

  public void ResetVerticalConnectivity()
  {
    this.Implementation.ResetVerticalConnectivity();
  }

  public ContainerIterator CreatePadViaIterator()
  {
    return BaseWrapper.GetManagedWrapper<ContainerIterator>(this.Implementation.CreatePadViaIterator());
  }

  public bool GetHole_BoundinRectangle(int idx, ref int lowX, ref int lowY, ref int highX, ref int highY)
  {
    // Because the coordinates are ref parameters, callers must assign all four before the call;
    // the bool result comes from the implementation as is.
    return this.Implementation.GetHole_BoundinRectangle(idx, ref lowX, ref lowY, ref highX, ref highY);
  }
}
