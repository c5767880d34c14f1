/*
 * Answers a browser request for the folder names directly under a given path. The names are joined
 * with commas and written into an attribute of a result element in the popup page.
 */
using System;
using System.IO;
using Workflow.Log;
using Workflow.Util.DesignDataPackager;
using Workflow.Util.Params;
using Workflow.ViewModels;

namespace Workflow.Command.ProjectCreation;

internal class GetSubdirectoriesNamesFromDirectoryCommand : AbstractPopupCommand {
    public GetSubdirectoriesNamesFromDirectoryCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        var p = new ParametersHelper(argParameters);
        // The parameters are read outside the try block, so a problem there is not turned into an
        // empty answer.
        var fieldId = p.GetRequiredStringParameter("FieldId");
        var path = p.GetRequiredStringParameter("Path");

        try {
            // Only the immediate subfolders are listed, in whatever order the file system returns
            // them.
            var subdirectoriesPaths = Directory.GetDirectories(path);
            var subdirectoriesNames = GetSubdirectoriesNamesFromSubdirectoriesPaths(subdirectoriesPaths);
            ReturnSubdirectoriesNamesToBrowser(subdirectoriesNames, fieldId);
        } catch (Exception e) {
            Logger.Info(e, "Failed to get subdirectories for " + argParameters);
            // On any failure the browser still gets an answer: a single empty name, which joins to
            // an empty attribute value.
            ReturnSubdirectoriesNamesToBrowser(new[] { string.Empty }, fieldId);
        }
    }

    private string[] GetSubdirectoriesNamesFromSubdirectoriesPaths(string[] subdirectoriesPaths) {
        var subdirectoriesNames = new string[subdirectoriesPaths.Length];
        for (int i = 0; i < subdirectoriesPaths.Length; i++) 
            subdirectoriesNames[i] = Path.GetFileName(subdirectoriesPaths[i]);

        return subdirectoriesNames;
    }

    private void ReturnSubdirectoriesNamesToBrowser(string[] subdirectoriesNames, string fieldId) {
        // The page must hold an element whose id is the field id followed by "-command-result";
        // this is the same convention the other commands use.
        var id = fieldId + "-command-result";
        BrowserPopupViewModel.SetElementAttributeValue(id, "data-command-result", string.Join(",", subdirectoriesNames));
    }
}
