/*
 * Declares one COM interface that takes any object as an IUnknown-based interface pointer and
 * returns three BSTR strings for it: a type name, a category name and an image resource name.
 */
namespace CrossInfoInterfaces;

using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DD271B5D-7B18-4A4A-99EA-EE0F475B2CF8")]
public interface ICodeExplorerTreeStructure
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIntfTypeName([In] [MarshalAs(UnmanagedType.Interface)] object argIntf);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIntfCategoryName([In] [MarshalAs(UnmanagedType.Interface)] object argIntf);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIntfImageResName([In] [MarshalAs(UnmanagedType.Interface)] object argIntf);
}
