/*
 * Declares a COM factory that returns an IBoundingRectangle built from a rectangle kind, a
 * graphical object and an object set. The set is passed by ref, so the callee gets the address of
 * the caller's struct rather than a copy of it, and [In] limits marshaling to the inbound
 * direction.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace SCHInterfaces
{
// ******************************************************************
// *      Automatically Generated Code by Dssh - do not change      *
// *              Generated from Project: Schematic                 *
// ******************************************************************

using Rt_Schematic;
using SCHTypes;
using RT_Graphics;



[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("898ABEB1-BBD4-4AB8-8957-0FF06A1E746F")]
public interface IBoundingRectangleFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IBoundingRectangle Create(
        TBoundingRectangleType argBrType,
        [In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject,
        [In] ref TObjectSet argObjectSet
    );

} // IBoundingRectangleFactory

} // SCHInterfaces
