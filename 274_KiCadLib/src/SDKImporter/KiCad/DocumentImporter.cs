/*
 * Base for importers that turn one loaded document into a destination document under the project's
 * output folder and report progress to a status handler. A subclass supplies the document kind and
 * the save format. Its Run override must call the base Run first so that ImportStatus is set;
 * until then every progress helper does nothing. Progress is expected to go StartProgress, then
 * repeated DoProgress calls, then StopProgress, with lastPercent carrying the last reported
 * percentage between calls.
 */
using DXP;
using PCB;
using KiCadLib;

namespace SDKImporter.KiCad
{
    abstract class DocumentImporter
    {
        /// <summary>
        /// Last percentage sent to the handler; DoProgress reports only the rise above it, and
        /// StartProgress resets it to zero.
        /// </summary>
        int lastPercent; // For Progress

        protected Project Project { get; private set; }
        protected Document Document { get; private set; }

        protected abstract string FileFormat { get; }
        protected abstract string DocKind { get; }

        public virtual string GetDestFileName(string? fileName = null)
        {
            // With no name given, the document's own destination name is used. The kind's
            // extension is appended and the result is placed under Project.OutputDir, so 'Board'
            // becomes '<OutputDir>/Board.<ext>'.
            string actualFileName = fileName ?? Document.DstFileName;
            actualFileName += "." + GlobalVars.DocumentKindExtension(DocKind);

            return Path.Combine(this.Project.OutputDir, actualFileName);
        }

        #region Settings
        protected ImporterOptions Options { get; set; }
        #endregion
        
        #region Constructors and destructor
        protected DocumentImporter(Project project, Document document, ImporterOptions options)
        {
            Project = project;
            Document = document;
            Options = options;
        }
        #endregion

        #region Progress functions
        protected IHandler_Status ImportStatus { get; set; }

        public virtual void Run(IHandler_Status importStatus)
        {
            ImportStatus = importStatus;
        }

        protected IServerDocument CreateDocument(string? fileName = null)
        {
            return ImporterUtils.CreateDocument(GetDestFileName(fileName), DocKind);
        }

        protected void SaveDocument(IServerDocument document)
        {
            ImporterUtils.SaveDocument(document, true, FileFormat);
        }

        protected void DoProgress(int currentProgress, int maxProgress, string? message = null)
        {
            if (ImportStatus != null)
            {
                // Example: 3 of 8 gives 37.5, truncated to 37; with lastPercent at 25 the handler
                // advances by 12. StartProgress began the bar with 100 steps, so the increments
                // total at most 100 while currentProgress stays within maxProgress.
                int progressPercent = (int) (currentProgress / (float) maxProgress * 100f);
                int deltaProgress = progressPercent - lastPercent;

                // A percentage that has not risen sends nothing, so the bar never moves backwards.
                if (deltaProgress>0)
                {
                    if (ImportStatus != null)
                    {
                        ImportStatus.PercentIncSafe(Convert.ToInt32(deltaProgress));
                    }
                    lastPercent = progressPercent;
                }

                if (!string.IsNullOrEmpty(message))
                {
                    if (ImportStatus != null)
                    {
                        ImportStatus.Set_StatusText1Safe(message);
                    }
                }
            }
        }

        protected void StartProgress(string message)
        {
            lastPercent = 0;
            
            if (ImportStatus != null)
            {
                ImportStatus.Set_StatusText1Safe(message);
                ImportStatus.PercentClearSafe();
                ImportStatus.PercentBeginSafe(100);
            }
        }
        protected void StopProgress(string message)
        {
            if (ImportStatus != null)
            {
                ImportStatus.PercentEnd();
                ImportStatus.Set_StatusText1Safe(message);
            }
        }


        #endregion
    }
}
