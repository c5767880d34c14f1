using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using RT_PCB;

namespace LayerHashWrapper_intf;

// -----------------------------------------------------
//  The class ICustomLayerHashWrapperImplementation for interface ICustomLayerHashWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A wrapper for V6 type custom layer hash objects.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8476f6fb-4228-57b3-a340-6eea389ccf3a")]
// <summary>
// TCustomLayerHash
// </summary>
public interface ICustomLayerHashWrapperImplementation : IBaseImplementation
{
    // <summary>
		// TCustomLayerHash
		// </summary>
    IntPtr GetOrCreateNativeWrapper();
    // <summary>
		// TCustomLayerHash
		// </summary>
    void SetNativeWrapper( IntPtr argValue);
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    // <summary>
		// TCustomLayerHash
		// </summary>
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    // <summary>
		// TCustomLayerHash
		// </summary>
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void Clear();
    // <summary>
		// TCustomLayerHash
		// </summary>
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    // <summary>
		// TCustomLayerHash
		// </summary>
    int Count();
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void Remove( TV7_LayerWrapper argLayer);
    // <summary>
		// TCustomLayerHash
		// </summary>
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    // <summary>
		// TCustomLayerHash
		// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
}
// -----------------------------------------------------
//  The class ILayerToLayerWrapperImplementation for interface ILayerToLayerWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A map of layer -&gt; layer values.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("c207bc7a-3341-5483-83bf-1062f059280e")]
// <summary>
// TLayerToLayerHash
// For GetData() and SetData() the 1. dimension is the layer1 index and the 2nd dimension the
// layer2 index.
// If GetData() has invalid layer-index values, the factory layer class dummy value (eNoLayer) is
// returned.
// If SetData() has invalid layer-index values, no action is performed.
// SetDefaultValue() does nothing.
// </summary>
public interface ILayerToLayerWrapperImplementation : ICustomLayerHashWrapperImplementation, IBaseImplementation
{
    /// <summary>
    /// These members repeat the base hash contract so they keep their own slots in this interface's
    /// COM vtable; the order here must match the native side, and reordering or removing one shifts
    /// every later slot.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper( IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// The default value travels as a raw pointer, because each hash type stores a different value
    /// type.
    /// </summary>
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    void Clear();
    /// <summary>
    /// CopyTo and ReplicateTo both limit the transfer to the layers in argLayerSet.
    /// </summary>
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    int Count();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    /// <summary>
    /// The key is passed by value without [In]; it marshals the same way as the keys marked [In].
    /// </summary>
    void Remove( TV7_LayerWrapper argLayer);
    /// <summary>
    /// argList is passed separately from this instance, so the parsed string is applied to the list
    /// given, not necessarily to this hash.
    /// </summary>
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
    // <summary>
		// TLayerToLayerHash
		// For GetData() and SetData() the 1. dimension is the layer1 index and the 2nd dimension the
		// layer2 index.
		// If GetData() has invalid layer-index values, the factory layer class dummy value (eNoLayer)
		// is returned.
		// If SetData() has invalid layer-index values, no action is performed.
		// SetDefaultValue() does nothing.
		// </summary>
    TV7_LayerWrapper GetData( TV7_LayerWrapper argKey);
    // <summary>
		// TLayerToLayerHash
		// For GetData() and SetData() the 1. dimension is the layer1 index and the 2nd dimension the
		// layer2 index.
		// If GetData() has invalid layer-index values, the factory layer class dummy value (eNoLayer)
		// is returned.
		// If SetData() has invalid layer-index values, no action is performed.
		// SetDefaultValue() does nothing.
		// </summary>
    void SetData( TV7_LayerWrapper argKey,  [In] TV7_LayerWrapper argValue);
}
// -----------------------------------------------------
//  The class ILayerToGPCPolygonWrapperImplementation for interface ILayerToGPCPolygonWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A map of layer -&gt; GPC values.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("aee08b28-8693-5644-b9f8-5972ac5992e4")]
// <summary>
// TLayerToGPCPolygonHash
// </summary>
public interface ILayerToGPCPolygonWrapperImplementation : ICustomLayerHashWrapperImplementation, IBaseImplementation
{
    /// <summary>
    /// Same vtable layout as the base hash; keep member order in step with the native declaration.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper( IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    void Clear();
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    int Count();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    void Remove( TV7_LayerWrapper argLayer);
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
    // <summary>
		// TLayerToGPCPolygonHash
		// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_GeometricPolygon GetData( TV7_LayerWrapper argKey);
    // <summary>
		// TLayerToGPCPolygonHash
		// </summary>
    void SetData( TV7_LayerWrapper argKey,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argValue);
    // <summary>
		// TLayerToGPCPolygonHash
		// </summary>
    void SetDefaultValue( [In] [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argValue);
}
// -----------------------------------------------------
//  The class ILayerToObjectWrapperImplementation for interface ILayerToObjectWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A map of layer -&gt; object values.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("98b1d27e-5cab-5b0f-b17e-240667414edf")]
// <summary>
// Implementation for TLayerToObjectHash: unmanages the objects in the objects
// array, freeing memory.
// </summary>
public interface ILayerToObjectWrapperImplementation : ICustomLayerHashWrapperImplementation, IBaseImplementation
{
    /// <summary>
    /// Same vtable layout as the base hash; keep member order in step with the native declaration.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper( IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// When this hash owns its values, call FreeAllValues before disposing, so the native objects
    /// are released and not just the slots that hold them.
    /// </summary>
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// For object values the default pointer stands for an object reference, not a plain value.
    /// </summary>
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    void Clear();
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    int Count();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    void Remove( TV7_LayerWrapper argLayer);
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
    // <summary>
		// TLayerToObjectHash
		// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IBaseImplementation GetData( TV7_LayerWrapper argKey);
    // <summary>
		// TLayerToObjectHash
		// </summary>
    void SetData( TV7_LayerWrapper argKey,  [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argValue);
    // <summary>
		// Frees the referenced objects' native instances instead of just the memory they
		// occupy.
		// </summary>
    void FreeAllValues();
    // <summary>
		// TLayerToObjectHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Find( TV7_LayerWrapper argKey,  [MarshalAs(UnmanagedType.Interface)] out IBaseImplementation argData);
    // <summary>
		// TLayerToObjectHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Add( TV7_LayerWrapper argKey,  [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argValue);
}
// -----------------------------------------------------
//  The class ILayerToBooleanWrapperImplementation for interface ILayerToBooleanWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A map of layer -&gt; Boolean values.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("712928ba-4018-5fac-beac-a5f3599acda1")]
// <summary>
// TLayerToBooleanHash
// </summary>
public interface ILayerToBooleanWrapperImplementation : ICustomLayerHashWrapperImplementation, IBaseImplementation
{
    /// <summary>
    /// Same vtable layout as the base hash; keep member order in step with the native declaration.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper( IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Booleans cross the boundary as one-byte values here, not as the four-byte default, so every
    /// bool in this interface keeps the I1 marshalling.
    /// </summary>
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    void Clear();
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    int Count();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    void Remove( TV7_LayerWrapper argLayer);
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
    // <summary>
		// TLayerToBooleanHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetData( TV7_LayerWrapper argKey);
    // <summary>
		// TLayerToBooleanHash
		// </summary>
    void SetData( TV7_LayerWrapper argKey,  [In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    // <summary>
		// TLayerToBooleanHash
		// </summary>
    void SetDefaultValue( [In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    // <summary>
		// TLayerToBooleanHash
		// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string SerializeToString( char argNameValueSeparator,  char argDelimiter);
    // <summary>
		// TLayerToBooleanHash
		// </summary>
    void Assign( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList);
}
// -----------------------------------------------------
//  The class ILayerToCoordWrapperImplementation for interface ILayerToCoordWrapperImplementation
// -----------------------------------------------------
/// <summary>
/// A map of layer -&gt; coordinates or 'dist' values.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("38ca964e-f17f-5a49-a357-a940012c0022")]
// <summary>
// TLayerToCoordHash
// </summary>
public interface ILayerToCoordWrapperImplementation : ICustomLayerHashWrapperImplementation, IBaseImplementation
{
    /// <summary>
    /// Same vtable layout as the base hash; keep member order in step with the native declaration.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper( IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper( [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose( [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Coordinates are 32-bit integers, in the same units as the evaluator's track widths.
    /// </summary>
    void InitAfterCreation( [MarshalAs(UnmanagedType.I1)] bool argFamilyAware,  [In] int argExpectedCount,  IntPtr argDefaultValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFamilyAware();
    void SetFamilyAware( [MarshalAs(UnmanagedType.I1)] bool argValue);
    void Clear();
    void CopyTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void ReplicateTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argRight,  [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    int Count();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerValueIterator LayerIterator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool EqualTo( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argOther);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists( [In] TV7_LayerWrapper argLayer);
    void Remove( TV7_LayerWrapper argLayer);
    void SerializeFromString( [In] [MarshalAs(UnmanagedType.Interface)] ICustomLayerHashWrapperImplementation argList,  [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet Keys();
    // <summary>
		// TLayerToCoordHash
		// </summary>
    int GetData( TV7_LayerWrapper argKey);
    // <summary>
		// TLayerToCoordHash
		// </summary>
    void SetData( TV7_LayerWrapper argKey,  [In] int argValue);
    // <summary>
		// TLayerToCoordHash
		// </summary>
    int GetDefaultValue();
    // <summary>
		// TLayerToCoordHash
		// </summary>
    void SetDefaultValue( [In] int argValue);
    // <summary>
		// TLayerToCoordHash
		// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUniform( [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet,  out int argValue);
}
