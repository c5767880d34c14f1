using System;
using System.IO;
using ExportProject;
using ExportProject.Client;
using ExportProject.Utils;

public partial class Commands
{
    /// <summary>
    /// The name of the package the output job writes into its folder (OutputJobHost names it too).
    /// </summary>
    internal const string PackageName = "collaboration.zip";

    /// <summary>
    /// The output job's export: the project in focus, packed into collaboration.zip in the folder
    /// the command's parameter string named (the documents' folder when it named none).
    /// </summary>
    private void ExportProject()
    {
        var workspace = DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as IWorkspace;
        var project = workspace.DM_FocusedProject();
        var workFolder = Path.Combine(Path.GetTempPath(), "ExportProject", Guid.NewGuid().ToString("N"));
        try
        {
            Export(workspace, project, new ExporterClient(workFolder, PackageName), string.IsNullOrEmpty(path) ? null : path);
        }
        finally
        {
            if (Directory.Exists(workFolder))
            {
                Directory.Delete(workFolder, true);
            }
        }
    }

    /// <summary>
    /// Opens the project by its file and writes its export into the output folder, one JSON file a
    /// document and project.json.
    /// </summary>
    private void ARKExportProject(string projectPath, string outputFolderPath)
    {
        var workspace = DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as IWorkspace;
        var project = workspace.DM_OpenProject(projectPath, false);
        Export(workspace, project, new ExporterClient(outputFolderPath, null), outputFolderPath);
    }

    /// <summary>
    /// Exports the project through the schematic and PCB editors (started when not running); a
    /// board is asked of the PCB editor by its document's path.
    /// </summary>
    private static string Export(IWorkspace workspace, IProject project, IExporterClient client, string path)
    {
        var startTime = DateTime.Now;
        var clientInterface = DXP.GlobalVars.Client;
        clientInterface.StartServer("SCH");
        clientInterface.StartServer("PCB");
        var pcbServer = PCB.GlobalVars.PCBServer;
        var exporter = new ProjectExporter(client, project, SCH.GlobalVars.SchServer, pcbServer, workspace, startTime);
        var result = exporter.Export(path, Path.GetFileNameWithoutExtension(project.DM_ProjectFileName()), boardPath => pcbServer.GetPCBBoardByPath(boardPath) ?? pcbServer.LoadPCBBoardByPath(boardPath));
        Logger.Info("Project exported to " + result);
        return result;
    }
}
