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

        /// <summary>
        /// The output printed to files (PrintSettingsInfo.PrintToFile): the pages made when there
        /// are none, then each page's metafile saved as "&lt;view&gt;_&lt;n&gt;.emf" in the group's
        /// output folder (the project's output path when the group has none yet).
        /// </summary>
        public void Save_MetaPages()
        {
            if (PageCount() == 0)
                Generate_MetaPages(null, default(WS_BasicDeclarations.TOutputFlags), false);
            string folder = OutputGroup?.ActualOutputFolder;
            if (string.IsNullOrEmpty(folder))
                folder = ((Project)Project).OutputPath;
            System.IO.Directory.CreateDirectory(folder);
            for (int i = 0, count = PageCount(); i < count; i++)
                GetPage(i).Metafile.SaveToFile(System.IO.Path.Combine(folder, string.Format("{0}_{1}.emf", ViewName, i + 1)));
        }
    }
}
