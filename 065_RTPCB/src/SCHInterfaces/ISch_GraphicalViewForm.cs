/*
 * Declares a COM contract for a view form: a one-byte flag with getter and setter, the owning
 * document, and a themed popup menu.
 */
namespace SCHInterfaces;

using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("71756445-2DEF-43E5-AA75-CB511C32ADA0")]
public interface ISch_GraphicalViewForm
{
    void SetState_IgnoreWhatsThis([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IgnoreWhatsThis();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetState_Document();
    /// <summary>
    /// TLocation is passed by value, so the callee gets a copy, while both handler lists arrive as
    /// live interface pointers.
    /// </summary>
    void ShowPopupMenuWithUITheme([In, MarshalAs(UnmanagedType.Interface)] IEventHandlersList argHandlers, [In, MarshalAs(UnmanagedType.Interface)] IEventHandlersList argCmdHandlers, [In] TLocation argLocation);
}
