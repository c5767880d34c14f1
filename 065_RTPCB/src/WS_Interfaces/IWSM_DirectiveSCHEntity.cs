/*
 * Declares the COM-callable contract for a schematic entity that extends IWSM_SchEntity, called
 * through an IUnknown-based vtable whose slots follow declaration order. Strings cross as BSTRs
 * and flags as one-byte booleans. The bounding rectangle is passed by value in both directions, so
 * its layout must match the native struct.
 */
using Basic;
using Rt_Schematic;
using RT_Workspace;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    [ComVisible(true)]
    [Guid("EA9B15CA-59C6-4BF1-9E42-1BE0075128B0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DirectiveSCHEntity: IWSM_SchEntity
    {
        TObjectId GetObjectId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();

        TCoordRect GetBoundingRectangle();

        void SetBoundingRectangle([In] TCoordRect argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGraphicalObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPolygonObject();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_SchEntity Replicate();

        void UniqueSharedData();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsNoERC();
    }
}
