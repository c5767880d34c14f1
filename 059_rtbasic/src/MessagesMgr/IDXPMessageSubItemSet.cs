/*
 * Declares a COM interface, fixed by its GUID and based on IUnknown only, for a sub-item that also
 * holds an indexed set of sub-items. Strings cross as BSTRs and items as interface pointers, and
 * the order of declaration is the vtable order.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace MessagesMgr;

[ComVisible(true)]
[Guid("DFAF0D3A-B159-4F03-AAE1-DC7E03DA5E8E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDXPMessageSubItemSet : IDXPMessageSubItem
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetText();

    int GetImageIndex();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCallBackProcess();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCallBackParameters();

    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDXPMessageSubItem GetItem(int argIndex);

    /// <summary>
    /// Takes as separate arguments the four values the getters above return, while AddItem takes an
    /// existing sub-item interface.
    /// </summary>
    void AddSubItem(
        [MarshalAs(UnmanagedType.BStr)] string argText,
        int argImageIndex,
        [MarshalAs(UnmanagedType.BStr)] string argCallBackProcess,
        [MarshalAs(UnmanagedType.BStr)] string argCallBackParameters);

    void Clear();

    void AddItem([In, MarshalAs(UnmanagedType.Interface)] IDXPMessageSubItem argnItem);
}
