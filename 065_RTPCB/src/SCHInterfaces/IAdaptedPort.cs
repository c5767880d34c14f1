/*
 * Defines an IUnknown-based COM contract for a port. The port's name, harness type, IO direction
 * and harness flag each have a getter and a setter. The port can also create a schematic sheet
 * entry, compare itself with one, or copy itself into one. Strings cross the boundary as BSTRs and
 * booleans as single bytes.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Rt_Schematic;

namespace SCHInterfaces;

/// <summary>
/// Because the interface derives only from IUnknown, native callers bind by declaration order, so
/// reordering or inserting members shifts every later slot.
/// </summary>
[ComVisible(true)]
[Guid("A9C544AA-8256-470B-AF85-8C9354979296")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAdaptedPort
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHarnessType();
    TPortIO GetIOType();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsHarnessObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetSchObjectHandle();
    void SetName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    void SetHarnessType([In, MarshalAs(UnmanagedType.BStr)] string argHarnessType);
    void SetIOType([In] TPortIO argIOType);
    void SetIsHarnessObject([In, MarshalAs(UnmanagedType.I1)] bool argIsHarnessObject);
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchSheetEntry CreateSheetEntry([In] TUnitSystem argUnit,
                                    [In, MarshalAs(UnmanagedType.I1)] bool argHarnessesEnabled);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIdentifierString();
    [return: MarshalAs(UnmanagedType.I1)]
    bool CompareToSheetEntry([In, MarshalAs(UnmanagedType.Interface)] ISchSheetEntry argSheetEntry,
                             [In, MarshalAs(UnmanagedType.I1)] bool argHarnessesEnabled);
    void CopyToSheetEntry([In, MarshalAs(UnmanagedType.Interface)] ISchSheetEntry argSheetEntry,
                          [In, MarshalAs(UnmanagedType.I1)] bool argHarnessesEnabled);
}
