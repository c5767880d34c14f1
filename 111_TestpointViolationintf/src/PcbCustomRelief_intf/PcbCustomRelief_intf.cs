/*
 * Declares COM-visible, IUnknown-based interfaces through which a custom relief list, enumerators
 * over such lists and a per-layer map of them are reached across the managed/native boundary.
 * ICustomReliefInfoImplementation exposes indexed TCustomRelief items, list-style editing and
 * geometric queries that take a polygonal shape. The two enumerator interfaces walk collections of
 * relief lists, and ILayerToCustomReliefInfoImplementation keys relief lists by TV7_LayerWrapper.
 * Both main interfaces carry paired native and managed wrapper accessors plus DoDispose and
 * InitAfterCreation. Booleans cross as one-byte values, strings as BSTRs and object arguments as
 * COM interface pointers.
 */
using static Melnotro.Pcb.Common.RT_Geometry;
using CustomReliefEnumerator_intf;
using PcbCustomReliefDefs;
using PolygonalShapeObj_intf;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Runtime.InteropServices;
using V7_LayerEnumerable_intf;

namespace PcbCustomRelief_intf
{
  /// <summary>
  /// Native callers bind to this IUnknown-based interface by vtable slot, and methods take slots in
  /// declaration order. Inserting, removing or reordering members therefore breaks native code
  /// built against this layout, and the Guid is the identity used to query for it.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("c32d408a-08a1-5498-81d7-f37816890528")]
  public interface ICustomReliefInfoImplementation : BaseImplementation_intf.IBaseImplementation {
    /// <summary>
    /// The wrapper accessors form two get-or-create/set pairs. The native wrapper travels as a
    /// native-sized integer rather than a marshalled interface, so the marshaller neither wraps nor
    /// reference-counts it.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The flag is marshalled as a single byte (I1), not a four-byte BOOL, and every I1 parameter
    /// and return below follows the same convention.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    void InitAfterCreation([MarshalAs(UnmanagedType.I1)] bool argIsDefault);
    /// <summary>
    /// TCustomRelief crosses by value as a sequential struct, so its field order must match the
    /// native definition.
    /// </summary>
    global::PcbCustomReliefDefs.TCustomRelief GetItem(int argIndex);
    void SetItem(int argIndex, [In] global::PcbCustomReliefDefs.TCustomRelief argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqual([In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argReliefInfo);
    [return: MarshalAs(UnmanagedType.Interface)]
    PcbCustomRelief_intf.ICustomReliefInfoImplementation Replicate();
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argReliefInfo);
    /// <summary>
    /// Each geometric query takes the shape as an interface pointer and a TCustomRelief by value.
    /// It hands its point or vector back through an out parameter, next to a one-byte boolean
    /// return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetReliefLocation([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,
                          [In] global::PcbCustomReliefDefs.TCustomRelief argCustomRelief,
                          out TCoordPointWrapper argResultPoint);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetReliefDirection([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,
                           [In] global::PcbCustomReliefDefs.TCustomRelief argCustomRelief,
                           out Melnotro.Pcb.Common.RT_Geometry.TVector2D argResultDirection);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetReliefTarget([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,
                        [In] global::PcbCustomReliefDefs.TCustomRelief argCustomRelief,
                        [In] double argLength,
                        out TCoordPointWrapper argResultPoint);
    /// <summary>
    /// Besides the relief, this query takes a one-byte side selector and two doubles for offset and
    /// length, all passed by value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetReliefOffsetProjectLocation([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,
                                       [In] global::PcbCustomReliefDefs.TCustomRelief argCustomRelief,
                                       [In][MarshalAs(UnmanagedType.I1)] bool argLeftSide,
                                       [In] double argOffset,
                                       [In] double argLength,
                                       out TCoordPointWrapper argResultPoint);
    /// <summary>
    /// This query runs the other way from those above, going from a location back to a relief. It
    /// returns both the TCustomRelief and an int index through out parameters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCustomReliefAtLocation([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,
                                  [In] TCoordPointWrapper argLocation,
                                  out global::PcbCustomReliefDefs.TCustomRelief argResultRelief,
                                  out int argIndex);
    void SetRelief([In] int argIndex, [In] global::PcbCustomReliefDefs.TCustomRelief argItem);
    /// <summary>
    /// The prefix is marshalled as a BSTR. The layer map's export and import further down take no
    /// prefix at all.
    /// </summary>
    void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, 
                            [In][MarshalAs(UnmanagedType.BStr)] string argPrefix);
    void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, 
                              [In][MarshalAs(UnmanagedType.BStr)] string argPrefix);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDefault();
    [return: MarshalAs(UnmanagedType.I1)]
    bool AddReliefAt([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [In] TCoordPointWrapper argLocation);
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveRelief([In] global::PcbCustomReliefDefs.TCustomRelief argRelief);
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveReliefAt([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [In] TCoordPointWrapper argLocation);
    int Count();
    void Add([In] global::PcbCustomReliefDefs.TCustomRelief argItem);
    void Remove([In] global::PcbCustomReliefDefs.TCustomRelief argItem);
    void Clear();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Contains([In] global::PcbCustomReliefDefs.TCustomRelief argValue);
    void Delete(int argI);
    /// <summary>
    /// Walks the items through ICustomReliefEnumerator from another namespace, not the enumerator
    /// declared below, which yields whole ICustomReliefInfoImplementation objects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    CustomReliefEnumerator_intf.ICustomReliefEnumerator GetEnumerator();
  } // Interface ICustomReliefInfoImplementation
  
  /// <summary>
  /// Returns the typed enumerator below, so the collection from the layer map's GetValues can be
  /// walked over COM.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("71DA2CD8-9252-44F3-A9F7-A23CCD58FB5E")]
  public interface ICustomReliefInfoImplementationEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<ICustomReliefInfoImplementation> {
     [return: MarshalAs(UnmanagedType.Interface)]
    PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerator GetEnumerator();
  } // Interface ICustomReliefInfoImplementationEnumerable
  
  /// <summary>
  /// GetCurrent returns an interface pointer and MoveNext a one-byte boolean, so native
  /// implementations must use the same one-byte convention.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("6D2024F7-7C26-4B70-9603-6B8B8D514F93")]
  public interface ICustomReliefInfoImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<ICustomReliefInfoImplementation> {
    [return: MarshalAs(UnmanagedType.Interface)]
    ICustomReliefInfoImplementation GetCurrent();
    [return: MarshalAs(UnmanagedType.I1)]
    bool MoveNext();
  } // Interface ICustomReliefInfoImplementationEnumerator
  
  /// <summary>
  /// Maps TV7_LayerWrapper keys to ICustomReliefInfoImplementation values through dictionary-style
  /// members (Add, AddOrSetValue, TryGetValue, ContainsKey, Remove). Values cross as interface
  /// pointers.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("505757ac-04bf-5d0b-bcc3-33a3354788fe")]
  public interface ILayerToCustomReliefInfoImplementation : BaseImplementation_intf.IBaseImplementation {
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Unlike the relief list's InitAfterCreation, this one takes no default flag.
    /// </summary>
    void InitAfterCreation();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICustomReliefInfoImplementation GetItem([In] TV7_LayerWrapper argKey);
    void SetItem([In] TV7_LayerWrapper argKey, [In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    V7_LayerEnumerable_intf.IV7_LayerEnumerable GetKeys();
    [return: MarshalAs(UnmanagedType.Interface)]
    PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerable GetValues();
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argLayerToReliefInfo);
    void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Returns a raw native-sized handle rather than an interface, so no managed wrapper is made
    /// for it. Typed access to the values goes through GetValues instead.
    /// </summary>
    nint GetEnumerator();
    void Add([In] TV7_LayerWrapper argKey, [In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);
    void Clear();
    /// <summary>
    /// The value comes back as an out interface pointer, and the result is a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryGetValue([In] TV7_LayerWrapper argKey, [MarshalAs(UnmanagedType.Interface)] out PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);
    void AddOrSetValue([In] TV7_LayerWrapper argKey, [In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsKey([In] TV7_LayerWrapper argKey);
    void Remove([In] TV7_LayerWrapper argKey);
  } // Interface ILayerToCustomReliefInfoImplementation
}
