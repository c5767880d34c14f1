using System;
using System.Runtime.InteropServices;
using DXP.Interfaces.Base;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines the operations on the pin mapping of a Physical Connection in the MBA document.
/// </summary>
[Guid("406942E1-7998-44AB-8CA4-9CF8499D98DC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PinMappingDataModel : IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the kind of MBA object such as Document, Component, Pin, and so on. </returns>
    RT_MBA.Types.TMBAObjectKind GetObjectKind();

    /// <summary>
    /// </summary>
    /// <returns> the parent document for this physical connection. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_DocumentDataModel GetDocument();

    /// <summary>
    /// </summary>
    /// <returns> the parameter collection for this physical connection. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ParameterList GetParameters();

    /// <summary>
    /// </summary>
    /// <returns> the component for this pin mapping. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ComponentDataModel GetOwnerComponent();

    /// <summary>
    /// </summary>
    /// <returns> the pin from the component for this pin mapping. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PinDataModel GetPin();

    /// <summary>
    /// </summary>
    /// <returns> the net for this pin mapping. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_NetDataModel GetNet();

    /// <summary>
    /// </summary>
    /// <returns> the physical connection for this pin mapping. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PhysicalConnectionDataModel GetPhysicalConnection();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the component for this pin mapping. </param>
    void SetOwnerComponent(
        [MarshalAs(UnmanagedType.Interface), In] IMBA_ComponentDataModel argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the pin for this pin mapping. </param>
    void SetPin([MarshalAs(UnmanagedType.Interface), In] IMBA_PinDataModel argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the net for this pin mapping. </param>
    void SetNet([MarshalAs(UnmanagedType.Interface), In] IMBA_NetDataModel argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the physical connection for this pin mapping. </param>
    void SetPhysicalConnection(
        [MarshalAs(UnmanagedType.Interface), In] IMBA_PhysicalConnectionDataModel argValue);
}
