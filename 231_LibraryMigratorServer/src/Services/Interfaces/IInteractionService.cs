/*
 * Declares the host-application calls the server relies on: opening, finding and saving documents,
 * connection and license checks, and showing the properties panel.
 */
using RT_ClientServerInterface;
using RT_Workspace;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IInteractionService
{
    void OpenAndShowDocument(string filePath);
    bool IsConnected();
    bool CheckLicense();
    bool IsVaultEditCacheFile(string filePath);
    IDocument GetFocusedWorkspaceDocument();
    IServerDocument GetOpenedDocumentByPath(string filePath);
    bool SaveFocusedDocument();
    void ShowPropertiesPanel();
}
