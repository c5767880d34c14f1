/*
 * Combines several output configurations into one batch that previews and prints as a single
 * output named "Multiple Outputs". The child configurations are copied once in the constructor.
 * Page queries, clearing and releasing are forwarded to them, with page indexes flattened into one
 * running sequence in list order. Generate_MetaPages runs each child in turn under that child's
 * own variant, document path and print-what setting, then restores the shared project variant and
 * printer options. It then copies each child's per-page document data into this batch's
 * OutputValues, so the batch reports a single page set.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using RT_Workspace;
using RT_Outputs;
using RT_TBLEngine;
using WS_BasicDeclarations;
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputConfig_BatchPrintPreview : OutputConfiguration
    {
        /// <summary>
        /// The base gets a null predefined output and a false project flag. The document path comes
        /// from the project file name, so OutputGroup must already have a project when this
        /// constructor runs.
        /// </summary>
        public OutputConfig_BatchPrintPreview(OutputGroup aOutputGroup, ConnectiveList aOutputConfigurationList) : base(aOutputGroup, "Multiple Outputs", null, false)
        {
            fOutputConfigurations = new List<OutputConfiguration>();
            for (int i = 0; i < aOutputConfigurationList.Count; i++)
            {
                // Each item is cast to OutputConfiguration, so an item of any other type throws
                // InvalidCastException here. The references go into a new list, so later changes
                // to aOutputConfigurationList don't reach this batch.
                fOutputConfigurations.Add((OutputConfiguration)aOutputConfigurationList[i]);
            }
            DocumentPath = GetDocumentPath();
        }

        protected override bool IsValidDocumentName(string aDocumentName)
        {
            // When the base rejects the name, the project's own file still counts. Its full path
            // or its bare file name, matched by Utils.SameFileName, is accepted, but only if the
            // project file exists on disk. With no project, the base result (false) is returned.
            bool result = base.IsValidDocumentName(aDocumentName);

            if (result == true)
            {
                return result;
            }

            Project lProject = (Project)Project;
            if (null == lProject)
            {
                return result;
            }
            if (Utils.SameFileName(lProject.ProjectFullPath(), aDocumentName) || Utils.SameFileName(lProject.ProjectFileName(), aDocumentName))
            {
                result = File.Exists(lProject.ProjectFullPath());
            }
            return result;
        }

        public override GeneratedPage GetPage(int index)
        {
            // Maps a batch-wide index to a child and one of its pages. Example: with children of 2
            // and 3 pages, index 3 passes the first child's pages (lIndex 0 and 1) and the second
            // child's page 0 (lIndex 2), then matches that child's page 1. A negative or too-large
            // index returns null.
            int lIndex = 0;
            int lOutputConfigurationCount = OutputConfigurationCount;
            for (int i = 0; i < lOutputConfigurationCount; i++)
            {
                int lPageCount = OutputConfigurations(i).PageCount();
                for (int j = 0; j < lPageCount; j++)
                {
                    if (lIndex == index)
                    {
                        return OutputConfigurations(i).GetPage(j);
                    }
                    lIndex++;
                }
            }
            return null;
        }

        public override bool Generate_MetaPages(IPublisher publisher, TOutputFlags flags, bool isExportToPDF)
        {
            // Returns false without generating anything when the group has no project. Otherwise
            // it returns true once every child has run without throwing.
            Project lProject = (Project)OutputGroup.Project;
            if (null == lProject)
            {
                return false;
            }

            IVariantManager lVariantManager = lProject.VariantManager;
            
            for (int i = 0; i < fOutputConfigurations.Count; i++)
            {
                OutputConfiguration lOutputConfiguration = OutputConfigurations(i);

                // The print-what setting, current variant and document path are captured before
                // any change, so the finally block can put them back for the next child.
                TPrintWhat lPrintWhat = OutputGroup.PrinterOptions.GetOptions().PrintWhat;

                IProjectVariant lCurrentProjectVariant = lVariantManager.DM_CurrentProjectVariant();

                // This holds the path as it was before the default and the resolved full path are
                // applied, so those substitutions last only for this child's generation.
                string lDocumentPath = lOutputConfiguration.DocumentPath;
                if (string.IsNullOrEmpty(lOutputConfiguration.GetDocumentPath()))
                {
                    lOutputConfiguration.DocumentPath = lOutputConfiguration.GetDefaultDocumentString();
                }
                SourceDocument DocumentByPath = (SourceDocument)(lOutputConfiguration.GetDocument());
                if (null != DocumentByPath)
                {
                    lOutputConfiguration.DocumentPath = DocumentByPath.FullPath;
                }

                bool BeginCount;
                // BeginCount is handed back to FinishOutputGeneration in the finally block, so the
                // begin and finish calls stay paired even when generation throws.
                lOutputConfiguration.BeginOutputGeneration(out BeginCount);

                // Each child is generated with a null publisher and isExportToPDF false, whatever
                // this method received. Only flags are passed through.
                try
                {
                    // Set active variant
                    IProjectVariant lProjectVariant = lVariantManager.DM_FindVariantByDescription(lOutputConfiguration.VariantName);
                    lVariantManager.DM_SetCurrentProjectVariantNoNotification(lProjectVariant);

                    // Modify document based on documentpath
                    bool lUsePhysicals = StringUtils.SameText(lOutputConfiguration.DocumentPath, "[Project Physical Documents]") && lProject.ObjectKind != TWorkspaceObjectId.eIdDocumentPCBLIB;
                    TPrinterOptionsRecord lPrinterOptionsRecord = OutputGroup.PrinterOptions.GetOptions();
                    // All documents are printed only when the path is empty, or names the project
                    // physical documents in a non-PCB-library project, and the predefined output
                    // also supports SCH. Every other case prints just the active document. For
                    // example, a child whose predefined output doesn't support SCH prints the
                    // active document even with an empty path.
                    if ((string.IsNullOrEmpty(lOutputConfiguration.DocumentPath) || lUsePhysicals) && lOutputConfiguration.PredefinedOutput != null && lOutputConfiguration.PredefinedOutput.IsSupportedDocumentKind("SCH"))
                    {
                        lPrinterOptionsRecord.PrintWhat = TPrintWhat.ePrintAllDocuments;
                    }
                    else
                    {
                        lPrinterOptionsRecord.PrintWhat = TPrintWhat.ePrintActiveDocument;
                    }

                    // Printer options live on the shared OutputGroup, so this setting holds until
                    // the finally block writes back the captured PrintWhat.
                    OutputGroup.PrinterOptions.SetOptions(lPrinterOptionsRecord);

                    // Only schematic print children receive the physical-document choice. It is
                    // set after BeginOutputGeneration and reaches the generator only when one is
                    // current.
                    if (lOutputConfiguration is OutputConfig_SCHPrint)
                    {
                        ((OutputConfig_SCHPrint)lOutputConfiguration).UsePhysicalDocuments = lUsePhysicals;
                    }

                    // UsePhysicalDocuments is read back from the child's generator here. With no
                    // schematic generator it reads false, so a project compile then depends only
                    // on RequiresCompile.
                    if ((lOutputConfiguration.PredefinedOutput != null && lOutputConfiguration.PredefinedOutput.RequiresCompile) || ((lOutputConfiguration is OutputConfig_SCHPrint)&& ((OutputConfig_SCHPrint)lOutputConfiguration).UsePhysicalDocuments))
                    {
                        lProject.CompileIfNeeded();
                    }

                    // Generate
                    lOutputConfiguration.Generate_MetaPages(null, flags, false);
                }
                finally
                {
                    // restore document
                    lOutputConfiguration.FinishOutputGeneration(BeginCount);
                    // Puts back the path captured before resolution, which undoes the default or
                    // full-path substitution.
                    lOutputConfiguration.DocumentPath = lDocumentPath;
                    // Each child therefore starts from and leaves the same variant.
                    lVariantManager.DM_SetCurrentProjectVariantNoNotification(lCurrentProjectVariant);

                    // The record is re-read first, so options changed during generation are kept
                    // and only PrintWhat is reset.
                    TPrinterOptionsRecord lPrinterOptionsRecord = OutputGroup.PrinterOptions.GetOptions();
                    lPrinterOptionsRecord.PrintWhat = lPrintWhat;
                    OutputGroup.PrinterOptions.SetOptions(lPrinterOptionsRecord);
                }
            }

            UpdateOutputValues();

            return true;
        }

        public override int PageCount()
        {
            // The sum of the child page counts, or 0 for an empty batch. GetPage and
            // UpdateOutputValues walk the pages in this same order.
            int result = 0;
            int lOutputConfigurationCount = OutputConfigurationCount;
            for (int i = 0; i < lOutputConfigurationCount; i++)
            {
                result = result + OutputConfigurations(i).PageCount();
            }
            return result;
        }

        public override string GetDocumentPath()
        {
            // Only the file name of the project's full path is returned, with no directory.
            return Path.GetFileName(((Project)OutputGroup.Project).ProjectFullPath());
        }

        public override bool IsBatchOutput()
        {
            return true;
        }

        public override bool SupportsVariants()
        {
            // True as soon as any child supports variants. False for an empty batch.
            int lOutputConfigurationCount = OutputConfigurationCount;
            for (int i = 0; i < lOutputConfigurationCount; i++)
            {
                if (OutputConfigurations(i).SupportsVariants())
                {
                    return true;
                }
            }

            return false;
        }

        public override void ClearGeneratedPage()
        {
            int lOutputConfigurationCount = OutputConfigurationCount;
            for (int i = 0; i < lOutputConfigurationCount; i++)
            {
                // The batch keeps no pages of its own here; clearing is simply forwarded to each
                // child.
                OutputConfigurations(i).ClearGeneratedPage();
            }
        }

        public override void ReleaseGenerator()
        {
            int lOutputConfigurationCount = OutputConfigurationCount;
            for (int i = 0; i < lOutputConfigurationCount; i++)
            {
                OutputConfigurations(i).ReleaseGenerator();
            }
        }

        #region Own methods
        public int OutputConfigurationCount
        {
            get { return fOutputConfigurations.Count; }
        }
        public OutputConfiguration OutputConfigurations(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to
            // OutputConfigurationCount - 1.
            return fOutputConfigurations[index];
        }

        private void UpdateOutputValues()
        {
            // After InitOutputValues, each child page's document data goes into the next slot.
            // Example: children of 2 and 3 pages fill slots 0-1, then 2-4, giving a document count
            // of 5.
            InitOutputValues();

            int lDocumentCount = 0;
            for (int i = 0; i < fOutputConfigurations.Count; i++)
            {
                int lPageCount = OutputConfigurations(i).PageCount();
                for (int j = 0; j < lPageCount; j++)
                {
                    OutputValues.SetDocumentData(lDocumentCount, OutputConfigurations(i).OutputValues.GetDocumentData(j));
                    lDocumentCount++;
                }
            }
            // The whole batch is reported as one page set, whatever the number of children.
            OutputValues.SetPageSetCount(1);
            OutputValues.SetDocumentCount(lDocumentCount);
        }
        #endregion

        #region private fields
        /// <summary>
        /// Filled in the constructor and only read afterwards in this class. Its order defines the
        /// batch page order.
        /// </summary>
        private List<OutputConfiguration> fOutputConfigurations;
        #endregion
    }
}
