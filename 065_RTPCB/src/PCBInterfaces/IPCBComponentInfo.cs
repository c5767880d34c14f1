/*
 * Declares the COM interface that reports a component's source identity, kind, comment,
 * description, library, vault identifiers and variant, whether it is placed, and its user, system
 * and footprint parameter lists, with a setter only for user parameters.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBComponentInfo
    {
        /// <summary>
        /// String results without MarshalAs use the COM-interop default for strings, a BSTR, the
        /// same as the explicit marshalling on SwitchToVariantByID.
        /// </summary>
        string GetSourceUID();

        RT_Workspace.TComponentKind GetComponentKind();

        string GetComment();

        string GetDescription();

        string GetLibraryName();

        string GetLibraryItemID();

        string GetVaultGUID();

        string GetItemGUID();

        string GetRevisionGUID();

        string GetVariantID();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetIsPlaced();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSingleComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterList GetUserParameters();

        void SetUserParameters([MarshalAs(UnmanagedType.Interface)] IPCB_ParameterList argParameters);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterList GetSystemParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterList GetFootprintParameters();

        void SwitchToVariantByID([MarshalAs(UnmanagedType.BStr)] string argId);
    }
}
