using DXP;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.Services.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// The plug-in's dealings with the host: the workspace's focused document and the documents
    /// open, the server connection (through the engine's server data provider) and the migrator's
    /// licence (the product's library migrator feature).
    /// </summary>
    internal class InteractionService : IInteractionService
    {
        private readonly IServerDataProvider serverDataProvider;

        public InteractionService(IServerDataProvider serverDataProvider)
        {
            this.serverDataProvider = serverDataProvider;
        }

        public void OpenAndShowDocument(string filePath)
        {
            var document = GlobalVars.Client.OpenDocumentByPath(filePath);
            if (document != null)
            {
                GlobalVars.Client.ShowDocument(document);
            }
        }

        public bool IsConnected() => serverDataProvider.CheckLoginToServer();

        /// <summary>
        /// The migrator runs only where the product's library migrator feature is supported.
        /// </summary>
        public bool CheckLicense() => EDP.GlobalVars.ProductFeatures?.GetLibraryMigratorFeatures()?.IsSupported() ?? false;

        public bool IsVaultEditCacheFile(string filePath) => EDP.Utils.GetEDMS_VaultFileCache()?.IsVaultEditCacheFile(filePath) ?? false;

        public IDocument GetFocusedWorkspaceDocument() => EDP.GlobalVars.EDPWorkspace?.DM_FocusedDocument();

        public IServerDocument GetOpenedDocumentByPath(string filePath) => GlobalVars.Client.GetDocumentByPath(filePath);

        /// <summary>
        /// Saves the workspace's focused document through the host's save command; true when it is
        /// saved afterwards (its open document no longer modified).
        /// </summary>
        public bool SaveFocusedDocument()
        {
            var path = GetFocusedWorkspaceDocument()?.DM_FullPath();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", $"ObjectKind=DocumentList|SaveMode=Standard|Document1={path}",
                                                       GlobalVars.Client?.GetCurrentView());
            var document = GetOpenedDocumentByPath(path);
            return document != null && !document.GetModified();
        }

        public void ShowPropertiesPanel()
        {
            GlobalVars.Client.GetGUIManager()?.SetPanelVisibleInCurrentForm("Properties", true);
        }
    }
}
