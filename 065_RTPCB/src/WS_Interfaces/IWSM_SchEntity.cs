/*
 * Declares a COM-visible, IUnknown-based interface for a schematic entity, covering its identity,
 * handle, bounding rectangle, type checks, description and replication, with strings passed as
 * BSTRs and flags as single bytes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using melnotro_workspace;
using Basic;
using DelphiTypes2;
using Rt_Schematic;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("C9EB5BC4-D368-45FD-A4EA-D77CE6DE8E0D")]
  public interface IWSM_SchEntity
  {
    Rt_Schematic.TObjectId GetObjectId();

    [return: MarshalAs(UnmanagedType.BStr)]
    String GetIdentifierString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String GetHandle();

    Basic.TCoordRect GetBoundingRectangle();

    /// <summary>
    /// The rectangle struct is passed by value and marked input-only.
    /// </summary>
    void SetBoundingRectangle([In] Basic.TCoordRect argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsGraphicalObject();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPolygonObject();

    [return: MarshalAs(UnmanagedType.BStr)]
    String Description();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_SchEntity Replicate();

    void UniqueSharedData();
  }
}
