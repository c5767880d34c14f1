using System;
using System.Runtime.InteropServices;
using DXP.Interfaces.Base;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines the operations on a physical Connection in the MBA document.
/// </summary>
[Guid("A4994311-A307-46B2-97B4-058692099A3F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PhysicalConnectionDataModel : IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the kind of MBA object such as Document, Component, Pin, and so on. </returns>
    TMBAObjectKind GetObjectKind();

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
    /// <returns> the number of pin mappings for this physical connection. </returns>
    int GetPinMappingCount();

    /// <summary>
    /// </summary>
    /// <param name="argindex"> the index of a pin mapping. </param>
    /// <returns> a pin mapping by index. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PinMappingDataModel GetPinMapping(int argIndex);

    /// <summary>
    /// </summary>
    /// <returns> the net name for this physical connection. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNetName();

    /// <summary>
    /// </summary>
    /// <returns> the displayed ECO properties for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ECOProperties GetECOProperties();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the net name for this physical connection. </param>
    void SetNetName([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// </summary>
    /// <param name="argpinmapping"> pin mapping to add. </param>
    int AddPinMapping(
        [MarshalAs(UnmanagedType.Interface), In] IMBA_PinMappingDataModel argPinMapping);
}
