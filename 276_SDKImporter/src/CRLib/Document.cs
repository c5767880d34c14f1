/*
 * Serves as the base for an imported document, holding the owning project, the source and output
 * names, and a log report whose sections receive messages. AddLogSection makes each new section
 * current and remembers the first one as root, so RestoreRootLogSection can return to it later.
 * Subclasses only decide CanImport.
 */
using System.IO;

using CRLib.SCH;

using PCB;

using SCH;

using SDKImporter.LogReport;
using SDKImporter.Zuken.CR5000;

namespace CRLib
{
	abstract class Document
	{
		public Project Project { get; private set; }
		public LogSection LogSection
		{
			get { return currentLogSection; }
		}
		public string SrcFileName { get; private set; }
		public string DstFileName { get; set; }

		protected Document(Project project, string srcFileName, ILogReportOption reportOptions)
		{
			Project = project;
			SrcFileName = srcFileName;
			// The output name defaults to the source name without its folder or extension.
			DstFileName = Path.GetFileNameWithoutExtension(srcFileName);

			LogReport = new LogReport(reportOptions);
			LogReport.AddMessage("Importer Log Report");
			LogReport.AddMessage(string.Format("Document: {0}", srcFileName));

			rootLogSection = null;
		}

		public abstract bool CanImport();

		public void RestoreRootLogSection()
		{
			if (rootLogSection != null)
			{
				currentLogSection = rootLogSection;
			}
		}

		public LogSection AddLogSection(string sectionName)
		{
			currentLogSection = (LogSection)LogReport.Internal_AddSection(sectionName);
		
			if (rootLogSection == null)
			{
				rootLogSection = currentLogSection;
			}

			return currentLogSection;
		}

		public void LogError(string message)
		{
			// Until the first AddLogSection there is no current section, so messages sent before
			// then are dropped.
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

		private LogSection currentLogSection;
		private LogSection rootLogSection;
		public readonly LogReport LogReport;
	}
}
