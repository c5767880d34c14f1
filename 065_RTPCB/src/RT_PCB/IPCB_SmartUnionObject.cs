/*
 * Declares the COM view of a smart union. A smart union is a placed object with a location, two
 * corner points, a rotation, a size and an alignment, and it holds a list of child primitives. It
 * can draw lines and arcs into itself, register itself and its children with a board and a group
 * warehouse, and break back into loose primitives. Rotation handles, expansion and middle handles
 * each have their own switches. The child list is read by index against GetState_PrimitivesCount.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using RT_CommonInterfaces;
using RT_VaultLink;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_ReuseBlock (IPCB_ReuseBlock.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SmartUnionObject : IPCB_SmartUnionPlaceHolder
    {
        /// <summary>
        /// Location and corner setters take plain int coordinates, while the rotation setters take
        /// a double.
        /// </summary>
        void SetState_XLocation(int argX);

        void SetState_YLocation(int argY);

        void SetState_X1Location(int argX1);

        void SetState_Y1Location(int argY1);

        void SetState_X2Location(int argX2);

        void SetState_Y2Location(int argY2);

        void SetState_Rotation(double argRotation);

        void RotateAroundXY(int argX, int argY, double argngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void DoDraw([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);

        void Invalidate();

        /// <summary>
        /// The result is a track interface, and argRelative crosses as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track AddLine(int argX1, int argY1, int argX2, int argY2, int argLineWidth, [MarshalAs(UnmanagedType.I1)]bool argRelative);

        /// <summary>
        /// The arc's centre, radius and line width are ints, but its two angles are
        /// single-precision floats.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Arc AddArc(int argCX, int argCY, int argRadius, int argLineWidth, float argAngle1, float argAngle2);

        /// <summary>
        /// This parameterless entry still occupies a slot. Removing it would move every member
        /// below it and break native binding, and the same holds for the other DoNotUse_ members.
        /// </summary>
        void DoNotUse_AddText_4();

        void DoNotUse_AddText_5();

        void FreePrimitives();

        /// <summary>
        /// RegisterWithGroupWarehouse takes one primitive at a time, as its counterpart
        /// CancelGroupWarehouseRegistration below does.
        /// </summary>
        void RegisterWithGroupWarehouse([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);

        void CancelGroupWarehouseRegistration([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);

        /// <summary>
        /// RegisterOnBoard takes the board explicitly, and UnRegisterFromBoard below is its
        /// counterpart with the same argument.
        /// </summary>
        void RegisterOnBoard([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);

        void UnRegisterFromBoard([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);

        /// <summary>
        /// TCoordPoint results in this interface are returned by value.
        /// </summary>
        TCoordPoint GetState_BasePoint();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Placeholder();

        /// <summary>
        /// NotifyPrimitiveMove receives the new x and y as ints together with the primitive
        /// concerned.
        /// </summary>
        void NotifyPrimitiveMove(int argX, int argY, [MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);

        void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)]bool argLocked);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();

        void DoNotUse_FromString_16();

        void MoveByPlaceHolder();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Valid();

        void SetState_Alignment(TSmartUnionAlignmentType argValue);

        int GetState_MaxHeight();

        /// <summary>
        /// The editing action is passed as a TEditingAction value, and the answer comes back as a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAccessible(TEditingAction argAction);

        void RebuildAfterLoad();

        void DeleteObjectsFromUnion();

        void HandleBeforeClear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();

        void ExplodeToPrimitives();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EditingHandlesEnabled();

        /// <summary>
        /// There are three GetState_RotationHandle overloads, each in its own slot. This one
        /// returns a point, and the next two write one or two points through ref ints.
        /// </summary>
        TCoordPoint GetState_RotationHandle();

        /// <summary>
        /// The ref arguments must be assigned before the call, as C# requires for ref. The native
        /// side writes the result into them.
        /// </summary>
        void GetState_RotationHandle(ref int argPntX, ref int argPntY);

        /// <summary>
        /// This overload fills two points, so it takes four ref ints in x, y order.
        /// </summary>
        void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

        TCoordPoint GetState_RotationCenter();

        /// <summary>
        /// This overload gives the same centre as the TCoordPoint getter above, but through two ref
        /// ints.
        /// </summary>
        void GetState_RotationCenter(ref int argPntX, ref int argPntY);

        TSmartUnionObjectType GetState_UnionType();

        TCoordPoint GetState_Size();

        TSmartUnionAlignmentType GetState_Alignment();

        void DoNotUse_GetState_Primitives_37();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowUnionShape();

        void SetState_ShowUnionShape([MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ExpansionEnabled();

        void SetState_ExpansionEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RotationHandleEnabled();

        void SetState_RotationHandleEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseMiddleHandles();

        void SetState_UseMiddleHandles([MarshalAs(UnmanagedType.I1)]bool argValue);

        int GetState_RotationHandleOffset();

        void SetState_RotationHandleOffset(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SilentRotate();

        void SetState_SilentRotate([MarshalAs(UnmanagedType.I1)]bool argValue);

        void RecollectObjectsToUnionFromBoard();

        int GetState_PrimitivesCount();

        /// <summary>
        /// The index goes with GetState_PrimitivesCount, and each child comes back as a primitive
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive(int argIndex);

        void SetState_AutoDeregisterable([MarshalAs(UnmanagedType.I1)]bool argValue);
    }
}
