using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.BOM.Output
{
    /// <summary>
    /// An output job's generator: its source, output files and configuration dialog.
    /// </summary>
    public interface IBaseOutputGenerator
    {
        BomDataSource DataSource { get; }
        BomOutputType OutputType { get; }
        string DocumentPath { get; }
        IProject Project { get; }
        IProjectVariant ProjectVariant { get; }
        IDocument Document { get; }
        IDocument PcbDocument { get; }

        IEnumerable<string> GetOutputFileNames();
        string GetOutputFileExtension();

        // Defaults as the output host runs a job: the configured target, notifications on.
        string[] GenerateOutput(string targetFolder = null, string fileName = null, bool notifyGenerationFinished = true, bool notifyIssues = true, bool overwriteTemplatePrintSettings = false, bool fullMarkupForNoTemplate = false);

        bool ShowConfigurationDialog();
        IBomManager GetBomManager();
    }
}
