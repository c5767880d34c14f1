/*
 * Produces the BOM violations report as an HTML file. GenerateOutput fills in a missing folder and
 * file name from the output configuration and refreshes the BOM manager through UpdateBom. It then
 * hands that manager to BomViolationsReportGenerator and, when asked, announces the file, adds it
 * to the project and opens it. The manager created in the constructor is the same instance used by
 * every GenerateOutput call on this generator.
 */
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.BOM.ViolationsReport;
using DXP;
using RT_Workspace;

namespace Melnotro.BOM.Output
{
    internal sealed class BomViolationsOutputGenerator : BaseOutputGenerator, IBomViolationsOutputGenerator
    {
        public BomViolationsOutputGenerator(OutputJob.OutputConfiguration outputConfiguration) :
            base(outputConfiguration)
        {
            // The manager is created once here; each GenerateOutput call refreshes it rather than
            // creating a new one.
            BomManager = CreateBomManager();
        }

        public override string[] GenerateOutput(string targetFolder, string targetFileName, bool notifyGenerationFinished,
            bool notifyIssues, bool overwriteTemplatePrintSettings, bool fullMarkupForNoTemplate)
        {
            // Empty arguments fall back to the configuration. A targetFileName that is passed in
            // is used exactly as given and is never combined with the folder.
            if (string.IsNullOrEmpty(targetFolder))
            {
                targetFolder = OutputConfiguration.TargetFolder;
            }
            if (string.IsNullOrEmpty(targetFileName))
            {
                targetFileName = OutputConfiguration.TargetFileNameWithoutExtension + GetOutputFileExtension();
                // An explicit target name from the configuration may already be a full path, so
                // only a relative name is placed under targetFolder. For example,
                // "Violations-Board" becomes targetFolder\Violations-Board.html.
                if (!System.IO.Path.IsPathRooted(targetFileName))
                {
                    targetFileName = System.IO.Path.Combine(targetFolder, targetFileName);
                }
            }

            // The BOM must be current before the report generator reads it.
            UpdateBom(BomManager);

            var reportGenerator = new BomViolationsReportGenerator(BomManager);

            reportGenerator.GenerateReport(targetFileName);

            // Announcing the file, adding it to the project and opening it all depend on
            // notifyGenerationFinished.
            if (notifyGenerationFinished)
            {
                OutputConfiguration.NotifyFileGenerated(targetFileName);
                if (OutputConfiguration.AddToProject)
                {
                    Project.DM_AddGeneratedDocument(targetFileName);
                }
                if (OutputConfiguration.OpenOutputs)
                {
                    OpenAndShowDocument("HTML", targetFileName);
                }
            }
            return new[] {targetFileName};
        }
        
        public override bool ShowConfigurationDialog()
        {
            // When the project has a BOM document, the first one found is opened instead of a
            // dialog being shown; the result is false on both paths.
            var violationsReportFileName = OutputConfiguration.Project.LogicalDocuments("BOM")?.FirstOrDefault()?.DM_FullPath();
            if (string.IsNullOrEmpty(violationsReportFileName))
            {
                return false;
            }
            OpenAndShowDocument("BOM", violationsReportFileName);
            return false;
        }
        
        public override string GetOutputFileExtension()
        {
            return ".html";
        }

        public override System.Collections.Generic.IEnumerable<string> GetOutputFileNames()
        {
            // Only the bare file name is returned; OutputHost prefixes it with its own target
            // folder.
            return new[] {GetTargetFileName()};
        }

        private static void OpenAndShowDocument(string docKind, string fileName)
        {
            string parameters = string.Empty;
            // The path reaches the WorkspaceManager module as a named Filename value inside a
            // parameter string.
            Utils.SetParamterValue(ref parameters, "Filename", fileName);
            Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", ref parameters, null);
        }

        private string GetTargetFileName()
        {
            return OutputConfiguration.TargetFileNameWithoutExtension + GetOutputFileExtension();
        }

        private void UpdateBom(IBomManager manager)
        {
            // Vault parameters are fetched when the options ask for them or when the BOM is an
            // ActiveBOM. Either case forces an update even if UpdateRequired is false.
            bool includeVaultInfo = manager.Options.IncludeVaultParameters || manager.IsActiveBom();
            if (manager.UpdateRequired || includeVaultInfo)
            {
                // The status bar is reset in the finally block, so a failing Update still clears
                // the progress state.
                Utils.StatusBarSetState(-10, "Preparing Bill of Materials...");
                try
                {
                    manager.Update(false, includeVaultInfo);
                }
                finally
                {
                    Utils.StatusBarSetState(-11, "");
                }
            }
        }
    }
}
