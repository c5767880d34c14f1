/*
 * Declares a COM interface over an indexed collection of region shapes, with a count and access to
 * one item by index.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
[ComVisible(true)]
[Guid("6189F703-980D-472A-B1EA-60151FD7101C")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Shapes
{
   Int32 Count();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_RegionShape Items(Int32 argIndex);
}
}
