/*
 * Declares a separate COM interface, with its own GUID and vtable, offering only the board and
 * library lookups by integer ID.
 */
namespace RT_PCB
{
using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[Guid("D1D5D65C-6C45-4196-B500-C186AA1C1C5E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ServerInterfaceAgile
{
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board GetPCBBoardByBoardID(int argBoardID);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library GetPCBLibraryByLibraryID(int argLibraryID);
}
}
