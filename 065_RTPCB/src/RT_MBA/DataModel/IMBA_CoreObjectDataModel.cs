using System.Runtime.InteropServices;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// Base of every object of the MBA data model.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the kind of MBA object such as Document, Component, Pin, and so on. </returns>
    TMBAObjectKind GetObjectKind();

    /// <summary>
    /// </summary>
    /// <returns> the document this object belongs to. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_DocumentDataModel GetDocument();

    /// <summary>
    /// </summary>
    /// <returns> the parameter collection of this object; may be null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ParameterList GetParameters();
}
