/*
 * Every method forwards unchanged to the same-named member of the given client and returns its
 * result; nothing is cached or checked. A null client makes each call throw a
 * NullReferenceException, since the member is invoked on it directly.
 */
using System;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a client given as an argument, for callers that hold the client as a parameter.
    /// </summary>
    public static class IClientHelper
    {
        public static IClientAPI_Interface GetClientAPI(IClient client) => client.GetClientAPI();

        public static IInternalOptions GetInternalOptions(IClient client) => client.GetInternalOptions();

        public static IProcessControl GetProcessControl(IClient client) => client.GetProcessControl();

        /// <summary>
        /// The only method not named with Get, matching the client member it calls.
        /// </summary>
        public static IProductInfo ProductInfo(IClient client) => client.ProductInfo();

        public static IDXPWorkSpace GetDXPWorkspace(IClient client) => client.GetDXPWorkspace();

        public static IServerDocumentView GetCurrentView(IClient client) => client.GetCurrentView();

        /// <summary>
        /// Name, path, kind and file arguments are passed through as given, so their meaning and
        /// any lookup rules belong to the client.
        /// </summary>
        public static IServerModule GetServerModuleByName(IClient client, string argServerName) => client.GetServerModuleByName(argServerName);

        public static IGUIManager GetGUIManager(IClient client) => client.GetGUIManager();

        public static IDXPPortal GetDXPPortal(IClient client) => client.GetDXPPortal();

        public static IServerDocument GetDocumentByPath(IClient client, string argDocumentPath) => client.GetDocumentByPath(argDocumentPath);

        public static IServerDocument OpenDocument(IClient client, string argKind, string argFileName) => client.OpenDocument(argKind, argFileName);

        /// <summary>
        /// Differs from OpenDocument only by the show flag it forwards.
        /// </summary>
        public static IServerDocument OpenDocumentShowOrHide(IClient client, string argKind, string argFileName, bool argShow) => client.OpenDocumentShowOrHide(argKind, argFileName, argShow);

        /// <summary>
        /// All four arguments, including the read-only flag, go to the client unchanged.
        /// </summary>
        public static IServerDocument OpenNewDocument(IClient client, string argKind, string argFileName, string argNewName, bool argReadOnly) => client.OpenNewDocument(argKind, argFileName, argNewName, argReadOnly);

        public static IOptionsManager GetOptionsManager(IClient client) => client.GetOptionsManager();

        /// <summary>
        /// Returns a raw window handle, as IntPtr, straight from the client.
        /// </summary>
        public static IntPtr GetRealMainWindowHandle(IClient client) => client.GetRealMainWindowHandle();

        public static IServerView GetServerViewFromName(IClient client, string argName) => client.GetServerViewFromName(argName);

        public static IServerRecord GetServerRecordByName(IClient client, string argName) => client.GetServerRecordByName(argName);

        public static ICommandLauncher GetCommandLauncher(IClient client) => client.GetCommandLauncher();
    }
}
