/*
 * Opens generated report files in the client and records them in their project.
 * RunReportEditorWithFile reuses a document already open for the path, reloading it from disk, and
 * otherwise opens it by its detected kind. AddReportToProject registers the file as a generated
 * document of the project that owns it. Both return quietly when a required service or document is
 * missing.
 */
using System.IO;
using System.Text;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Utils;

public static class RtClientExt
{
    public static void RunReportEditorWithFile(string fileName)
    {
        var client = IoCProvider.ResolveOptional<IClient>();
        if (!File.Exists(fileName) || client == null)
        {
            return;
        }
        // An open text editor document is reloaded, shown and scrolled to the top, and the method
        // returns; other open documents fall through and are opened again.
        var oldDoc = client.GetDocumentByPath(fileName);
        if (oldDoc != null)
        {
            var serv = oldDoc.GetServerModule();
            oldDoc.DoFileLoad();
            client.ShowDocument(oldDoc);
            if (string.Equals(serv.GetModuleName(), "TextEdit", StringComparison.OrdinalIgnoreCase))
            {
                var funcID = new StringBuilder("TextEdit:MoveCursorToTopOfDocument");
                serv.GetCommandLauncher().LaunchCommand(funcID, null, 0, oldDoc.GetView(0));
                return;
            }
        }

        var docKind = client.GetDocumentKindFromDocumentPath(fileName);
        var doc = client.OpenDocument(docKind, fileName);
        if (doc != null)
        {
            client.ShowDocument(doc);
        }
    }

    public static void AddReportToProject(string outputFileName)
    {
        // Add report to project
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();
        if (workspace == null)
            return;

        var document = workspace.DM_GetDocumentFromPath(outputFileName);
        if (document == null)
            return;

        var project = document.DM_Project();
        if (project == null || project == workspace.DM_FreeDocumentsProject())
            return;

        project.DM_AddGeneratedDocument(outputFileName);
    }
}
