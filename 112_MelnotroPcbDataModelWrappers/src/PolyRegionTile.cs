/*
 * Wraps a native polygon-region tile. Each of the three public constructors creates the
 * implementation and then calls one of its initializers: the one taking tile bounds, the one
 * taking no arguments, or the one taking a data-model primitive. TileBounds is a property over the
 * public GetTileBounds and SetTileBounds, which forward to the implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

using System;

public class PolyRegionTile : PolyRegion
{
  public PolyRegionTile(RT_PCB.TCoordRectWrapper aTileBounds) : base(false, false)
  {
    InvokeCreateImplementation();
    // Uses the tile-specific initializer InitAfterCreation_IPolyRegionTileImplementation, not
    // plain InitAfterCreation, so the bounds are handed over at initialization.
    this.Implementation.InitAfterCreation_IPolyRegionTileImplementation(aTileBounds);
  }

  public PolyRegionTile() : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation();
  }

  public PolyRegionTile(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation(aDMPrimitive);
  }

  /// <summary>
  /// Creates no implementation; SplitPlaneRegion chains to this constructor so that only its own
  /// implementation gets created.
  /// </summary>
  protected PolyRegionTile(bool dummy1, bool dummy2) : base(false, false)
  {
  }

  static internal PolyRegionTile CreateDefault()
  {
    return new PolyRegionTile(false, false);
  }

  protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
  {
    this.implementation = NativeImplementationFactory.Instance.CreatePolyRegionTileImplementation(IntPtr.Zero);
    this.implementation.SetManagedWrapper(this);
    return this.implementation;
  }

  new internal SplitPlaneObj_intf.IPolyRegionTileImplementation Implementation
  {
    get
    {
      return ((SplitPlaneObj_intf.IPolyRegionTileImplementation)(this.implementation));
    }
  }

  public RT_PCB.TCoordRectWrapper TileBounds
  {
    get
    {
      return this.GetTileBounds();
    }
    set
    {
      this.SetTileBounds(value);
    }
  }

  public RT_PCB.TCoordRectWrapper GetTileBounds()
  {
    return this.Implementation.GetTileBounds();
  }

  public void SetTileBounds(RT_PCB.TCoordRectWrapper aValue)
  {
    this.Implementation.SetTileBounds(aValue);
  }
}
