/*
 * Gives managed code an anchor point whose X, Y, coordinate-point and data-model values all live
 * in a native implementation object that this class forwards to. The public constructor creates
 * that implementation and then initializes it, while CreateDefault returns an instance built by
 * the protected constructor, which does neither. The public properties go through private getter
 * and setter methods, and the class holds no coordinate state of its own.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

using System;

public class AnchorPoint : PCBDataModelWrapper
{
  public AnchorPoint() : base(false, false)
  {
    // InvokeCreateImplementation comes before InitAfterCreation because Implementation only casts
    // the implementation field, which CreateImplementation assigns.
    InvokeCreateImplementation();
    this.Implementation.InitAfterCreation();
  }

  /// <summary>
  /// Leaves the implementation field unset; the two bool arguments are ignored and only select this
  /// overload.
  /// </summary>
  protected AnchorPoint(bool dummy1, bool dummy2) : base(false, false)
  {
  }

  static internal AnchorPoint CreateDefault()
  {
    return new AnchorPoint(false, false);
  }

  private PCBDataModel.Interfaces.SplitLines.IPCBDM_AnchorPoint GetProperty_DMAnchorPoint()
  {
    return this.Implementation.GetProperty_DMAnchorPoint();
  }

  private int GetProperty_X()
  {
    return this.Implementation.GetProperty_X();
  }

  private void SetProperty_X(int aValue)
  {
    this.Implementation.SetProperty_X(aValue);
  }

  private int GetProperty_Y()
  {
    return this.Implementation.GetProperty_Y();
  }

  private void SetProperty_Y(int aValue)
  {
    this.Implementation.SetProperty_Y(aValue);
  }

  private RT_PCB.TCoordPointWrapper GetAsCoordPoint()
  {
    return this.Implementation.GetAsCoordPoint();
  }

  private void SetAsCoordPoint(RT_PCB.TCoordPointWrapper aValue)
  {
    this.Implementation.SetAsCoordPoint(aValue);
  }

  protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
  {
    this.implementation = NativeImplementationFactory.Instance.CreateAnchorPointImplementation(IntPtr.Zero);
    this.implementation.SetManagedWrapper(this);
    return this.implementation;
  }

  /// <summary>
  /// Hides the base Implementation with the anchor-point interface; the cast yields null if the
  /// field is null and throws InvalidCastException if it holds another type.
  /// </summary>
  new internal SplitPolyLineAbstractObj_intf.IAnchorPointImplementation Implementation
  {
    get
    {
      return ((SplitPolyLineAbstractObj_intf.IAnchorPointImplementation)(this.implementation));
    }
  }

  public PCBDataModel.Interfaces.SplitLines.IPCBDM_AnchorPoint DMAnchorPoint
  {
    get
    {
      return this.GetProperty_DMAnchorPoint();
    }
  }

  public int X
  {
    get
    {
      return this.GetProperty_X();
    }
    set
    {
      this.SetProperty_X(value);
    }
  }

  public int Y
  {
    get
    {
      return this.GetProperty_Y();
    }
    set
    {
      this.SetProperty_Y(value);
    }
  }

  public RT_PCB.TCoordPointWrapper AsCoordPoint
  {
    get
    {
      return this.GetAsCoordPoint();
    }
    set
    {
      this.SetAsCoordPoint(value);
    }
  }

  public void Assign(AnchorPoint aSource)
  {
    // A null source is passed on as a null implementation instead of raising
    // NullReferenceException here.
    this.Implementation.Assign(aSource == null ? ((SplitPolyLineAbstractObj_intf.IAnchorPointImplementation)null) : aSource.Implementation);
  }
}
