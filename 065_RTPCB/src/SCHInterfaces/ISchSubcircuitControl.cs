/*
 * Declares the COM contract for a subcircuit control: its id, bounding-box accumulation, two hit
 * tests and a placement-mode flag. Each bool crosses as a single byte.
 */
namespace SCHInterfaces;

using Basic;
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("ACA7BCA1-0E85-4190-8738-0F5DEFFF92BE")]
public interface ISchSubcircuitControl : ISchControl
{
    /// <summary>
    /// Only members declared in this body take slots after IUnknown's three, and ISchControl adds
    /// none, so inserting or reordering lines shifts every later slot.
    /// </summary>
    TControlId GetControlId();
    void AddBoundingBox(TCoordRect argRect);
    void ResetBoundingBox();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsControlHit(TLocation argLocation, int argTolerance);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HitControl(TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PlacementMode();
    void SetState_PlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);
}
