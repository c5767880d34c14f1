/*
 * An IUnknown-based COM interface to the host client, reached through a vtable. The methods'
 * declaration order is their slot order, so inserting, removing or reordering members calls the
 * wrong native function. Strings cross as BSTRs and objects as COM interface pointers. Booleans
 * cross as one-byte values through I1 rather than the two-byte VARIANT_BOOL default.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host client: documents, views, servers, options and notifications. Members are those the
    /// tree calls, with the signatures its call sites imply.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClient
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetServerDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerModule GetServerModuleByName([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerModule Internal_GetServerModuleByName([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool StartServer([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocumentView GetCurrentView();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMacroManager GetMacroManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsManager GetOptionsManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IClientAPI_Interface GetClientAPI();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptions GetInternalOptions();
        /// <summary>
        /// Returns a plain object marshalled as an interface pointer, so callers cast it to the
        /// interface they need. GetInternalOptions returns the typed IInternalOptions instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object Internal_GetInternalOptions();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProductInfo ProductInfo();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPWorkSpace GetDXPWorkspace();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGUIManager GetGUIManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPPortal GetDXPPortal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginsRegistry GetPluginsRegistry();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayoutSaveLoadManager GetLayoutSaveLoadManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        INavigationSystem GetNavigationSystem();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentPreviewManager GetDocumentPreviewManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IUpdatesManager GetUpdatesManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommandLauncher GetCommandLauncher();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISecurityServerManager GetSecurityServerManager();
        /// <summary>
        /// The open calls take a document kind and a file name. OpenDocumentShowOrHide adds
        /// argShow, OpenNewDocument adds a new name and a read-only flag, and OpenDocumentByPath
        /// takes only the file name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenDocument([In, MarshalAs(UnmanagedType.BStr)] string argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenDocumentShowOrHide([In, MarshalAs(UnmanagedType.BStr)] string argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.I1)] bool argShow);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenNewDocument([In, MarshalAs(UnmanagedType.BStr)] string argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argNewName, [In, MarshalAs(UnmanagedType.I1)] bool argReadOnly);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument OpenDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// These take a document already obtained from the lookup or open calls, passed back as an
        /// interface pointer.
        /// </summary>
        void ShowDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void ShowDocumentDontFocus([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void HideDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void CloseDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDocumentOpen([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDocumentOfKind([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath, [In, MarshalAs(UnmanagedType.BStr)] string argKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKindFromDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        /// <summary>
        /// argSubKind goes in and out as a BSTR, so the host's sub-kind comes back in the caller's
        /// variable next to the returned kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKindFromDocumentPathEx([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath, [MarshalAs(UnmanagedType.BStr)] ref string argSubKind);
        /// <summary>
        /// Works from a document name rather than a path; argCheckContents is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKindFromDocumentFileName([In, MarshalAs(UnmanagedType.BStr)] string argDocumentName, [In, MarshalAs(UnmanagedType.I1)] bool argCheckContents);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultExtensionForDocumentKind([In, MarshalAs(UnmanagedType.BStr)] string argKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerWindowKind GetWindowKindByName([In, MarshalAs(UnmanagedType.BStr)] string argKind);
        /// <summary>
        /// AddServerView and RemoveServerView take the same view object; GetServerViewFromName
        /// looks a view up by name.
        /// </summary>
        void AddServerView([In, MarshalAs(UnmanagedType.Interface)] IServerView argServerView);
        void RemoveServerView([In, MarshalAs(UnmanagedType.Interface)] IServerView argServerView);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerView GetServerViewFromName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerRecord GetServerRecordByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// GetServerRecordCount bounds the index passed to GetServerRecord.
        /// </summary>
        int GetServerRecordCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerRecord GetServerRecord([In] int argIndex);
        /// <summary>
        /// Both broadcast calls take the same notification object; DispatchNotification sends one
        /// to a single given server module.
        /// </summary>
        void BroadcastNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        /// <summary>
        /// With no MarshalAs, an interface return type still marshals as a COM interface pointer by
        /// default.
        /// </summary>
        IProcessControl GetProcessControl();
        void BroadcastNotificationAsynchronously([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        void DispatchNotification([In, MarshalAs(UnmanagedType.Interface)] IServerModule argServer, [In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        /// <summary>
        /// A handler registered with or without a filter string pairs with
        /// UnregisterNotificationHandler, which takes the same handler object.
        /// </summary>
        void RegisterNotificationHandler([In, MarshalAs(UnmanagedType.Interface)] INotificationHandler argHandler);
        void RegisterFilteredNotificationHandler([In, MarshalAs(UnmanagedType.Interface)] INotificationHandler argHandler, [In, MarshalAs(UnmanagedType.BStr)] string argFilter);
        void UnregisterNotificationHandler([In, MarshalAs(UnmanagedType.Interface)] INotificationHandler argHandler);
        void DisableServerNotificationHandler([In, MarshalAs(UnmanagedType.Interface)] INotificationHandler argHandler);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProductName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProductVersion();
        /// <summary>
        /// Window handles come back as raw IntPtr values. GetRealMainWindowHandle is a separate
        /// slot with the same signature.
        /// </summary>
        IntPtr GetMainWindowHandle();
        IntPtr GetRealMainWindowHandle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsQuitting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInitialized();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InTestMode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InRubberStampMode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AccessFeaturesInDevelopment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AuthInAdvance();
        void HandleException([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InRecoverySave();
        /// <summary>
        /// BeginRecoverySave and EndRecoverySave take no arguments, so any state between them lives
        /// in the host; InRecoverySave reads it as a one-byte flag.
        /// </summary>
        void BeginRecoverySave();
        void EndRecoverySave();
        void LoadCustomizationsFromPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        void LoadCustomizationsFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// The load calls take a folder path, a file name, or a file name with argMerge as a
        /// one-byte flag. SaveCustomizationsForExport returns its result as a BSTR.
        /// </summary>
        void LoadCustomizationsFromFileByMode([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.I1)] bool argMerge);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveCustomizationsForExport();
        /// <summary>The number of server modules the client has loaded.</summary>
        int GetCount();
        /// <summary>The loaded server module at the index.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerModule GetServerModule([In] int argIndex);
        /// <summary>The local snippets' manager.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILocalSnippetManager GetLocalSnippetManager();
        /// <summary>The technology sets the client's licence holds, comma separated; the licence state is handed back in the argument.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTechnologySets(ref uint argState);
    }
}
