/*
 * Exposes, read-only, the board-side data of one component. Identifiers, designators and library
 * and vault references come back as BSTR strings, and placement comes back as location, rotation,
 * layer ID and component kind. Each getter returns one field, so a caller makes one call per value
 * it needs.
 */
using System.Runtime.InteropServices;
using F3Dutils;
using RT_Workspace;

namespace RT_MBA.DataModel;

/// <summary>
/// The PCB data of a component of the MBA document, as read from its board.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ComponentPCBParamsDataModel {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetComponentID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLogicalDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSchematicID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHierarchicalPath();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetComment();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLibraryName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLibraryItemID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemRevisionGUID();

    /// <summary>
    /// The board handle is returned as a string, not as a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPCBHandle();

    /// <summary>
    /// The location is returned by value as a TVecI2 struct.
    /// </summary>
    TVecI2 GetLocation();

    double GetRotation();

    int GetLayerID();

    TComponentKind GetKind();
}
