/*
 * Declares a COM interface whose Calculate takes no arguments and returns a coordinate rectangle.
 * The graphical object it works on can therefore reach it through this interface only by an
 * earlier SetState_Object call.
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
[Guid("08747070-C8F5-4440-B400-1BE3959F7D16")]
public interface IBoundingRectangle
{
    void SetState_Object(
        [In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject
    );

    Basic.TCoordRect Calculate();

} // IBoundingRectangle

} // SCHInterfaces
