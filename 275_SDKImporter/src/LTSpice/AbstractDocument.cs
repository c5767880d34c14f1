/*
 * Holds the per-document state shared by the LTSpice import: the source path, the base output
 * name, the parsed schematic object list and a log report whose current section receives every
 * error, warning and event message. A DocumentLoader wraps one document, opens a new log section
 * in its constructor, and forwards its own logging calls to that section before a derived Load
 * fills the object list. The logging methods rely on a section having been opened first, either
 * through AddLogSection or through a loader's constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using DXP;
using SDKImporter.LogReport;
using SDKImporter.LTSpice.SCH;
using Handler_Status = RT_Importer.IHandler_Status;
using ILogSection = RT_Importer.ILogSection;
using ILogReportOption = RT_Importer.ILogReportOption;
using TLogTextType = RT_Importer.TLogTextType;

namespace SDKImporter.LTSpice
{
    internal abstract class AbstractDocument
    {
        public const string LTSpiceLibraryName = "LTSpiceLibrary.SchLib";


        private LogSection currentLogSection;
        public readonly LogReport.LogReport LogReport;


        protected AbstractDocument(Project project, string srcFileName, ILogReportOption reportOptions)
        {
            Project = project;
            SrcFileName = srcFileName;
            // Only the base name is kept, so a source path ending in amp.asc gives amp; importers
            // append their own extension later.
            DstFileName = Path.GetFileNameWithoutExtension(srcFileName);
            // The report gets a title line and the source path before any section exists, so these
            // two messages sit above all sections.
            LogReport = new LogReport.LogReport(reportOptions);
            LogReport.AddMessage("Importer Log Report");
            LogReport.AddMessage(String.Format("Document: {0}", srcFileName));

            LoadData = new List<SDKImporter.LTSpice.SCH.SCHObject>();
        }

        public abstract bool CanImport();

        public Project Project { get; private set; }

        public LogSection LogSection { get { return currentLogSection; } }

        public List<SCHObject> LoadData { get; set; }

        public bool IsLoaded()
        {
            // A document counts as loaded once any parsed object is present; an empty list means
            // nothing was read.
            return LoadData.Count > 0;
        }

        public String SrcFileName { get; protected set; }

        public String DstFileName { get; set; }

        public LogSection AddLogSection(string sectionName)
        {
            // Each call replaces the current section, so later LogError, LogWarning and LogEvent
            // calls go to the most recently added section.
            currentLogSection = (LogSection)LogReport.Internal_AddSection(sectionName);
            return currentLogSection;
        }

        public void LogError(string message)
        {
            // Needs a section from AddLogSection first; until then currentLogSection is null.
            currentLogSection.AddLogText(TLogTextType.eLogTextType_Error, message);
        }

        public void LogWarning(string message)
        {
            currentLogSection.AddLogText(TLogTextType.eLogTextType_Warning, message);
        }

        public void LogEvent(string message)
        {
            currentLogSection.AddLogText(TLogTextType.eLogTextType_Event, message);
        }

    }


    internal abstract class DocumentLoader
    {
        protected DocumentLoader(AbstractDocument document)
        {
            Document = document;

            // Opening the section here makes every message logged through this loader land under
            // an entry naming the source file.
            Document.AddLogSection(string.Format("Analyze Document from - {0}", Document.SrcFileName));
        }

        public AbstractDocument Document { get; private set; }

        protected void LogError(string message)
        {
            Document.LogError(message);
        }

        protected void LogWarning(string message)
        {
            Document.LogWarning(message);
        }

        protected void LogEvent(string message)
        {
            Document.LogEvent(message);
        }



        //
        //   progress support
        //

        private bool needToCancel = false;

        // load data from Document to LoadData
        public abstract bool Load(List<SCHObject> schList);

        public event Common.ProgressDelegate OnProgress;

        protected bool NeedToCancel { get { return needToCancel; } }

        private void DoProgress()
        {
        }


        public bool NameInEnumValueNames(string name, Enum e)
        {
            return Common.Utils.SameText(name, Common.NameAttribute.GetName(e)) ||
                Common.Utils.SameText(name, Common.NameAttribute.GetName2(e));
        }

        /// <summary>
        /// Walks every value of T and returns the first whose primary or secondary name attribute
        /// matches name under Common.Utils.SameText; when none matches, defaultValue is returned.
        /// </summary>
        protected T EnumValueByName<T>(string name, T defaultValue, string errorText)
        {
            foreach (var val in Enum.GetValues(typeof(T)))
            {
                if (NameInEnumValueNames(name, (Enum)val))
                    return (T)val;
            }
            return defaultValue;
        }
        static readonly System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo() { CurrencyDecimalSeparator = "." };



    }
}
