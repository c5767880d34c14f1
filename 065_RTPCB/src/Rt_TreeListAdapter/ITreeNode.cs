/*
 * Declares a COM tree node with calls to add a child, expand, make visible and get its owning
 * ITree, plus getter and setter pairs for per-column strings, attached data, a workspace object,
 * an image index and selection state.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;


namespace Rt_TreeListAdapter;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6EA4A4E7-9C63-43BC-BDFD-2E3EA1882206")]
public interface ITreeNode
{
    /// <summary>
    /// Returns a raw IntPtr that the marshaler passes through unchanged, so callers must not assume
    /// a managed object behind it.
    /// </summary>
    IntPtr GetAddress();

    [return: MarshalAs(UnmanagedType.Interface)]
    ITreeNode AddChild();

    void Expand([MarshalAs(UnmanagedType.I1)] bool argRecurse);

    [return: MarshalAs(UnmanagedType.Interface)]
    ITree GetOwner();

    void MakeVisible();

    IntPtr CellRect(int argColumn);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetString(int argColumn);

    void SetString(
        int argColumn,
        [In][MarshalAs(UnmanagedType.BStr)]
        string argValue
    );

    /// <summary>
    /// The attached data crosses as a COM interface pointer, not as a VARIANT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Object GetData();

    void SetData([In][MarshalAs(UnmanagedType.Interface)] Object argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDMObject GetDMObject();
    
    void SetDMObject([In][MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argValue);

    int GetImageIndex();

    void SetImageIndex(int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSelected();
    
    void SetSelected([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    int GetSelectedIndex();
    
    void SetSelectedIndex(int argValue);
    
    
    
    /// <summary>
    /// GetStringValue and SetStringValue take slots separate from GetString and SetString and sit
    /// last in the vtable, so inserting anything earlier shifts them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStringValue(int argColumn);
    
    void SetStringValue(
        int argColumn,
        [In][MarshalAs(UnmanagedType.BStr)]
        string argValue
    );
}
