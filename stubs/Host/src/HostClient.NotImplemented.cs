// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the members that no plug-in started
// by the host stand-in calls. They answer NotImplementedException; HostClient.cs has the ones that work.
using System;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        /// <summary>
        /// Implements the remaining IClient members, each of which throws NotImplementedException
        /// when called, so a plug-in that reaches one fails at that call; InTestMode alone returns
        /// a value, false.
        /// </summary>
        IServerDocument IClient.GetServerDocument(string argDocumentPath) => throw new NotImplementedException();
        object IClient.Internal_GetInternalOptions() => throw new NotImplementedException();
        ILayoutSaveLoadManager IClient.GetLayoutSaveLoadManager() => throw new NotImplementedException();
        INavigationSystem IClient.GetNavigationSystem() => throw new NotImplementedException();
        IDocumentPreviewManager IClient.GetDocumentPreviewManager() => throw new NotImplementedException();
        IUpdatesManager IClient.GetUpdatesManager() => throw new NotImplementedException();
        ISecurityServerManager IClient.GetSecurityServerManager() => throw new NotImplementedException();
        IServerDocument IClient.OpenDocumentByPath(string argFileName) => throw new NotImplementedException();
        void IClient.ShowDocumentDontFocus(IServerDocument argDocument) => throw new NotImplementedException();
        void IClient.HideDocument(IServerDocument argDocument) => throw new NotImplementedException();
        bool IClient.IsDocumentOfKind(string argDocumentPath, string argKind) => throw new NotImplementedException();
        string IClient.GetDocumentKindFromDocumentPathEx(string argDocumentPath, ref string argSubKind) => throw new NotImplementedException();
        string IClient.GetDocumentKindFromDocumentFileName(string argDocumentName, bool argCheckContents) => throw new NotImplementedException();
        IServerWindowKind IClient.GetWindowKindByName(string argKind) => throw new NotImplementedException();
        void IClient.RemoveServerView(IServerView argServerView) => throw new NotImplementedException();
        IServerRecord IClient.GetServerRecordByName(string argName) => throw new NotImplementedException();
        int IClient.GetServerRecordCount() => throw new NotImplementedException();
        IServerRecord IClient.GetServerRecord(int argIndex) => throw new NotImplementedException();
        IProcessControl IClient.GetProcessControl() => throw new NotImplementedException();
        void IClient.BroadcastNotificationAsynchronously(INotification argNotification) => throw new NotImplementedException();
        void IClient.DispatchNotification(IServerModule argServer, INotification argNotification) => throw new NotImplementedException();
        void IClient.DisableServerNotificationHandler(INotificationHandler argHandler) => throw new NotImplementedException();
        string IClient.GetProductVersion() => throw new NotImplementedException();
        System.IntPtr IClient.GetMainWindowHandle() => throw new NotImplementedException();
        System.IntPtr IClient.GetRealMainWindowHandle() => throw new NotImplementedException();
        bool IClient.IsQuitting() => throw new NotImplementedException();
        bool IClient.IsInitialized() => throw new NotImplementedException();
        // The host runs no tests of its own: not in test mode.
        bool IClient.InTestMode() => false;
        bool IClient.InRubberStampMode() => throw new NotImplementedException();
        bool IClient.GetState_AccessFeaturesInDevelopment() => throw new NotImplementedException();
        bool IClient.AuthInAdvance() => throw new NotImplementedException();
        void IClient.HandleException(string argMessage) => throw new NotImplementedException();
        bool IClient.InRecoverySave() => throw new NotImplementedException();
        void IClient.BeginRecoverySave() => throw new NotImplementedException();
        void IClient.EndRecoverySave() => throw new NotImplementedException();
        void IClient.LoadCustomizationsFromPath(string argPath) => throw new NotImplementedException();
        void IClient.LoadCustomizationsFromFile(string argFileName) => throw new NotImplementedException();
        void IClient.LoadCustomizationsFromFileByMode(string argFileName, bool argMerge) => throw new NotImplementedException();
        string IClient.SaveCustomizationsForExport() => throw new NotImplementedException();
    }
}
