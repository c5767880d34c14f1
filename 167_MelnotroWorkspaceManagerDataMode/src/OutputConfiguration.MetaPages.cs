using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The output's pages made by its generator, which the batch print preview overrides and the
    /// print, preview and clipboard commands call; no file of the first commit held it.
    /// </summary>
    internal partial class OutputConfiguration
    {
        /// <summary>
        /// The generator lays out its page set for the target printer's measures (the defaults
        /// without one) with the page and printer options of the output's group; false without a
        /// generator or when it makes no page.
        /// </summary>
        public virtual bool Generate_MetaPages(RT_Workspace.IPublisher publisher, WS_BasicDeclarations.TOutputFlags flags, bool isExportToPDF)
        {
            if (FCurrentOutputGenerator is null)
            {
                return false;
            }

            if (TargetPrinter is null)
            {
                OutputMedium.LoadDefaultInputValues(ref InputValues);
            }
            else
            {
                OutputMedium.LoadPrinterInputValues(ref InputValues, TargetPrinter);
            }

            int pageCount = FCurrentOutputGenerator.GeneratePageSet(InputValues, PageOptions.GetOptions(),
                OutputGroup.PrinterOptions.GetOptions(), IntPtr.Zero, publisher);
            return pageCount > 0;
        }
    }
}
