/*
 * Declares, as a COM interface derived only from IUnknown, the part of the host's client API
 * reached through the agile handle. It covers starting servers, looking up documents and window
 * kinds, test-mode and feature queries, message pumping, thread synchronization and broadcasting
 * notifications. Because there is no dispatch interface, the order of the methods is the order of
 * the native vtable slots, so members must not be reordered, removed or inserted in the middle.
 * Since no method carries PreserveSig, a failing HRESULT from the host surfaces as a COMException
 * rather than as a return value.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Agile (thread-free) client API of the host, got through DxpImports.ClientApiGetClientApiAgile.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientAPI_AgileInterface
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool StartServer([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKindFromDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultExtensionForDocumentKind([In, MarshalAs(UnmanagedType.BStr)] string argDocumentKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDocumentOpen([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerWindowKind GetWindowKindByName([In, MarshalAs(UnmanagedType.BStr)] string argKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerModuleNameByDoc([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InTestMode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool StartedInTestMode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTechnologySetSupported([In, MarshalAs(UnmanagedType.BStr)] string argTechnologySet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsServerActive([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [MarshalAs(UnmanagedType.I1)] ref bool argActive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDevFeaturesEnabled([MarshalAs(UnmanagedType.I1)] ref bool argEnabled);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsBetaExtensionExists([MarshalAs(UnmanagedType.I1)] ref bool argExists);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalPreferencesRevisionGUID();
        // Handles one pending message; false when none was pending.
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessMessage();
        /// <summary>
        /// Passes an rt_basic.IThreadSynchronize to the host as a COM interface pointer; no result
        /// comes back from the call itself.
        /// </summary>
        void Synchronize([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IThreadSynchronize argSynchronize);

        void BroadcastNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
    }
}
