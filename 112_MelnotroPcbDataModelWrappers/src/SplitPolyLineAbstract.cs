/*
 * Wraps a native split polyline segment bounded by two anchor points. FromPoint and ToPoint are
 * read-only and map the implementation's anchor points back to AnchorPoint wrappers, while
 * IsInvalid can be read and set. The conversion methods pair a line with an anchor coordinate to
 * move between this segment and an absolute line. ExportToString and ImportFromString carry the
 * segment through a string. Editing calls such as Expand and MovePoint pass the parent primitive,
 * the anchor and the shape as implementations.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

using System;

public class SplitPolyLineAbstract : PCBDataModelWrapper
{
  public SplitPolyLineAbstract() : base(false, false)
  {
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation();
  }

  protected SplitPolyLineAbstract(bool dummy1, bool dummy2) : base(false, false)
  {
  }

  static internal SplitPolyLineAbstract CreateDefault()
  {
    return new SplitPolyLineAbstract(false, false);
  }

  private bool GetProperty_IsInvalid()
  {
    return this.Implementation.GetProperty_IsInvalid();
  }

  private void SetProperty_IsInvalid(bool aValue)
  {
    this.Implementation.SetProperty_IsInvalid(aValue);
  }

  private AnchorPoint GetProperty_FromPoint()
  {
    // Each read asks GetManagedWrapper for the AnchorPoint matching the implementation's point;
    // this class caches no wrapper.
    return BaseWrapper.GetManagedWrapper<AnchorPoint>(this.Implementation.GetProperty_FromPoint());
  }

  private AnchorPoint GetProperty_ToPoint()
  {
    return BaseWrapper.GetManagedWrapper<AnchorPoint>(this.Implementation.GetProperty_ToPoint());
  }

  protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
  {
    this.implementation = NativeImplementationFactory.Instance.CreateSplitPolyLineAbstractImplementation(IntPtr.Zero);
    this.implementation.SetManagedWrapper(this);
    return this.implementation;
  }

  new internal SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation Implementation
  {
    get
    {
      return ((SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation)(this.implementation));
    }
  }

  public AnchorPoint FromPoint
  {
    get
    {
      return this.GetProperty_FromPoint();
    }
  }

  public AnchorPoint ToPoint
  {
    get
    {
      return this.GetProperty_ToPoint();
    }
  }

  public bool IsInvalid
  {
    get
    {
      return this.GetProperty_IsInvalid();
    }
    set
    {
      this.SetProperty_IsInvalid(value);
    }
  }

  /// <summary>
  /// ToAbsoluteCoordLine and ToAbsoluteLine take the same anchor point and differ only in the
  /// returned type, TCoordLine versus the common LineType.
  /// </summary>
  public RT_PCB.TCoordLine ToAbsoluteCoordLine(RT_PCB.TCoordPointWrapper aAnchorPoint)
  {
    return this.Implementation.ToAbsoluteCoordLine(aAnchorPoint);
  }

  public Melnotro.Pcb.Common.BaseGeometry.LineType ToAbsoluteLine(RT_PCB.TCoordPointWrapper aAnchorPoint)
  {
    return this.Implementation.ToAbsoluteLine(aAnchorPoint);
  }

  /// <summary>
  /// Both From methods take an absolute line plus the anchor point and return nothing.
  /// </summary>
  public void FromAbsoluteCoordLine(RT_PCB.TCoordLine aLine, RT_PCB.TCoordPointWrapper aAnchorPoint)
  {
    this.Implementation.FromAbsoluteCoordLine(aLine, aAnchorPoint);
  }

  public void FromAbsoluteLine(Melnotro.Pcb.Common.BaseGeometry.LineType aLine, RT_PCB.TCoordPointWrapper aAnchorPoint)
  {
    this.Implementation.FromAbsoluteLine(aLine, aAnchorPoint);
  }

  public string ExportToString()
  {
    return this.Implementation.ExportToString();
  }

  public void ImportFromString(string aSource)
  {
    this.Implementation.ImportFromString(aSource);
  }

  public AnchorPoint GetOppositePoint(AnchorPoint aPoint)
  {
    // The given point is converted to its implementation, with null staying null, and the opposite
    // point comes back as its AnchorPoint wrapper.
    return BaseWrapper.GetManagedWrapper<AnchorPoint>(this.Implementation.GetOppositePoint(aPoint == null ? ((SplitPolyLineAbstractObj_intf.IAnchorPointImplementation)null) : aPoint.Implementation));
  }

  public void Expand(Primitive aParentPrimitive, PolygonalShape aShape)
  {
    this.Implementation.Expand(aParentPrimitive == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : aParentPrimitive.Implementation, aShape == null ? ((PolygonalShapeObj_intf.IPolygonalShapeImplementation)null) : aShape.Implementation);
  }

  public bool MovePoint(Primitive aParentPrimitive, AnchorPoint aPoint, object aPoly, PolygonalShape aShape)
  {
    // aPoly goes to the implementation untouched as an object, while the other three arguments are
    // mapped to their implementations with null kept as null.
    return this.Implementation.MovePoint(aParentPrimitive == null ? ((Datalib0_intf.IPrimitiveImplementation)null) : aParentPrimitive.Implementation, aPoint == null ? ((SplitPolyLineAbstractObj_intf.IAnchorPointImplementation)null) : aPoint.Implementation, aPoly, aShape == null ? ((PolygonalShapeObj_intf.IPolygonalShapeImplementation)null) : aShape.Implementation);
  }
}
