/*
 * Declares the COM contract for a group primitive that holds other primitives. A group has a
 * location, a lock flag and per-layer use flags, and members are added and removed one at a time.
 * Members can be fetched by index with an object id, counted by object set, read through a plain
 * member index, or walked with an iterator made by GroupIterator_Create and handed back to
 * GroupIterator_Destroy. SetState_XSizeYSize, its Fast variant and SetState_LayersUsedArray take
 * no arguments, so they work from what the group already holds.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Dxp.Interfaces.ParameterList;
using Basic;
using RT_PrimitiveWrapper;
using RT_View;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Dimension (IPCB_Dimension.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Group : IPCB_Primitive
    {
        int GetState_XLocation();

        int GetState_YLocation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveLock();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerUsed(TV6_Layer argL);

        void SetState_XLocation(int argX);

        void SetState_YLocation(int argY);

        void SetState_PrimitiveLock([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LayerUsed(TV6_Layer argL, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void FreePrimitives();

        /// <summary>
        /// The index is paired with a TObjectId, and GetPrimitiveCount takes a TObjectSet, so both
        /// calls work within a chosen kind of object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);

        int GetPrimitiveCount(TObjectSet argObjectSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();

        void SetState_LayersUsedArray();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();

        /// <summary>
        /// The iterator is passed by ref, so the callee can rewrite the caller's variable.
        /// </summary>
        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);

        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();

        /// <summary>
        /// GetState_MemberCount and GetState_Member are a second way to reach members, by index
        /// with no object filter.
        /// </summary>
        int GetState_MemberCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Member(int argIndex);
    }
}
