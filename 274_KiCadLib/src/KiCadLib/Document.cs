using SDKImporter.KiCad;
using SDKImporter.LogReport;

namespace KiCadLib
{
    /// <summary>
    /// A KiCad source file of the import (project, schematic, library, board): its project, source
    /// and destination names and its log report, whose current section takes the messages.
    /// </summary>
    abstract class Document
    {
        private LogSection currentLogSection;
        public readonly LogReport LogReport;

        protected Document(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
        {
            Project = project;
            SrcFileName = srcFileName;
            // The destination name is the file's name without folder or extension; the kind's
            // extension is added when the document is made.
            DstFileName = Path.GetFileNameWithoutExtension(srcFileName);

            LogReport = new LogReport(reportOptions);
            LogReport.AddMessage("Importer Log Report");
            LogReport.AddMessage(string.Format("Document: {0}", srcFileName));
        }

        public Project Project { get; private set; }

        public string SrcFileName { get; private set; }

        public string DstFileName { get; set; }

        /// <summary>
        /// The section most recently added, which LogError, LogWarning and LogEvent write to.
        /// </summary>
        public LogSection LogSection => currentLogSection;

        public abstract bool CanImport();

        public LogSection AddLogSection(string sectionName)
        {
            currentLogSection = (LogSection)LogReport.Internal_AddSection(sectionName);
            return currentLogSection;
        }

        public void LogError(string message)
        {
            currentLogSection?.AddLogText(TLogTextType.eLogTextType_Error, message);
        }

        public void LogWarning(string message)
        {
            currentLogSection?.AddLogText(TLogTextType.eLogTextType_Warning, message);
        }

        public void LogEvent(string message)
        {
            currentLogSection?.AddLogText(TLogTextType.eLogTextType_Event, message);
        }
    }
}
