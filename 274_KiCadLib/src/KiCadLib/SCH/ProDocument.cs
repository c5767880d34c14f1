/*
 * Abstract project document whose CanImport returns true. RootSchematicDocument may be set once:
 * the first assignment stores the document and adds its LogSection to this document's LogReport,
 * and any later assignment throws ImporterException.
 */
using System;
using SDKImporter.Common;
using PCB;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    abstract class ProDocument : Document
    {
        private Document rootSchematicDocument;

        protected ProDocument(Project project, String srcFileName,
            ILogReportOption reportOptions) :
            base(project, srcFileName, reportOptions)
        {
        }

        #region Properties......................................................
        // RootSchematicDocument
        public Document RootSchematicDocument
        {
            get
            {
                return rootSchematicDocument;
            }
            set
            {
                if (rootSchematicDocument != null)
                {
                    throw new ImporterException("Design rules already defined.");
                }
                rootSchematicDocument = value;
                // The section is added once, since a second set never gets past the check above.
                LogReport.AddSection(rootSchematicDocument.LogSection);
            }
        }
        #endregion

        public override bool CanImport()
        {
            return true;
        }
    }
}
