/*
 * Declares the COM contract, built on an IUnknown vtable, through which route guide data is read
 * and written across the managed/native boundary. IUnknown-based interop interfaces do not carry
 * inherited members in their own vtable, so the contained-object and base members are redeclared
 * with new at the top to take the leading slots. The route-guide getter/setter pairs follow. Slot
 * order is the binary layout native callers depend on, so members must not be reordered or
 * inserted between existing ones.
 */
using System;
using AbstractContainer_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Datalib0_intf;
using System.Runtime.InteropServices;

namespace AutoRouteGuide_intf
{
  /// <summary>
  /// Route guide objects.
  /// </summary>
  [ComVisible(true)]
  [Guid("cbc950c8-a2cf-5e46-a81e-e748a811c2f9")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IRouteGuideDataImplementation : IContainedObjectImplementation, IBaseImplementation
  {
    new IntPtr GetOrCreateNativeWrapper();

    new void SetNativeWrapper(IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();

    new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// I1 marshals the flag as a single byte instead of the four-byte default used for bool, so the
    /// native side must read one byte.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// The quad-tree node travels as a raw IntPtr, so the marshaler does no conversion or lifetime
    /// handling for it.
    /// </summary>
    new IntPtr GetProperty_vQuadTreeNode();

    new void SetProperty_vQuadTreeNode([In] IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    new void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    new void PushSelfOnly();

    new void PushState(RT_PCB.TCopyMode argCopyMode);

    new void PopState();

    new void ClearLastState();

    /// <summary>
    /// The four ref parameters receive the low and high corners one coordinate at a time, while the
    /// next member returns the same rectangle as one wrapper struct.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// Takes the board as an IPrimitiveImplementation, the same type read and written through the
    /// FBoardDirect pair below.
    /// </summary>
    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_FBoardDirect();

    void SetProperty_FBoardDirect([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    RT_PCB.TV7_LayerWrapper GetProperty_FLayerDirect();

    void SetProperty_FLayerDirect([In] RT_PCB.TV7_LayerWrapper argValue);

    RT_PCB.TV7_LayerWrapper GetProperty_FCurrentLayerDirect();

    void SetProperty_FCurrentLayerDirect([In] RT_PCB.TV7_LayerWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_FStartPointDirect();

    void SetProperty_FStartPointDirect([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_FEndPointDirect();

    void SetProperty_FEndPointDirect([In] RT_PCB.TCoordPointWrapper argValue);

    int GetProperty_FGuideWidthDirect();

    void SetProperty_FGuideWidthDirect([In] int argValue);

    /// <summary>
    /// The three container properties are passed as COM interface pointers, so each getter and
    /// setter hands over an interface reference rather than copying the container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetProperty_FGuideConnectionsDirect();

    void SetProperty_FGuideConnectionsDirect([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetProperty_FStartConnectionsDirect();

    void SetProperty_FStartConnectionsDirect([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetProperty_FEndConnectionsDirect();

    void SetProperty_FEndConnectionsDirect([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

    double GetProperty_FWidthFactorDirect();

    void SetProperty_FWidthFactorDirect([In] double argValue);

    RT_PCB.TV7_LayerWrapper GetProperty_FColorLayerDirect();

    void SetProperty_FColorLayerDirect([In] RT_PCB.TV7_LayerWrapper argValue);

    /// <summary>
    /// Opacity is a four-byte float, while the width factor above is an eight-byte double, so the
    /// native declarations must keep those widths.
    /// </summary>
    float GetProperty_FPolygonOpacityDirect();

    void SetProperty_FPolygonOpacityDirect([In] float argValue);
  } // IRouteGuideDataImplementation
} // AutoRouteGuide_intf
