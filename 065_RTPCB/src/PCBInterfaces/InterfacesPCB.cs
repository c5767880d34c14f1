/*
 * Declares two COM interfaces implemented on the native side. The first reads and writes cursor
 * snapping options through paired GetState_ and SetState_ methods, and the second holds a pad
 * primitive and applies or reverts a transformation on it. Both derive only from IUnknown, so
 * calls go through vtable slots in declaration order, and every bool crosses the boundary as a
 * single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// QueryInterface matches on this Guid, so it must equal the native interface's identifier.
    /// Slot order follows member order, so adding, removing or reordering members here shifts every
    /// later slot and calls the wrong native method.
    /// </summary>
    [ComVisible(true)]
    [Guid("1D83111B-5038-4FE5-956A-8B497F75A152")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CursorSnapOptions
    {
        /// <summary>
        /// I1 marshals bool as one byte rather than the default four-byte Win32 BOOL, matching a
        /// one-byte boolean on the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_GridSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ObjectGuideSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ManualGuideSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PointGuideEnabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ElectricalGridEnabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ElectricalGridUseAllLayers();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ElectricalGridSnapToBoardOutline();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ElectricalGridSnapToArcCenters();
        int GetState_ElectricalGridRange();
        double GetState_ElectricalGridMult();
        int GetState_NearDistance();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_NearObjectsEnabled();
        RT_PCB.TObjectSet GetState_NearObjectSet();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_FarObjectsEnabled();
        RT_PCB.TObjectSet GetState_FarObjectSet();
        void SetState_GridSnapEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ObjectGuideSnapEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ManualGuideSnapEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PointGuideEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridUseAllLayers([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridSnapToBoardOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridSnapToArcCenters([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridRange(int argValue);
        void SetState_ElectricalGridMult(double argValue);
        void SetState_NearDistance(int argValue);
        void SetState_NearObjectsEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_NearObjectSet(RT_PCB.TObjectSet argValue);
        void SetState_FarObjectsEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FarObjectSet(RT_PCB.TObjectSet argValue);

        /// <summary>
        /// Snapping entities can be read or written as a whole set here, or one entity at a time
        /// with GetState_SnappingEntity and SetState_SnappingEntity.
        /// </summary>
        RT_PCB.TSnappingEntitySet GetState_SnappingEntitySet();
        void SetState_SnappingEntitySet(RT_PCB.TSnappingEntitySet argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_SnappingEntity(RT_PCB.TSnappingEntity argSnappingEntity);
        void SetState_SnappingEntity(RT_PCB.TSnappingEntity argSnappingEntity, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The result comes back as a COM interface pointer, which the runtime wraps in a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage GetState_SnappingTreeStateSettings();

        /// <summary>
        /// These two methods convert in each direction between the snapping entity set and the
        /// structure their names call old.
        /// </summary>
        void TranslateSnappingEntitySetToOldDataStructure();
        void TranslateSnappingEntitySetFromOldDataStructure();
    }

    /// <summary>
    /// Like the interface above, this one is IUnknown-based with its own Guid, so the same rule on
    /// member order applies.
    /// </summary>
    [ComVisible(true)]
    [Guid("AD665003-49A9-4E80-9A9C-6BC7F8347CD6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CustomShapeSupports
    {
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPad);

        /// <summary>
        /// The argument crosses as one byte, and the resulting primitive returns as a COM interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        /// <summary>
        /// RevertPadTransformation takes no arguments, so it works on state held by the
        /// implementing object.
        /// </summary>
        void RevertPadTransformation();
    }
}
