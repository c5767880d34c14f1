/*
 * Declares a COM-visible contract through which native code queries a predefined output's settings
 * and capabilities, extending RT_Workspace.IPredefinedOutput. Each member is a parameterless query
 * or a yes/no test against a capability, document kind, project kind or vault. Strings cross the
 * boundary as BSTRs and booleans as one-byte values, so the native side must use the same layouts.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


using Rt_EDMS;
using RT_Workspace;


namespace WS_Interfaces
{
    /// <summary>
    /// Because the interface derives from IUnknown rather than IDispatch, callers bind by vtable
    /// slot, so the member order below is the binary layout; inserting, removing or reordering
    /// members, or changing the GUID, breaks existing native clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB63F975-BD6D-4744-A841-2AD8BE04EC07")]
    public interface IWSM_PredefinedOutput
        :
        RT_Workspace.IPredefinedOutput
    {
        /// <summary>
        /// A BSTR return is allocated by the callee and freed by the marshaller after it is copied
        /// into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SetName();

        TOutputCategory DM_SetCategory();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SetCaption();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SortOrder();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GroupOrder();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VisibleOrder();

        /// <summary>
        /// I1 makes the bool a single byte instead of the default multi-byte COM boolean, matching
        /// the other yes/no members here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedConfirmForUnshelvedOrModifiedPolygons();

        /// <summary>
        /// Returned as a raw pointer with no marshalling, so the value is passed through untouched.
        /// </summary>
        IntPtr ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string AllDocumentKinds();

        [return: MarshalAs(UnmanagedType.BStr)]
        string FirstDocumentKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string SetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        string SharedConfiguration();

        [return: MarshalAs(UnmanagedType.I1)]
        bool RequiresCompile();

        /// <summary>
        /// The enum argument travels as its underlying integer value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsCapability(WS_BasicDeclarations.TOutputCapability argCapability);

        /// <summary>
        /// [In] marks the string as input only; nothing is marshalled back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSupportedDocumentKind([In][MarshalAs(UnmanagedType.BStr)] string argDocumentKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSupportedProjectKind([In][MarshalAs(UnmanagedType.BStr)] string argProjectKind);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ProcessForRun();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Image();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSimpleBOMOutput();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBOMOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSchematicOutput();

        /// <summary>
        /// The vault is passed as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRestrictedByLicenseFeature([In][MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRestrictedByServerSupport([In][MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HideIfDisabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPCBOutput();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPCBPrintOutput();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPCB3DVideoOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSCHPrintOutput();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDraftsmanOutput();

        [return: MarshalAs(UnmanagedType.BStr)]
        string OutputModuleName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool OutputModuleSupportsCapability(WS_BasicDeclarations.TOutputCapability argCapability);

    }
}
