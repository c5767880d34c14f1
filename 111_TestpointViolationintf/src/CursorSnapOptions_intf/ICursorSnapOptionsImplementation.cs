/*
 * Declares the COM-visible contract through which native and managed code read and change cursor
 * snapping options. It covers near and far object sets with their enable flags, a near distance,
 * snapping entities, guide and grid toggles, and an electrical grid range and multiplier. Getters
 * and setters come in pairs. Set members can be changed one at a time with Include/Exclude and
 * GetState_/SetState_ calls, or the whole set can be read and written at once. A native pointer
 * and a managed object serve as wrappers for the same options. InitAfterCreation receives a board
 * primitive, and Import_FromParameters/Export_ToParameters move the state through a parameter
 * list.
 */
using System;
using System.Runtime.InteropServices;

namespace CursorSnapOptions_intf
{
    /// <summary>
    /// The Guid is the interface ID that native callers query for. InterfaceIsIUnknown makes the
    /// vtable follow declaration order after the three IUnknown slots, so adding, removing or
    /// reordering members here shifts every later slot and breaks binary callers.
    /// </summary>
    [Guid("AAD82DBD-293C-50C4-811B-E3B1CCAF6EB0"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICursorSnapOptionsImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper crosses as a raw IntPtr, so the marshaler does no reference counting
        /// or lifetime tracking for it. The managed wrapper below is different: it crosses as a COM
        /// interface pointer.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// Bool arguments and returns throughout are marshaled as one-byte values (I1) instead of
        /// the default four-byte Win32 BOOL. Dropping the attribute would make the two sides
        /// disagree on the size.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Far and near object sets cross by value as RT_PCB.TObjectSet. Single members are changed
        /// through IncludeFarObject/ExcludeFarObject and the near counterparts, or through
        /// GetState_NearObject/SetState_NearObject.
        /// </summary>
        void SetFarObjectSet([In]RT_PCB.TObjectSet argValue);
        void SetFarObjectsEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetNearDistance([In]int argValue);
        void SetNearObjectsEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetNearObjectSet([In]RT_PCB.TObjectSet argValue);
        void SetDrawGuides([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TObjectSet GetFarObjectSet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFarObjectsEnabled();
        int GetNearDistance();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNearObjectsEnabled();
        RT_PCB.TObjectSet GetNearObjectSet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDrawGuides();
        /// <summary>
        /// The snapping entity set can be handled whole here or per entity through
        /// GetState_SnappingEntity, SetState_SnappingEntity, SetState_SnappingEntityEx and
        /// Include/ExcludeSnappingEntity.
        /// </summary>
        RT_PCB.TSnappingEntitySet GetSnappingEntitySet();
        /// <summary>
        /// The electrical grid range is an int while its multiplier is a double, and each has its
        /// own GetState_/SetState_ pair.
        /// </summary>
        int GetState_ElectricalGridRange();
        double GetState_ElectricalGridMult();
        void SetState_ElectricalGridRange(int argValue);
        void SetState_ElectricalGridMult(double argValue);
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void SetSnappingEntitySet([In]RT_PCB.TSnappingEntitySet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnappingEntity(RT_PCB.TSnappingEntity argSnappingEntity);
        void SetState_SnappingEntity(RT_PCB.TSnappingEntity argSnappingEntity, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SnappingEntityEx(RT_PCB.TSnappingEntity argSnappingEntity, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NearObject(RT_PCB.TObjectId argObjId);
        void SetState_NearObject(RT_PCB.TObjectId argObjId, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_NearObjectEx(RT_PCB.TObjectId argObjId, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridSnapToBoardOutline([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PointGuideEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ManualGuideSnapEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_GridSnapEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ElectricalGridEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ElectricalGridSnapToBoardOutline();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ElectricalGridSnapToArcCenters();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GridSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ObjectGuideSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ManualGuideSnapEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PointGuideEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ElectricalGridUseAllLayers();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage GetState_SnappingTreeStateSettings();
        void SetState_ElectricalGridEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridSnapToArcCenters([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ObjectGuideSnapEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ElectricalGridUseAllLayers([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void NextObjectEnabledMode();
        void TranslateSnappingEntitySetToOldDataStructure();
        void TranslateSnappingEntitySetFromOldDataStructure();
        void IncludeNearObject([In]RT_PCB.TObjectId argObjId);
        void ExcludeNearObject([In]RT_PCB.TObjectId argObjId);
        void IncludeFarObject([In]RT_PCB.TObjectId argObjId);
        void ExcludeFarObject([In]RT_PCB.TObjectId argObjId);
        void IncludeSnappingEntity([In]RT_PCB.TSnappingEntity argSnappingEntity);
        void ExcludeSnappingEntity([In]RT_PCB.TSnappingEntity argSnappingEntity);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFarObjectsEnabledDirect();
    }
}
