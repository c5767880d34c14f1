/*
 * Exposes a managed list of PcbCustomReliefDefs.TCustomRelief values. The storage and logic for
 * that list live in a native implementation object obtained from NativeImplementationFactory. The
 * public constructor creates that object through InvokeCreateImplementation and then calls
 * InitAfterCreation with the default flag; after that, each method forwards its arguments to the
 * Implementation property and returns what comes back. Wrapper arguments such as PolygonalShape or
 * another CustomReliefInfo are reduced to their Implementation with ?., so a null argument reaches
 * the native side as null. Results that are implementation objects are turned back into wrappers
 * with GetManagedWrapper.
 */
using RT_Geometry = Melnotro.Pcb.Common.RT_Geometry;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
  /// <summary>
  /// Implements its own nested _Items interface, so Items can hand out this same object as an
  /// index-only view.
  /// </summary>
  public class CustomReliefInfo : BaseWrapper, CustomReliefInfo._Items
  {
    public interface _Items
    {
      PcbCustomReliefDefs.TCustomRelief this[int index] { get; set; }
    }

    /// <summary>
    /// InitAfterCreation is called on Implementation, which casts the implementation field that
    /// CreateImplementation fills, so it has to come after InvokeCreateImplementation.
    /// </summary>
    public CustomReliefInfo(bool aIsDefault = false)
    : base(false, false)
    {
      InvokeCreateImplementation();
      Implementation.InitAfterCreation(
        aIsDefault
        );
    }

    /// <summary>
    /// Needed to avoid conflict with parameterless wizard constructors in derived classes
    /// </summary>
    protected CustomReliefInfo(bool dummy1, bool dummy2)
    : base(false, false)
    {
    }

    /// <summary>
    /// Goes through the protected constructor, so unlike the public constructor this path calls
    /// neither InvokeCreateImplementation nor InitAfterCreation.
    /// </summary>
    internal static CustomReliefInfo CreateDefault()
    {
      return new CustomReliefInfo(false, false);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
      // IntPtr.Zero is passed to the factory. The new object is stored in the inherited
      // implementation field and given this wrapper through SetManagedWrapper before it is
      // returned.
      implementation = NativeImplementationFactory.Instance.CreateCustomReliefInfoImplementation(IntPtr.Zero);
      implementation.SetManagedWrapper(this);
      return implementation;
    }

    #region Mandatory wrapper implementation for public methods

    private PcbCustomReliefDefs.TCustomRelief GetItem(int index)
    {
      PcbCustomReliefDefs.TCustomRelief result = (Implementation.GetItem(
        index));
      return result;
    }

    private void SetItem(int index, PcbCustomReliefDefs.TCustomRelief value)
    {
      Implementation.SetItem(
        index, value);
    }

    /// <summary>
    /// The comparison happens on the native side; a null aReliefInfo is forwarded as a null
    /// implementation.
    /// </summary>
    public bool IsEqual(CustomReliefInfo aReliefInfo)
    {
      bool result = (Implementation.IsEqual(
        aReliefInfo?.Implementation));
      return result;
    }

    public CustomReliefInfo Replicate()
    {
      // The native Replicate yields an implementation object, which GetManagedWrapper converts
      // into the CustomReliefInfo returned here.
      CustomReliefInfo result = GetManagedWrapper<CustomReliefInfo>(Implementation.Replicate());
      return result;
    }

    public void CopyTo(CustomReliefInfo aReliefInfo)
    {
      Implementation.CopyTo(
        aReliefInfo?.Implementation);
    }

    /// <summary>
    /// The relief geometry queries share one pattern: the shape is unwrapped, the native bool is
    /// returned as is, and the point or vector comes back through the out parameter the native call
    /// fills.
    /// </summary>
    public bool GetReliefLocation(PolygonalShape aShape, PcbCustomReliefDefs.TCustomRelief aCustomRelief, out RT_PCB.TCoordPointWrapper resultPoint)
    {
      bool result = (Implementation.GetReliefLocation(
        aShape?.Implementation, aCustomRelief, out resultPoint));
      return result;
    }

    public bool GetReliefDirection(PolygonalShape aShape, PcbCustomReliefDefs.TCustomRelief aCustomRelief, out RT_Geometry.TVector2D resultDirection)
    {
      bool result = (Implementation.GetReliefDirection(
        aShape?.Implementation, aCustomRelief, out resultDirection));
      return result;
    }

    public bool GetReliefTarget(PolygonalShape aShape, PcbCustomReliefDefs.TCustomRelief aCustomRelief, double aLength, out RT_PCB.TCoordPointWrapper resultPoint)
    {
      bool result = (Implementation.GetReliefTarget(
        aShape?.Implementation, aCustomRelief, aLength, out resultPoint));
      return result;
    }

    public bool GetReliefOffsetProjectLocation(PolygonalShape aShape, PcbCustomReliefDefs.TCustomRelief aCustomRelief, bool aLeftSide, double aOffset, double aLength, out RT_PCB.TCoordPointWrapper resultPoint)
    {
      bool result = (Implementation.GetReliefOffsetProjectLocation(
        aShape?.Implementation, aCustomRelief, aLeftSide, aOffset, aLength, out resultPoint));
      return result;
    }

    /// <summary>
    /// Goes the other way from the geometry queries: from a location on aShape to a relief and its
    /// index, both returned as out values.
    /// </summary>
    public bool GetCustomReliefAtLocation(PolygonalShape aShape, RT_PCB.TCoordPointWrapper aLocation, out PcbCustomReliefDefs.TCustomRelief resultRelief, out int index)
    {
      bool result = (Implementation.GetCustomReliefAtLocation(
        aShape?.Implementation, aLocation, out resultRelief, out index));
      return result;
    }

    public void SetRelief(int aIndex, PcbCustomReliefDefs.TCustomRelief aItem)
    {
      Implementation.SetRelief(
        aIndex, aItem);
    }

    /// <summary>
    /// Export and Import take the same optional aPrefix, empty by default, and pass it through
    /// unchanged.
    /// </summary>
    public void Export_ToParameters(RT_ParameterList.IParameterList aParameters, string aPrefix = "")
    {
      Implementation.Export_ToParameters(
        aParameters, aPrefix);
    }

    public void Import_FromParameters(RT_ParameterList.IParameterList aParameters, string aPrefix = "")
    {
      Implementation.Import_FromParameters(
        aParameters, aPrefix);
    }

    public bool IsDefault()
    {
      bool result = (Implementation.IsDefault());
      return result;
    }

    public bool AddReliefAt(PolygonalShape aShape, RT_PCB.TCoordPointWrapper aLocation)
    {
      bool result = (Implementation.AddReliefAt(
        aShape?.Implementation, aLocation));
      return result;
    }

    public bool RemoveRelief(PcbCustomReliefDefs.TCustomRelief aRelief)
    {
      bool result = (Implementation.RemoveRelief(
        aRelief));
      return result;
    }

    public bool RemoveReliefAt(PolygonalShape aShape, RT_PCB.TCoordPointWrapper aLocation)
    {
      bool result = (Implementation.RemoveReliefAt(
        aShape?.Implementation, aLocation));
      return result;
    }

    public int Count()
    {
      int result = (Implementation.Count());
      return result;
    }

    public void Add(PcbCustomReliefDefs.TCustomRelief aItem)
    {
      Implementation.Add(
        aItem);
    }

    public void Remove(PcbCustomReliefDefs.TCustomRelief aItem)
    {
      Implementation.Remove(
        aItem);
    }

    public void Clear()
    {
      Implementation.Clear();
    }

    public bool Contains(PcbCustomReliefDefs.TCustomRelief value)
    {
      bool result = (Implementation.Contains(
        value));
      return result;
    }

    public void Delete(int i)
    {
      Implementation.Delete(
        i);
    }

    /// <summary>
    /// Wraps the native enumerator with EnumeratorFactory into an IEnumerator&lt;TCustomRelief&gt;;
    /// this public GetEnumerator is what lets foreach run over the list.
    /// </summary>
    public System.Collections.Generic.IEnumerator<PcbCustomReliefDefs.TCustomRelief> GetEnumerator()
    {
      return EnumeratorFactory.Create<PcbCustomReliefDefs.TCustomRelief>(Implementation.GetEnumerator());
    }

    #endregion

    /// <summary>
    /// Array indexer
    /// </summary>
    public CustomReliefInfo._Items Items
    {
      // Returns this object typed as _Items, so callers index the same list through the interface.
      get { return this; }
    }

    // explicit implementation of how _Items interface is implemented
    PcbCustomReliefDefs.TCustomRelief _Items.this[int index]
    {
      // Both indexers read and write through GetItem and SetItem, which pass the index to the
      // native side unchanged.
      get { return GetItem(index); }
      set { SetItem(index, (PcbCustomReliefDefs.TCustomRelief)value); }
    }

    /// <summary>
    /// Array indexer
    /// </summary>
    public PcbCustomReliefDefs.TCustomRelief this[int index]
    {
      get { return GetItem(index); }
      set { SetItem(index, (PcbCustomReliefDefs.TCustomRelief)value); }
    }


    [CLSCompliant(false)]
    internal PcbCustomRelief_intf.ICustomReliefInfoImplementation Implementation
    {
      // Casts the base implementation field to the relief-list interface; an object of any other
      // type would make this cast throw InvalidCastException.
      get { return (PcbCustomRelief_intf.ICustomReliefInfoImplementation)implementation; }
    }
  }
}
