/*
 * Declares the COM-visible interface that managed callers use to read and change a pad template
 * held by a native object, as paired GetState_/SetState_ methods plus template-level operations
 * such as copying, parameter import and export, and hashing. Because the interface derives from
 * IUnknown rather than IDispatch, callers bind through a vtable whose slots follow the declared
 * member order, so inserting, removing or reordering members shifts every later slot and breaks
 * binding to the native implementation. Strings cross the boundary as BSTRs and booleans as single
 * bytes, which the native side must match. Per-layer shape data is reached by index through
 * IPCB_PadTemplateStackData objects.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The Guid is the identity that QueryInterface matches on, so it must stay as it is for the
    /// native side to hand out this interface.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("1005D875-FB71-4E97-A168-327B1D871EDB")]
    public interface IPCB_PadTemplate : IPCB_PadViaTemplate
    {
        /// <summary>
        /// TObjectId comes back by value with no marshalling attribute, unlike the string and bool
        /// members around it.
        /// </summary>
        TObjectId GetState_ObjectID();
        /// <summary>
        /// For a BStr return the callee allocates the string, and the marshaller copies it into a
        /// managed string and frees the native BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_ExternalLink();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateDescription();
        /// <summary>
        /// UnmanagedType.I1 makes the bool travel as one byte instead of the default four-byte
        /// Win32 BOOL; a size mismatch with the native signature would misread the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Internal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RemoveUnused();
        /// <summary>
        /// No SetState_PrimLinkCount is declared, so from this interface the count changes only
        /// through IncreasePrimLinkCounter and DecreasePrimLinkCounter.
        /// </summary>
        int GetState_PrimLinkCount();
        /// <summary>
        /// With [In] the string is sent as a BSTR and nothing is copied back, so the caller's
        /// string is unaffected.
        /// </summary>
        void SetState_LibraryID(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        void SetState_TemplateID(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        void SetState_RevisionID(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        void SetState_TemplateName(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        void SetState_TemplateDescription(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        /// <summary>
        /// Unlike the later bool setters this parameter has no [In], but a by-value parameter is
        /// already in-only by default, so marshalling is the same.
        /// </summary>
        void SetState_Internal(
        [MarshalAs(UnmanagedType.I1)] bool argValue
        );

        void SetState_RemoveUnused(
        [MarshalAs(UnmanagedType.I1)] bool argValue
        );

        /// <summary>
        /// The address comes back as a pointer-sized integer with no marshalling, ownership or
        /// lifetime attached.
        /// </summary>
        nint I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink CreateTemplateLink();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullTemplateID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasLocalChanges(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive
        );

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBackdrill();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive CreatePrimitive();
        /// <summary>
        /// The destination is typed as the base IPCB_PadViaTemplate, so any object implementing
        /// that base interface can be passed, and argCopyMode is passed as a plain enum value.
        /// </summary>
        void CopyTo(
        [MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argDest,
        TCopyMode argCopyMode
        );

        /// <summary>
        /// Export_ToParameters and Import_FromParameters take the same three arguments, so a list
        /// written with one unit setting and prefix can be read back by passing the same values.
        /// </summary>
        void Export_ToParameters(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
        TUnit argDisplayUnits,
        [In][MarshalAs(UnmanagedType.BStr)] string argPrefix
        );

        void Import_FromParameters(
        [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
        TUnit argDisplayUnits,
        [In][MarshalAs(UnmanagedType.BStr)] string argPrefix
        );

        /// <summary>
        /// GetHashVersion, GetState_Hash, SetState_Hash and UpdateHash are separate calls, so a
        /// hash stored with SetState_Hash stays as set until UpdateHash or another SetState_Hash
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHashVersion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Hash();
        void SetState_Hash(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        int GetState_HoleNegativeTolerance();
        void SetState_HoleNegativeTolerance(
        [In] int argValue
        );

        int GetState_HolePositiveTolerance();
        void SetState_HolePositiveTolerance(
        [In] int argValue
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DynamicName();
        void SetState_DynamicName(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue
        );

        void UpdateHash();
        void IncreasePrimLinkCounter();
        void DecreasePrimLinkCounter();
        double GetState_HoleRotation();
        int GetState_HoleSize();
        TExtendedHoleType GetState_HoleType();
        int GetState_HoleWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMultiLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ManualPasteMask();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ManualSolderMask();
        TPadMode GetState_Mode();
        int GetState_OffsetX();
        int GetState_OffsetY();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PadClass();
        int GetState_PasteMaskExpansion();
        double GetState_PasteMaskPercent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Plated();
        int GetState_SolderMaskBottomExpansion();
        int GetState_SolderMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskHoleEdge();
        /// <summary>
        /// Stack data entries are reached by integer index here and in SetState_StackData;
        /// StackDataCount, AddStackData and ClearStackData manage the collection, and the range of
        /// argIndex is decided by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadTemplateStackData GetState_StackData(
        int argIndex
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsePaste();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSeparateExpansions();
        void SetState_HoleRotation(
        [In] double argValue
        );

        void SetState_HoleSize(
        [In] int argValue
        );

        void SetState_HoleType(
        [In] TExtendedHoleType argValue
        );

        void SetState_HoleWidth(
        [In] int argValue
        );

        /// <summary>
        /// From here on each bool setter marks its argument [In] and I1, matching the one-byte form
        /// used by the getters.
        /// </summary>
        void SetState_IsTenting_Bottom(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsTenting_Top(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ManualPasteMask(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ManualSolderMask(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Mode(
        [In] TPadMode argValue
        );

        void SetState_PadClass(
        [In][MarshalAs(UnmanagedType.BStr)] string argValue
        );

        void SetState_PasteMaskExpansion(
        [In] int argValue
        );

        void SetState_PasteMaskPercent(
        [In] double argValue
        );

        void SetState_PasteMaskUsePercent(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Plated(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SolderMaskBottomExpansion(
        [In] int argValue
        );

        void SetState_SolderMaskExpansion(
        [In] int argValue
        );

        void SetState_SolderMaskHoleEdge(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_StackData(
        int argIndex,
        [In][MarshalAs(UnmanagedType.Interface)] IPCB_PadTemplateStackData argValue
        );

        void SetState_UsePaste(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseSeparateExpansions(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsMultiLayer(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_OffsetX(
        [In] int argValue
        );

        void SetState_OffsetY(
        [In] int argValue
        );

        /// <summary>
        /// AddStackData returns an int while ClearStackData returns nothing, so callers get a value
        /// back only when adding.
        /// </summary>
        int StackDataCount();
        int AddStackData(
        [In][MarshalAs(UnmanagedType.Interface)] IPCB_PadTemplateStackData argValue
        );

        void ClearStackData();
        /// <summary>
        /// CreateDefaultStackData hands back an IPCB_PadTemplateStackData object that can then be
        /// passed to AddStackData or SetState_StackData.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadTemplateStackData CreateDefaultStackData();
    }
}
