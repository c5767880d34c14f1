/*
 * Shows a folder chooser seeded with the given title and path. If the user confirms, it writes the
 * chosen path into the popup page's result attribute for the field.
 */
using Melnotro.Controls.Wpf.FileDialogs;
using Melnotro.DXP.Shell.API;
using DXP;
using System.Windows;
using Workflow.ViewModels;
using Workflow.Util.Params;

namespace Workflow.Command
{
    public class SelectDirectoryCommand : AbstractPopupCommand
    {

        public SelectDirectoryCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parameters = new ParametersHelper(argParameters);
            string fieldId = parameters.GetRequiredStringParameter("FieldId");
            string title = parameters.GetRequiredStringParameter("Title");
            string path = parameters.GetRequiredStringParameter("Path");
            if (SelectDirectory(title, ref path))
            {
                string commandResultElementId = fieldId + "-command-result";
                // Backslashes become forward slashes before writing, e.g. C:\Work\Out becomes
                // C:/Work/Out.
                BrowserPopupViewModel.SetElementAttributeValue(commandResultElementId, "data-command-result", path.Replace('\\', '/'));
            }

        }

        private bool SelectDirectory(string title, ref string path)
        {
            // The same variable is both input and output, so the dialog's out value overwrites
            // path whatever the dialog returns. The caller uses it only when the call returns
            // true.
            return FolderChooserDialog.Show(title, path, out path);
        }
    }
}
