/*
 * Extends the group interface with a component's board state. This covers its name and comment
 * text objects, footprint pattern, placement (rotation, height, flip, axes, displacement), source
 * references, vault identifiers, swap flags and configurable-footprint data. Most state comes in
 * GetState_ and SetState_ pairs. Beyond those, a caller can reposition the name and comment,
 * reload from the library, save the model to a file or document, and compare packages.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using ViewWrapperLib_TLB;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Component3 (IPCB_Component3.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Component : IPCB_Group
    {
        /// <summary>
        /// The channel offset is an unsigned 32-bit value on both sides of the call.
        /// </summary>
        uint GetState_ChannelOffset();

        TComponentKind GetState_ComponentKind();

        /// <summary>
        /// Name and comment are returned as IPCB_Text interface pointers rather than strings, so
        /// callers reach their content through IPCB_Text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text GetState_Name();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text GetState_Comment();

        string GetState_Pattern();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NameOn();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CommentOn();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockStrings();

        int GetState_GroupNum();

        double GetState_Rotation();

        int GetState_Height();

        TTextAutoposition GetState_NameAutoPos();

        TTextAutoposition GetState_CommentAutoPos();

        /// <summary>
        /// The Source getters and their matching setters use plain strings, which default to BSTR
        /// marshaling on a COM interface.
        /// </summary>
        string GetState_SourceDesignator();

        string GetState_SourceUniqueId();

        string GetState_SourceHierarchicalPath();

        string GetState_SourceFootprintLibrary();

        string GetState_SourceComponentLibrary();

        string GetState_SourceLibReference();

        string GetState_SourceDescription();

        string GetState_FootprintDescription();

        string GetState_DefaultPCB3DModel();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBGA();

        TCoordRect BoundingRectangleNoNameComment();

        TCoordRect BoundingRectangleNoNameCommentForSignals();

        void SetState_ChannelOffset(uint argValue);

        void SetState_ComponentKind(TComponentKind argValue);

        void SetState_Pattern(string argValue);

        void SetState_NameOn([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_CommentOn([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LockStrings([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GroupNum(int argValue);

        void SetState_Rotation(double argValue);

        void SetState_Height(int argValue);

        void SetState_NameAutoPos(TTextAutoposition argValue);

        void SetState_CommentAutoPos(TTextAutoposition argValue);

        void SetState_SourceDesignator(string argValue);

        void SetState_SourceUniqueId(string argValue);

        void SetState_SourceHierarchicalPath(string argValue);

        void SetState_SourceFootprintLibrary(string argValue);

        void SetState_SourceComponentLibrary(string argValue);

        void SetState_SourceLibReference(string argValue);

        void SetState_SourceDescription(string argValue);

        void SetState_FootprintDescription(string argValue);

        void SetState_DefaultPCB3DModel(string argValue);

        /// <summary>
        /// Unlike the plain autoposition setters, ChangeNameAutoposition and
        /// ChangeCommentAutoposition return a one-byte success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeNameAutoposition(TTextAutoposition argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeCommentAutoposition(TTextAutoposition argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize_IPCB_Component();

        void RotateAroundXY(int argX, int argY, double argngle);

        void FlipComponent();

        void Rebuild();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Getstate_PadByName(string argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadCompFromLibrary();

        /// <summary>
        /// argParams is marshaled as an LPWStr buffer. The caller must give the StringBuilder
        /// enough capacity beforehand, because native code may write into it, and the text is
        /// copied back after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadFromLibrary([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        void AutoPosition_NameComment();

        void SetState_EnablePinSwapping([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_EnablePartSwapping([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnablePinSwapping();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnablePartSwapping();

        string GetState_SourceCompDesignItemID();

        void SetState_SourceCompDesignItemID(string argValue);

        void SetState_FPGADisplayMode(TFPGADisplayMode argValue);

        TFPGADisplayMode GetState_FPGADisplayMode();

        void AutoPosition_NameComment_APILike();

        void ChangeAutopositionNameComment();

        /// <summary>
        /// Axes form an indexed list: read them with GetState_AxisCount and GetState_Axis, append
        /// one with AddAxis (which returns an axis interface), or empty the list with ClearAxes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Axis GetState_Axis(int argI);

        int GetState_AxisCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Axis AddAxis();

        void ClearAxes();

        /// <summary>
        /// The displacement is passed as a raw pointer with no marshaling. The caller must supply
        /// memory in the layout native code reads and keep it valid for the whole call.
        /// </summary>
        void Displace([In] IntPtr argDisplacement);

        void ResetDisplacement();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConfigurableFootprint();

        string GetState_FootprintConfiguratorName();

        void SetState_FootprintConfiguratorName(string argValue);

        /// <summary>
        /// The configurable parameters are read and written as a single string.
        /// </summary>
        string GetState_FootprintConfigurableParameters_Encoded();

        void SetState_FootprintConfigurableParameters_Encoded(string argValue);

        /// <summary>
        /// The vault, item and item revision GUIDs are each set and read separately as strings.
        /// </summary>
        void SetState_VaultGUID(string argValue);

        void SetState_ItemGUID(string argValue);

        void SetState_ItemRevisionGUID(string argValue);

        string GetState_VaultGUID();

        string GetState_ItemGUID();

        string GetState_ItemRevisionGUID();

        void SetState_FlippedOnLayer([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FlippedOnLayer();

        void SetState_JumpersVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_JumpersVisible();

        /// <summary>
        /// Both save methods take a full path and report success as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToFile(string argFullPath);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToFileAsPart(string argFullPath);

        void SetComponentPositionFrom([MarshalAs(UnmanagedType.Interface)] IPCB_Component argSource);

        void ShowLibraryInExplorer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToOccDoc([MarshalAs(UnmanagedType.Interface)] IOCCDocument argOccDoc);

        string GetState_ModelHash();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ReferencePointOutsideArea();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFitted();

        string GetState_PackageSpecificHash();

        /// <summary>
        /// IsPackageEqualEx adds a TPackageCompareOptionSet argument. Both methods take the other
        /// component as an [In] interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPackageEqual([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argComp);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPackageEqualEx([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argComp, TPackageCompareOptionSet argOptions);
    }
}
