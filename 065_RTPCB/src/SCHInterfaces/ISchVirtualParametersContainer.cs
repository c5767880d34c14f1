/*
 * Declares a COM contract holding one virtual parameter: add or modify it from a container, text,
 * 32-bit colour and hidden flag; clear it; or fetch it as ISchVirtualParameter.
 */
namespace SCHInterfaces;

using Rt_Schematic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FB9FA21B-6E85-4C20-9C01-20EB42366C07")]
public interface ISchVirtualParametersContainer
{
    void AddOrModifyVirtualParameter([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer, [In, MarshalAs(UnmanagedType.BStr)] string argText, uint argColor, [MarshalAs(UnmanagedType.I1)] bool argIsHidden);
    void ClearVirtualParameter();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchVirtualParameter GetVirtualParameter();
}
