/*
 * Runs the plugin's export and BOM commands against an opened project, reading the settings they
 * need from the host's parameter string. The ARK export and system BOM commands both reset the
 * logger first. They then read Project and OutputFolder through GetRequiredParameter, which throws
 * before any work starts if either is absent. The BOM command picks the most specific BOM source
 * it can find in the project and writes a SystemBOM.xml schema into the output folder.
 */
using System;
using System.IO;

using EDP;
using DXP;
using Melnotro;
using CSharpPlugin;

public partial class Commands
{
    /// <summary>
    /// Holds the folder passed to Command_ExportProject, which sets it just before ExportProject
    /// runs.
    /// </summary>
    private string path;

    /// These functions are for distinction which command is allow to launch when
    /// user open a document
    public void GetState_ExportProject(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = true;
        argVisible = true;
    }

    public void Command_ExportProject(IServerDocumentView view, ref string parameters)
    {
        this.path = parameters;
        this.ExportProject();
    }

    public void Command_ARKExportProject(IServerDocumentView argView, ref string argParameters)
    {
        global::ExportProject.Utils.Logger.Initialize();
        string projectPath = GetRequiredParameter(argParameters, ParameterName.Project);
        string outputFolderPath = GetRequiredParameter(argParameters, ParameterName.OutputFolder);

        ARKExportProject(projectPath, outputFolderPath);
    }

    public void Command_GenerateSystemBOM(IServerDocumentView argView, ref string argParameters)
    {
        global::ExportProject.Utils.Logger.Initialize();
        string projectPath = GetRequiredParameter(argParameters, ParameterName.Project);
        string outputFolderPath = GetRequiredParameter(argParameters, ParameterName.OutputFolder);

        IWorkspace workspace = IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as IWorkspace;
        IProject project = workspace.DM_OpenProject(projectPath, false);
        // Chooses the BOM source in this order: the first BOM document; else, when the project has
        // no flattened document, the first PCB document; otherwise the project-level manager
        // below.
        IDocument document = GetFirstDocument(project, "BOM");
        if (document == null)
        {
            global::ExportProject.Utils.Logger.Debug("Command_GenerateSystemBOM " + projectPath + ". Document BOM is null");
        }
        if ((document == null) && (IProjectHelper.DM_DocumentFlattened(project) == null))
        {
            global::ExportProject.Utils.Logger.Debug("Command_GenerateSystemBOM " + projectPath + ". DM_DocumentFlattened() is null, We process for PCB document");
            document = GetFirstDocument(project, "PCB");
            if (document == null)
            {
                global::ExportProject.Utils.Logger.Debug("Command_GenerateSystemBOM " + projectPath + ". Document PCB is null");
            }
        }

        var managerFactory = EDP.Utils.GetBomManagerFactory();

        var manager = document == null
            ? IBomManagerFactoryHelper.GetManagerForProject(managerFactory, project)
            : IBomManagerFactoryHelper.GetManagerForDocument(managerFactory, document);

        var managerOptions = IBomManagerHelper.GetOptions(manager);
        // Database and PCB parameters are excluded, automatic grouping is turned off and the group
        // order is emptied before the schema is exported.
        managerOptions.SetIncludeDbParameters(false);
        managerOptions.SetIncludePcbParameters(false);
        managerOptions.SetAutoGroup(false);
        managerOptions.SetGroupOrder("");
        manager.ExportSchema("SystemBOM", Path.Combine(outputFolderPath, "SystemBOM.xml"));
    }

    /// <summary>
    /// Scans the logical documents in order and returns the first whose kind matches by exact,
    /// case-sensitive string equality; returns null when none matches or the project has no logical
    /// documents.
    /// </summary>
    private IDocument GetFirstDocument(IProject project, string documentKind)
    {
        int num = project.DM_LogicalDocumentCount();
        for (int i = 0; i < num; i++)
        {
            IDocument document = IProjectHelper.DM_LogicalDocuments(project, i);
            if (document.DM_DocumentKind() == documentKind)
                return document;
        }
        return null;
    }

    private string GetRequiredParameter(string argParameters, string parameterName)
    {
        string parameter = string.Empty;
        // When OutputFolder is absent this throws with the text "Missing required OutputFolder
        // parameter", and nothing is exported.
        if (!DXP.Utils.GetParamterValue(argParameters, parameterName, ref parameter))
        {
            throw new Exception("Missing required " + parameterName + " parameter");
        }

        return parameter;
    }

    /// <summary>
    /// Names looked up in the parameter string; both commands require both of them.
    /// </summary>
    internal static class ParameterName
    {
        internal const string Project = "Project";
        internal const string OutputFolder = "OutputFolder";
    }
}
