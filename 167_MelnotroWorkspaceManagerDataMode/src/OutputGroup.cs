/*
 * Holds one output job: an ordered list of output configurations (views), a list of output media,
 * and the selected target medium and printer, both stored by name and looked up again on each
 * read. Generation runs through BatchBegin/BatchEnd or Generate_OutputFiles. These compute
 * ActualOutputFolder, open a status report in a temp file, let each view generate, and collect
 * file notifications through HandleNotificationCallBack into GeneratedDocuments and the report.
 * Closing moves the report into the output folder. BeginPrinting/EndPrinting nest through a depth
 * counter and swap in an internal printer medium. Export_ToFile and Import_FromFile write and read
 * the same numbered keys in one options section.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using Melnotro.Dxp.Interfaces;
    using Melnotro.Edp.Interfaces;
    using Debug = System.Diagnostics.Debug;
    using Path = System.IO.Path;

    internal partial class OutputGroup : Connective
    {
        /// <summary>
        /// Only the medium's name is kept; GetTargetOutputMedium looks it up in FOutputMediumList
        /// on every read, so an empty or unmatched name gives a null medium rather than an error.
        /// </summary>
        public string FTargetOutputMediumName { get; private set; }

        /// <summary>
        /// Group-level printer settings; SetTargetOutputMediumName and the constructor copy the
        /// selected printer medium's options into it through GetOptions/SetOptions.
        /// </summary>
        public WS_Interfaces.IWSM_PrinterOptions PrinterOptions { get; private set; }

        /// <summary>
        /// Created by SetState_DefaultOutputMedia but never added to FOutputMediumList, so it is
        /// not exported, counted or found by name; GetTargetOutputMedium returns it while printing
        /// is nested and a non-printer medium name is stored.
        /// </summary>
        OutputMedium_Printer fPrinterOutputMedium;

        string fTargetPrinterName;

        /// <summary>
        /// False after a name change, so the next GetTargetPrinter looks the name up in the printer
        /// set once and then sets it true, whether or not a printer was found.
        /// </summary>
        bool fTargetPrinterValid;

        /// <summary>
        /// Nesting depth of BeginPrinting/EndPrinting calls; zero means no printing is in progress.
        /// </summary>
        int fPrintingFlag;

        /// <summary>
        /// Target medium name saved by the outermost BeginPrinting and restored when the depth
        /// falls back to zero; left empty when the target was already a printer medium.
        /// </summary>
        string fStoredMediumName;

        /// <summary>
        /// Positions in this list give the 1-based numbers used in the OutputMedium keys on export
        /// and import, and the per-view OutputEnabled keys depend on the same numbering.
        /// </summary>
        public ConnectiveList FOutputMediumList { get; private set; }

        public String Name { get; set; }

        public String Description { get; set; }

        /// <summary>
        /// Holds OutputConfiguration items in generation order; Generate_OutputFiles re-sorts this
        /// list in place, so the new order also shows up in later exports.
        /// </summary>
        public ConnectiveList FViewList { get; private set; }

        public String JobVariantName { get; set; }

        public RT_Workspace.TOutputJobVariantScope JobVariantScope { get; set; }

        public String TargetPrefix { get; set; }

        public String CurrentConfigurationName { get; set; }

        /// <summary>
        /// Set by RegisterTimeStamp and emptied by ClearTimeStamp; MakeBaseOutputFolders passes it
        /// into the medium output path or appends it to the project output folder.
        /// </summary>
        public string TimeStampAtStart { get; private set; }

        /// <summary>
        /// Filled by MakeBaseOutputFolders or, in Generate_OutputFiles, from an explicit target
        /// path; StatusReport_Open requires this folder to already exist.
        /// </summary>
        public string ActualOutputFolder { get; set; }

        /// <summary>
        /// Cleared at the start of a batch and of each Generate_OutputFiles call; finish
        /// notifications append to it and StatusReport_Close adds the report file itself.
        /// </summary>
        public DXP.TStringList GeneratedDocuments { get; private set; }

        /// <summary>
        /// Null by default; only when a caller supplies a list does BatchEnd append every generated
        /// document to it.
        /// </summary>
        public DXP.TStringList FilesToPublish { get; set; }

        /// <summary>
        /// Records files that were added to the project while the current generator reported
        /// GetAddToProject as false; cleared together with GeneratedDocuments.
        /// </summary>
        public DXP.TStringList FilesToSkipChecking { get; private set; }

        /// <summary>
        /// Final location of the report inside ActualOutputFolder; ReportFileName points at the
        /// temporary file while the report is open and takes this value on close.
        /// </summary>
        public string FinalReportFileName { get; private set; }

        /// <summary>
        /// Gates every write to ReportFile, so the report methods can be called safely whether or
        /// not a report is open.
        /// </summary>
        public bool StatusReportCurrentlyOpen { get; private set; }

        public string ReportFileName { get; private set; }

        /// <summary>
        /// Reset on each open and close, and incremented per generated file; the trailer writes it
        /// to the report.
        /// </summary>
        public int GeneratedFilesCount { get; private set; }

        public int PrintedDocumentsCount { get; private set; }

        public System.IO.StreamWriter ReportFile { get; private set; }

        /// <summary>
        /// When true, the status dialog does not show generated file names and generated-file
        /// messages are not posted; printed documents and warnings are still reported.
        /// </summary>
        public bool SilentFileGeneration { get; set; }

        public string ConfigurationLevelVariant { get; set; }

        public bool Initialized { get; set; }

        /// <summary>
        /// The project is kept only as its full path and is resolved through the workspace on each
        /// Project read, so the group never keeps a project object alive.
        /// </summary>
        string fProjectFullPath;

        /// <summary>
        /// Scope saved by SetVariantScopeToConfigurationLevel and put back by ResetVariantScope.
        /// </summary>
        RT_Workspace.TOutputJobVariantScope fSaveJobVariantScope;

        public OutputGroup(Connective aProject)
            : base((null))
        {
            // The base constructor receives null, and this instance is tagged with the output-job
            // object kind.
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdCamJob;

            // SetProject stores only a path, and only for a Project instance; any other Connective
            // leaves the path empty and Project then returns null.
            SetProject(aProject);
            Name = "New Output";
            Description = String.Empty;
            FViewList = new ConnectiveList();
            GeneratedFilesCount = 0;
            PrintedDocumentsCount = 0;
            ReportFileName = String.Empty;
            SilentFileGeneration = false;
            ActualOutputFolder = String.Empty;
            fTargetPrinterName = String.Empty;
            fTargetPrinterValid = false;
            FOutputMediumList = new ConnectiveList();
            // PrinterOptions must exist before SetState_DefaultOutputMedia runs, because that
            // method calls ClearOutputMediumList, which clears PrinterOptions.
            PrinterOptions = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreatePrinterOptions(); 

            // Returns the "Print Job" printer medium when the printer set has a default printer
            // name, and otherwise the PDF medium.
            OutputMedium aOutputMedium = SetState_DefaultOutputMedia();
            FTargetOutputMediumName = aOutputMedium.Name;
            // Starts the group options from the default printer medium's options, so they agree
            // with the medium that was just selected.
            if ((null != aOutputMedium) && (null != aOutputMedium as OutputMedium_Printer))
            {
                PrinterOptions.SetOptions(((OutputMedium_Printer)aOutputMedium).PrinterOptions.GetOptions());
            }

            GeneratedDocuments = new DXP.TStringList();
            StatusReportCurrentlyOpen = false;
            JobVariantName = "[No Variations]";
            JobVariantScope = RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForWholeOutputJob;
            // Mirrors the initial scope, so a ResetVariantScope called before any
            // SetVariantScopeToConfigurationLevel keeps the whole-job scope.
            fSaveJobVariantScope = JobVariantScope;
            CurrentConfigurationName = String.Empty;
            TargetPrefix = String.Empty;
            TimeStampAtStart = String.Empty;
            FilesToPublish = null;
            FilesToSkipChecking = new DXP.TStringList();
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new OutputGroupAdapter(this);
        }

        /// <summary>
        /// The setter only invalidates the cached lookup when the name really changes (ordinal,
        /// case-sensitive comparison); assigning the same name leaves fTargetPrinterValid as it
        /// was.
        /// </summary>
        public String TargetPrinterName
        {
            get
            {
                return fTargetPrinterName;
            }
            set
            {
                if (String.Equals(fTargetPrinterName, value))
                    return;

                fTargetPrinterName = value;
                fTargetPrinterValid = false;
            }
        }

        public WS_Interfaces.IWSM_EnhancedPrinterInfo TargetPrinter
        {
            get
            {
                return GetTargetPrinter();
            }
            set
            {
                SetTargetPrinter(value);
            }
        }

        /// <summary>
        /// First resolves a changed name against the printer set and, if found, pushes it into the
        /// target printer medium through SetTargetPrinter. The value returned then comes from the
        /// printable target medium when there is one, and otherwise from the default printer, not
        /// directly from fTargetPrinterName. Example: name "X" not found: nothing changes, the flag
        /// becomes true, and no new lookup happens until the name changes.
        /// </summary>
        WS_Interfaces.IWSM_EnhancedPrinterInfo GetTargetPrinter()
        {
            if (!fTargetPrinterValid)
            {
                WS_Interfaces.IWSM_EnhancedPrinterInfo aTargetPrinter = Core.DelphiServiceConcentrator.Instance.PrinterSet().GetPrinterByName(fTargetPrinterName);
                if (null != aTargetPrinter)
                {
                    // SetTargetPrinter assigns the same name back to TargetPrinterName, so the
                    // setter returns early and the flag set just below stays true.
                    SetTargetPrinter(aTargetPrinter);
                }

                fTargetPrinterValid = true;
            }

            // The "as" test also fails for a null medium, so the cast runs only on a printable
            // medium.
            if ((null != TargetOutputMedium) && (null != TargetOutputMedium as OutputMedium_Printable))
            {
                return ((OutputMedium_Printable)TargetOutputMedium).TargetPrinter;
            }

            return Core.DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();
        }

        /// <summary>
        /// A null printer falls back to the default printer; if there is no default either, nothing
        /// changes. When the current target is a printer medium, its PrinterName follows too.
        /// Assigning a different name through TargetPrinterName invalidates the cache, so the next
        /// read looks the name up again.
        /// </summary>
        void SetTargetPrinter(WS_Interfaces.IWSM_EnhancedPrinterInfo aTargetPrinter)
        {
            if (null == aTargetPrinter)
                aTargetPrinter = Core.DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();

            if (null != aTargetPrinter)
            {
                if ((null != TargetOutputMedium) && (null != TargetOutputMedium as OutputMedium_Printer))
                {
                    ((OutputMedium_Printer)TargetOutputMedium).PrinterName = aTargetPrinter.GetState_Name();
                }

                TargetPrinterName = aTargetPrinter.GetState_Name();
            }
        }

        public OutputMedium TargetOutputMedium
        {
            get
            {
                return GetTargetOutputMedium();
            }
            set
            {
                SetTargetOutputMedium(value);
            }
        }

        /// <summary>
        /// While printing is nested (depth above zero) and a medium name was stored, the internal
        /// printer medium replaces the named one. Example: target "PDF", BeginPrinting stores
        /// "PDF", and reads return "Internal Print Job" until the matching EndPrinting.
        /// </summary>
        OutputMedium GetTargetOutputMedium()
        {
            if (fPrintingFlag > 0 && !String.IsNullOrEmpty(fStoredMediumName))
            {
                return fPrinterOutputMedium;
            }

            return OutputMediumByName(FTargetOutputMediumName);
        }

        /// <summary>
        /// A null medium clears the target name, after which TargetOutputMedium reads as null.
        /// </summary>
        void SetTargetOutputMedium(OutputMedium aOutputMedium)
        {
            if (null != aOutputMedium)
            {
                SetTargetOutputMediumName(aOutputMedium.Name);
            }
            else
            {
                SetTargetOutputMediumName(String.Empty);
            }
        }

        /// <summary>
        /// Linear search with a case-sensitive comparison; with duplicate names the first entry
        /// wins, and a missing name returns null.
        /// </summary>
        public OutputMedium OutputMediumByName(string name)
        {
            for (int i = 0, count = FOutputMediumList.Count; i < count; i++)
            {
                OutputMedium medium = (OutputMedium)FOutputMediumList[i];
                if (String.Equals(medium.Name, name))
                    return medium;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the media list in a fixed order: an optional "Print Job" printer (only when a
        /// default printer name exists), then "PDF", "Folder Structure" and "Video". A fresh
        /// internal printer medium is created outside the list on every call. Example: with no
        /// default printer the list holds three media and the PDF medium is returned.
        /// </summary>
        public OutputMedium SetState_DefaultOutputMedia()
        {
            OutputMedium aOutputMedium = null;

            // This also clears PrinterOptions, so callers that want printer settings must apply
            // them after this call.
            ClearOutputMediumList();
            if (!String.IsNullOrEmpty(Core.DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinterName()))
            {
                OutputMedium_Printer aPrint = new OutputMedium_Printer(this);
                aPrint.Name = "Print Job";
                FOutputMediumList.Add(aPrint);
                aOutputMedium = aPrint;
            }

            fPrinterOutputMedium = new OutputMedium_Printer(this);
            fPrinterOutputMedium.Name = "Internal Print Job";

            OutputMedium_PublishToPDF aPDF = new OutputMedium_PublishToPDF(this);
            aPDF.Name = "PDF";
            FOutputMediumList.Add(aPDF);

            OutputMedium_GeneratedFiles aGenerator = new OutputMedium_GeneratedFiles(this);
            aGenerator.Name = "Folder Structure";
            FOutputMediumList.Add(aGenerator);

            OutputMedium_Multimedia aMultimedia = new OutputMedium_Multimedia(this);
            aMultimedia.Name = "Video";
            FOutputMediumList.Add(aMultimedia);

            if (aOutputMedium == null)
            {
                aOutputMedium = aPDF;
            }

            return aOutputMedium;
        }

        /// <summary>
        /// The name is stored even when no medium matches. For a printer medium, the TargetPrinter
        /// assignment resolves its PrinterName and, through SetTargetPrinter, writes the resolved
        /// name back into that medium. Example: medium printer "Y" is not installed, the lookup
        /// returns null, the default printer is used, and its name replaces "Y" on the medium.
        /// </summary>
        void SetTargetOutputMediumName(String aTargetOutputMediumName)
        {
            FTargetOutputMediumName = aTargetOutputMediumName;
            OutputMedium outputMedium = OutputMediumByName(FTargetOutputMediumName);
            // The "as" test is null for both a missing medium and a non-printer medium, so only
            // printer media change the printer and the options.
            if (null != outputMedium as OutputMedium_Printer)
            {
                OutputMedium_Printer outputMediumPrinter = (OutputMedium_Printer)outputMedium;
                TargetPrinter = Core.DelphiServiceConcentrator.Instance.PrinterSet().GetPrinterByName(outputMediumPrinter.PrinterName);
                PrinterOptions.SetOptions(outputMediumPrinter.PrinterOptions.GetOptions());
            }
        }

        /// <summary>
        /// Nulls each slot before clearing; only the views are removed and the media list is left
        /// untouched.
        /// </summary>
        public void Clear()
        {
            for (int i = 0, count = FViewList.Count; i < count; i++)
            {
                FViewList[i] = null;
            }

            FViewList.Clear();
        }

        public void ClearOutputMediumList()
        {
            // Deletes from the end so each deletion does not shift the indexes still to be
            // visited.
            for (int i = FOutputMediumList.Count - 1; i >= 0; i--)
            {
                FOutputMediumList[i] = null;
                FOutputMediumList.Delete(i);
            }

            PrinterOptions.Clear();
            FOutputMediumList.Clear();
        }

        public int ViewCount
        {
            get { return FViewList.Count; }
        }

        /// <summary>
        /// Returns null instead of throwing for an index outside the list, so callers must check
        /// for it.
        /// </summary>
        public OutputConfiguration Views(int index)
        {
            if ((index >= 0) && (index < FViewList.Count))
            {
                return (OutputConfiguration)FViewList[index];
            }

            return null;
        }

        public Connective Project
        {
            get
            {
                return GetProject();
            }
            set
            {
                SetProject(value);
            }
        }

        /// <summary>
        /// Looks the project up from the stored path each time; an empty path or any exception
        /// during the lookup gives null.
        /// </summary>
        Connective GetProject()
        {
            if (string.IsNullOrEmpty(fProjectFullPath))
            {
                return null;
            }

            try
            {
                var lProject = BasicUtils.TheWorkspace.GetProjectFromPath(fProjectFullPath);
                return lProject;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The path is cleared first, so assigning null or a non-Project object removes the old
        /// association.
        /// </summary>
        void SetProject(Connective value)
        {
            fProjectFullPath = string.Empty;

            if (value == null)
                return;

            var lProject = value as Project;
            if (lProject == null)
                return;

            fProjectFullPath = lProject.ProjectFullPath();
        }

        public void Add(OutputConfiguration outputConfiguration)
        {
            FViewList.Add(outputConfiguration);
        }

        /// <summary>
        /// Returns the first PDF medium in list order, or null when the list has none.
        /// </summary>
        public OutputMedium_PublishToPDF GetPublishToPDFMedium()
        {
            for (int i = 0, count = OutputMediumCount; i < count; i++)
            {
                if (OutputMedium(i) is OutputMedium_PublishToPDF)
                {
                    return (OutputMedium_PublishToPDF)OutputMedium(i);
                }
            }

            return null;
        }

        public int OutputMediumCount
        {
            get { return FOutputMediumList.Count; }
        }

        /// <summary>
        /// Out-of-range indexes return null, matching Views.
        /// </summary>
        public OutputMedium OutputMedium(int index)
        {
            if ((index >= 0) && (index < FOutputMediumList.Count))
            {
                return (OutputMedium)FOutputMediumList[index];
            }

            return null;
        }

        /// <summary>
        /// Only the outermost call records the current medium name. When the target is already a
        /// printer medium, the stored name stays empty, so GetTargetOutputMedium keeps returning
        /// the named medium and EndPrinting restores nothing.
        /// </summary>
        public void BeginPrinting()
        {
            if (fPrintingFlag == 0)
            {
                if (!(TargetOutputMedium is OutputMedium_Printer))
                {
                    fStoredMediumName = TargetOutputMediumName;
                }
            }

            fPrintingFlag++;
        }

        /// <summary>
        /// Must be paired one-to-one with BeginPrinting. At depth zero the stored name goes back
        /// through the TargetOutputMediumName setter, and the stored name is then emptied for the
        /// next outermost BeginPrinting.
        /// </summary>
        public void EndPrinting()
        {
            fPrintingFlag--;
            if (fPrintingFlag == 0)
            {
                if (!String.IsNullOrEmpty(fStoredMediumName))
                {
                    TargetOutputMediumName = fStoredMediumName;
                }

                fStoredMediumName = String.Empty;
            }
        }

        public String TargetOutputMediumName
        {
            get { return FTargetOutputMediumName; }
            set { SetTargetOutputMediumName(value); }
        }

        /// <summary>
        /// Captures one timestamp for the whole run; MakeBaseOutputFolders reads it, so call this
        /// before computing folders.
        /// </summary>
        public void RegisterTimeStamp()
        {
            TimeStampAtStart = DXP.RtUtils.GetDateAndTimeStamp();
        }
        /// <summary>
        /// Folders must be computed before the report opens, because StatusReport_Open refuses a
        /// folder that does not exist; the folder is created only when a report is wanted.
        /// </summary>
        public void BatchBegin(String outJobFileName, bool aReportStatus)
        {
            MakeBaseOutputFolders(outJobFileName, null);
            if (aReportStatus)
            {
                if (!string.IsNullOrEmpty(ActualOutputFolder))
                    System.IO.Directory.CreateDirectory(ActualOutputFolder);
                StatusReport_Open();
            }

            GeneratedDocuments.Clear();
            FilesToSkipChecking.Clear();
        }

        /// <summary>
        /// Closing the report first adds the report file to GeneratedDocuments, so the copy loop
        /// below passes it to FilesToPublish along with the outputs.
        /// </summary>
        public void BatchEnd(bool aReportStatus)
        {
            if (aReportStatus)
            {
                StatusReport_Close();
            }
            AddAllGeneratedFilesToProject();

            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.DocumentAdded,
                                                    (Project)this.Project);

            if (FilesToPublish != null)
            {
                for (int i = 0, count = GeneratedDocuments.Count; i < count; i++)
                {
                    FilesToPublish.Add(GeneratedDocuments[i]);
                }
            }
        }

        /// <summary>
        /// File-producing media (generated files, PDF, multimedia) take the path from their own
        /// settings: the full path when each output gets a separate file, or its directory part
        /// otherwise. Relative results are expanded against the project's folder. Any other medium,
        /// or none, uses the project output path. If the project cannot be resolved,
        /// ActualOutputFolder keeps its previous value.
        /// </summary>
        public void MakeBaseOutputFolders(string aOutputjobFileName, OutputConfiguration aOutputConfiguration)
        {
            OutputMedium outputMedium = OutputMediumByName(TargetOutputMediumName);
            if ((outputMedium != null) && ((outputMedium is OutputMedium_GeneratedFiles) ||
                                           (outputMedium is OutputMedium_PublishToPDF) ||
                (outputMedium is OutputMedium_Multimedia)))
            {
                outputMedium.Settings.InitializeRelativeOutputPath(aOutputjobFileName);

                string pattern;

                if (outputMedium.Settings.SeparateFileForEachOutput())
                {
                    pattern = outputMedium.Settings.GetOutputPath(CurrentConfigurationName,
                                                                  String.Empty,
                                                                  TimeStampAtStart,
                                                                  aOutputConfiguration, this);
                }
                else
                {
                    pattern = DXP.RtUtils.GetDirectoryName(outputMedium.Settings.GetOutputPath(CurrentConfigurationName,
                                                                                               String.Empty,
                                                                                               TimeStampAtStart,
                                                                                               aOutputConfiguration,
                                                                                               this));
                }

                if (DXP.RtUtils.IsPathRelative(pattern))
                {
                    // The project file's directory gets a trailing backslash before expansion.
                    // Example: project "C:\P\a.prj" and pattern "Out" expand relative to "C:\P\".
                    ActualOutputFolder = Dxp.Classes.VFSAPI.VFS_ExpandRelativePath(DXP.RtUtils.AddSlash(DXP.RtUtils.GetDirectoryName(fProjectFullPath), '\\'), pattern);
                }
                else
                {
                    ActualOutputFolder = pattern;
                }
            }
            else
            {
                Project project = (Project)Project;
                if (null == project)
                    return;

                ActualOutputFolder = project.OutputPath;

                // The timestamp is appended after a space. Example: output path "C:\P\Out" with
                // stamp "T" becomes "C:\P\Out T".
                if (project.TimeStampedOutputFolder && !String.IsNullOrEmpty(TimeStampAtStart))
                {
                    ActualOutputFolder = ActualOutputFolder.Substring(0, ActualOutputFolder.Length) + " " + TimeStampAtStart;
                }
            }
        }

        /// <summary>
        /// Writes into a temporary file while open and targets "Status Report.Txt" in
        /// ActualOutputFolder for the final copy. It returns false with an error dialog when the
        /// folder is missing or no temp name is available. Counters are reset and any previous
        /// writer is closed before the new one overwrites the file.
        /// </summary>
        public bool StatusReport_Open()
        {
            bool result = false;

            if (!System.IO.Directory.Exists(ActualOutputFolder))
            {
                DXP.Utils.ShowError("Failed to create output report in \r\r" + ActualOutputFolder, "");
                return result;
            }

            FinalReportFileName = Path.Combine(ActualOutputFolder, "Status Report.Txt");
            // A report that is already open keeps its temp file; otherwise a new temp file is
            // taken, because after a close ReportFileName holds the final path.
            if (!StatusReportCurrentlyOpen || String.IsNullOrEmpty(ReportFileName.Trim()))
            {
                ReportFileName = System.IO.Path.GetTempFileName();
            }

            if (String.IsNullOrEmpty(ReportFileName))
            {
                int lastError = Marshal.GetLastWin32Error();
                DXP.Utils.ShowError(string.Format("Failed to create output report. Message: {0} (Error code: {1})\r\nTemp folder: {2}",
                                                  DXP.Utils.GetErrorMessage(lastError), lastError,
                                                  System.IO.Path.GetTempPath()),
                                    "");
                return false;
            }

            GeneratedFilesCount = 0;
            PrintedDocumentsCount = 0;

            try
            {
                if (ReportFile != null)
                {
                    ReportFile.Close();
                    ReportFile = null;
                }

                ReportFile = new System.IO.StreamWriter(ReportFileName, false);
                StatusReport_WriteHeader();

                result = true;
                StatusReportCurrentlyOpen = true;
            }
            catch (Exception)
            {
                // Any exception leaves the result false; an error is shown only when a nonzero
                // Win32 error code is available.
                int lastError = Marshal.GetLastWin32Error();
                if (lastError != 0)
                {
                    DXP.Utils.ShowError(
                        string.Format(
                            "Failed to create output report: " + Environment.NewLine + " {0}. Message: {1} (Error code: {2})",
                            ReportFileName, DXP.Utils.GetErrorMessage(lastError), lastError), "");
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the trailer while the writer is still open, closes it, then hands the temp file
        /// to MoveTempFile with the final path. The report joins GeneratedDocuments only if a file
        /// exists at the final path afterwards. Counters and the open flag are reset even when no
        /// report was open.
        /// </summary>
        public void StatusReport_Close()
        {
            if (StatusReportCurrentlyOpen)
            {
                StatusReport_WriteTrailer();

                if (ReportFile != null)
                {
                    ReportFile.Close();
                }
                ReportFile = null;

                DXP.FileOwnership.MoveTempFile(ReportFileName, FinalReportFileName);
                ReportFileName = FinalReportFileName;
                if (System.IO.File.Exists(ReportFileName))
                {
                    GeneratedDocuments.Add(ReportFileName);
                }
            }

            GeneratedFilesCount = 0;
            PrintedDocumentsCount = 0;

            StatusReportCurrentlyOpen = false;
        }

        public void AddAllGeneratedFilesToProject()
        {
        }

        /// <summary>
        /// The start message is always posted to the messages manager; the header lines go to the
        /// file only while the report is open.
        /// </summary>
        public void StatusReport_WriteHeader()
        {
            string messageText = "Start Output Generation At " + DXP.RtUtils.GetCurrentTimeString() + " On " +
                                 DXP.RtUtils.GetCurrentDateString();

            AddMessage("Start Output", messageText);

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine("Project Outputs Generation Report");
                ReportFile.WriteLine("---------------------------------");
                ReportFile.WriteLine(messageText);
                ReportFile.WriteLine();
            }
        }

        /// <summary>
        /// Writes the counts collected since the report opened, before StatusReport_Close resets
        /// them.
        /// </summary>
        public void StatusReport_WriteTrailer()
        {
            string messageText = "Finished Output Generation At " + DXP.RtUtils.GetCurrentTimeString() + " On " +
                                 DXP.RtUtils.GetCurrentDateString();

            AddMessage("Finished Output", messageText);

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine();
                ReportFile.WriteLine("Files Generated   : " + GeneratedFilesCount);
                ReportFile.WriteLine("Documents Printed : " + PrintedDocumentsCount);
                ReportFile.WriteLine();
                ReportFile.WriteLine(messageText);
            }
        }

        /// <summary>
        /// Every report entry is mirrored here into the workspace messages manager, with the class
        /// wrapped in brackets and "Output Generator" as the source.
        /// </summary>
        static void AddMessage(string messageClass, string messageText)
        {
            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage("[" + messageClass + "]",
                                                                 messageText,
                                                                 "Output Generator",
                                                                 "",
                                                                 "",
                                                                 "",
                                                                 262,
                                                                 false, "", "");
        }

        public void ClearTimeStamp()
        {
            TimeStampAtStart = String.Empty;
        }

        /// <summary>
        /// Dispatches output-engine notifications by kind after passing the data through Unnull;
        /// kinds without a case fall through with no effect.
        /// </summary>
        public void HandleNotificationCallBack(RT_Outputs.TOutputNotificationKind notificationKind, string data)
        {
            string aData = DXP.StringUtils.Unnull(data);
            switch (notificationKind)
            {
                case RT_Outputs.TOutputNotificationKind.eNotifyStartedGeneratingFile:
                    {
                        if (!SilentFileGeneration)
                        {
                            BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(Path.GetFileName(aData));
                        }
                        break;
                    }
                case RT_Outputs.TOutputNotificationKind.eNotifyFinishedGeneratingFile:
                    {
                        // Whether the file joins the project depends on the current target medium.
                        // A generated-files medium uses its own AddToProject setting, web
                        // publishing never adds, and any other medium, including none, adds.
                        OutputMedium outputMedium = OutputMediumByName(TargetOutputMediumName);
                        bool addToProject;
                        if (outputMedium is OutputMedium_GeneratedFiles)
                        {
                            addToProject =
                                ((OutputMedium_GeneratedFiles)outputMedium).GeneratedFilesSettings.AddToProject;
                        }
                        else if (outputMedium is OutputMedium_PublishToWeb)
                        {
                            addToProject = false;
                        }
                        else
                        {
                            addToProject = true;
                        }

                        if (addToProject)
                        {
                            ((Project)Project).AddAsGeneratedDocument(aData);
                        }
                        // Each finished file is reported and recorded, whether or not it was added
                        // to the project.
                        StatusReport_WriteNewGeneratedFile(aData);
                        GeneratedDocuments.Add(aData);
                        OutputMedium_GeneratedFiles outputMediumGeneratedFiles = outputMedium as OutputMedium_GeneratedFiles;
                        if (outputMediumGeneratedFiles != null && outputMediumGeneratedFiles.CurrentOutputGenerator != null)
                        {
                            bool addToProjectChanged =
                                outputMediumGeneratedFiles.CurrentOutputGenerator.GetAddToProject();
                            // A file the medium added to the project while the active generator
                            // reports GetAddToProject as false goes on the skip-check list.
                            if (addToProject && !addToProjectChanged)
                            {
                                FilesToSkipChecking.Add(aData);
                            }
                        }

                        DXP.Utils.StatusBarSetState(0x03, String.Empty);
                        break;
                    }
                case RT_Outputs.TOutputNotificationKind.eNotifyGeneratedDirectoryExcluded:
                    {
                        string filePath = aData;
                        // Iterates backward so deletions do not shift entries not yet visited;
                        // every recorded path starting with the excluded directory string is
                        // dropped.
                        for (int i = GeneratedDocuments.Count - 1; i >= 0; i--)
                        {
                            if (GeneratedDocuments[i].StartsWith(filePath))
                            {
                                GeneratedDocuments.Delete(i);
                            }
                        }

                        break;
                    }
                case RT_Outputs.TOutputNotificationKind.eNotifyStartedPrintingDocument:
                    {
                        // Unlike the generation-start case, this updates the dialog even when
                        // SilentFileGeneration is set.
                        BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(Path.GetFileName(aData));
                        break;
                    }
                case RT_Outputs.TOutputNotificationKind.eNotifyFinishedPrintingDocument:
                    {
                        StatusReport_WriteNewPrintedFile(aData);
                        break;
                    }
                case RT_Outputs.TOutputNotificationKind.eNotifyWarningInGeneratedFiles:
                    {
                        StatusReport_WriteWarning(aData);
                        break;
                    }
            }
        }

        /// <summary>
        /// Records only the file name part. Example: "C:\Out\a.txt" writes "   Generated
        /// File[a.txt]". Silent mode suppresses the posted message but not the report line or the
        /// count.
        /// </summary>
        public void StatusReport_WriteNewGeneratedFile(String aGeneratedFileName)
        {
            string messageClass = "Generated File";
            string messageText = Path.GetFileName(aGeneratedFileName);

            if (!SilentFileGeneration)
            {
                AddMessage(messageClass, messageText);
            }

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine("   " + messageClass + "[" + messageText + "]");
            }

            GeneratedFilesCount++;
        }

        /// <summary>
        /// Always posts a message, regardless of SilentFileGeneration, and counts the document for
        /// the trailer.
        /// </summary>
        public void StatusReport_WriteNewPrintedFile(String aGeneratedFileName)
        {
            string messageClass = "Printed Document";
            string messageText = Path.GetFileName(aGeneratedFileName);

            AddMessage(messageClass, messageText);

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine("   " + messageClass + "[" + messageText + "]");
            }

            PrintedDocumentsCount++;
        }

        /// <summary>
        /// Warnings are written unindented as "Warning: text" and are not counted.
        /// </summary>
        public void StatusReport_WriteWarning(String aText)
        {
            string messageClass = "Warning";
            string messageText = aText;

            AddMessage(messageClass, messageText);

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine(messageClass + ": " + messageText);
            }
        }

        /// <summary>
        /// Posts one combined line and writes three aligned report lines for the view's name,
        /// generator and active target.
        /// </summary>
        public void StatusReport_OutputSectionBegin(OutputConfiguration outputConfiguration)
        {
            string messageText = "Name: " + outputConfiguration.ViewName + "   Type: " + outputConfiguration.GeneratorName() + "   From: " +
                                 outputConfiguration.GetActiveTargetString();

            AddMessage("Output", messageText);

            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine("Output: " + outputConfiguration.ViewName);
                ReportFile.WriteLine("Type  : " + outputConfiguration.GeneratorName());
                ReportFile.WriteLine("From  : " + outputConfiguration.GetActiveTargetString());
            }
        }

        public void StatusReport_OutputSectionEnd(OutputConfiguration outputConfiguration)
        {
            // Ends each view's section with a blank line, paired with
            // StatusReport_OutputSectionBegin.
            if (StatusReportCurrentlyOpen)
            {
                ReportFile.WriteLine();
            }
        }

        public override string ContextMenuName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Erases the section first so keys left from an earlier, longer list do not survive. Media
        /// and views are then numbered from 1. Example: index 2 with a printer as second medium
        /// writes "OutputMedium2" and "OutputMedium2_Type"="Printer" in "OutputGroup2".
        /// Import_FromFile reads the same keys.
        /// </summary>
        public void Export_ToFile(int index, RT_ClientServerInterface.IOptionsWriter iniFile)
        {
            String sectionId = "OutputGroup" + index;

            // Writes a name/value pair as "<name>_NameN" and "<name>_ItemN" with N counted from 1.
            // Example: Configuration3, first parameter gives Configuration3_Name1 and
            // Configuration3_Item1, which is the pattern ReadParameter probes on import.
            void WriteParameter(string name, int parameterIndex, Parameter parameter)
            {
                String Ident;

                Ident = name + "_Name" + (parameterIndex + 1);
                iniFile.WriteString(sectionId, Ident, parameter.Name);

                Ident = name + "_Item" + (parameterIndex + 1);
                iniFile.WriteString(sectionId, Ident, parameter.Value);
            };

            iniFile.EraseSection(sectionId);
            iniFile.WriteString(sectionId, "Name", Name);
            iniFile.WriteString(sectionId, "Description", Description);
            iniFile.WriteString(sectionId, "TargetOutputMedium", FTargetOutputMediumName);
            iniFile.WriteString(sectionId, "VariantName", JobVariantName);
            iniFile.WriteInteger(sectionId, "VariantScope", (int)JobVariantScope);
            iniFile.WriteString(sectionId, "CurrentConfigurationName", CurrentConfigurationName);

            // GetTargetPrinter may resolve the printer name lazily here, which can also update the
            // printer medium's PrinterName before export.
            if (GetTargetPrinter() != null)
            {
                iniFile.WriteString(sectionId, "TargetPrinter", GetTargetPrinter().GetState_Name());
            }

            if (PrinterOptions != null)
            {
                String s = null;
                PrinterOptions.Export_ToParameters(ref s);
                iniFile.WriteString(sectionId, "PrinterOptions", s);
            }

            for (int outputMediumIndex = 0, count = FOutputMediumList.Count;
                    outputMediumIndex < count;
                    outputMediumIndex++)
            {
                string medium = (outputMediumIndex + 1).ToString();
                OutputMedium aOutputMedium = (OutputMedium)FOutputMediumList[outputMediumIndex];

                iniFile.WriteString(sectionId, "OutputMedium" + medium, aOutputMedium.Name);
                var mediumPrinter = aOutputMedium as OutputMedium_Printer;
                // Type tags are tried in a fixed order: printer, PDF, multimedia, web, generated
                // files. A medium matching none of them gets only its name key, which import turns
                // into a null placeholder because its type is empty.
                if (mediumPrinter != null)
                {
                    iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Type", "Printer");
                    iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Printer", mediumPrinter.PrinterName);
                    if (mediumPrinter.PrinterOptions != null)
                    {
                        String s = null;
                        mediumPrinter.PrinterOptions.Export_ToParameters(ref s);
                        iniFile.WriteString(sectionId, "OutputMedium" + medium + "_PrinterOptions", s);
                    }
                }
                else
                {
                    var mediumPdf = aOutputMedium as OutputMedium_PublishToPDF;
                    if (mediumPdf != null)
                    {
                        iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Type", "Publish");
                        // Medium settings are exported with the same 1-based number that import
                        // passes back to their Import_FromFile.
                        mediumPdf.PublishSettings.Export_ToFile(outputMediumIndex + 1, iniFile);
                    }
                    else
                    {
                        var mediumMultimedia = aOutputMedium as OutputMedium_Multimedia;
                        if (mediumMultimedia != null)
                        {
                            iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Type", "Multimedia");
                            mediumMultimedia.PublishMultimediaSettings.Export_ToFile(outputMediumIndex + 1, iniFile);
                        }
                        else
                        {
                            var mediumWeb = aOutputMedium as OutputMedium_PublishToWeb;
                            if (mediumWeb != null)
                            {
                                iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Type", "PublishToWeb");
                                mediumWeb.PublishSettings.Export_ToFile(outputMediumIndex + 1, iniFile);
                            }
                            else
                            {
                                var mediumGeneratedFiles = aOutputMedium as OutputMedium_GeneratedFiles;
                                if (mediumGeneratedFiles != null)
                                {
                                    iniFile.WriteString(sectionId, "OutputMedium" + medium + "_Type", "GeneratedFiles");
                                    mediumGeneratedFiles.GeneratedFilesSettings.Export_ToFile(outputMediumIndex + 1, iniFile);
                                }
                            }
                        }
                    }

                }
            }


            for (int outputIndex = 0, count = ViewCount; outputIndex < count; outputIndex++)
            {
                String configurationIndex = (outputIndex + 1).ToString();
                OutputConfiguration outputConfiguration = Views(outputIndex);
                String s = null;
                // Page options are always serialized, but they are written below only for views
                // that support meta pages.
                outputConfiguration.PageOptions.Export_ToParameters(ref s);

                iniFile.WriteString(sectionId, "OutputType" + configurationIndex, outputConfiguration.PredefinedOutput.SetName);
                iniFile.WriteString(sectionId, "OutputName" + configurationIndex, outputConfiguration.ViewName);
                // The category enum indexes a string table; import converts the string back with
                // GetOutputCategoryFromString.
                iniFile.WriteString(sectionId, "OutputCategory" + configurationIndex, OutputUtils.OutputCategoryStrings[(int)outputConfiguration.FOutputCategory]);
                iniFile.WriteString(sectionId, "OutputDocumentPath" + configurationIndex, outputConfiguration.DocumentPath);
                iniFile.WriteString(sectionId, "OutputVariantName" + configurationIndex, outputConfiguration.FVariantName);
                iniFile.WriteBoolean(sectionId, "OutputEnabled" + configurationIndex, outputConfiguration.EnabledForBatch());
                for (int outputMediumIndex = 0, mediumCount = FOutputMediumList.Count; outputMediumIndex < mediumCount; outputMediumIndex++)
                {
                    OutputMedium aOutputMedium = (OutputMedium)FOutputMediumList[outputMediumIndex];
                    // The stored value is the view's print order for that medium, not a flag;
                    // import treats any nonzero value as enabled and keeps it as the order.
                    iniFile.WriteInteger(sectionId, "OutputEnabled" + configurationIndex + "_OutputMedium" + (outputMediumIndex + 1).ToString(),
                                         outputConfiguration.PrintOrderForOutputMedium(aOutputMedium.Name));
                }
                iniFile.WriteBoolean(sectionId, "OutputDefault" + configurationIndex, (outputConfiguration.Default));

                if (outputConfiguration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
                {
                    iniFile.WriteString(sectionId, "PageOptions" + configurationIndex, s);
                }

                for (int j = 0, count2 = outputConfiguration.Parameters.Count; j < count2; j++)
                {
                    WriteParameter("Configuration" + configurationIndex, j, (Parameter)outputConfiguration.Parameters[j]);
                }

                outputConfiguration.Export_ToFile(iniFile, sectionId, configurationIndex);
            }
        }


        public void ResetVariantScope()
        {
            JobVariantScope = fSaveJobVariantScope;
        }

        /// <summary>
        /// Generates one view or every view into ActualOutputFolder. With an explicit target path,
        /// the folder and file name come from it and no folder is created; otherwise the folder is
        /// computed and created. If reporting is requested and the report cannot open, nothing is
        /// generated and the result is false. A run over all views stops at the first failure, and
        /// an empty view list yields false.
        /// </summary>
        public bool Generate_OutputFiles(OutputConfiguration specificView,  String targetFullPath = "",
                                        bool reportStatus = true)
        {
            String targetFileName;
            String targetExportPath;
            bool result = false;

            GeneratedDocuments.Clear();
            FilesToSkipChecking.Clear();

            // Adds a recommendation to the report only for a single view whose source is a PCB
            // document with enabled embedded boards, and only while a report is open.
            void WriteEmbeddedBoardsSeparateReportRecomendationIfNeeded()
            {
                if (specificView == null) return;
                if (!reportStatus) return;
                if (!StatusReportCurrentlyOpen) return;
                SourceDocument lSourceDocument = specificView.GetDocument();
                if (lSourceDocument == null) return;

                if (DXP.StringUtils.SameText(lSourceDocument.DocumentKind(), "PCB"))
                {
                    var lBoardInterface = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(lSourceDocument.FullPath);
                    if (lBoardInterface != null)
                    {
                        if (ContainsEnabledEmbeddedBoards(lBoardInterface))
                        {
                            ReportFile.WriteLine("Source PCB Design " + lSourceDocument.FileName + " contains embedded board array. It is recomended to generate individual BOM for each embedded board PCB design.");
                            ReportFile.WriteLine();
                        }
                    }
                }
            }

            // Runs one view and brackets it with report section lines when reporting. The
            // per-output folder name is appended directly to ActualOutputFolder, with no separator
            // added here. The view's own Generate_OutputFiles result is returned unchanged.
            bool ProcessView(OutputConfiguration outputConfiguration, bool showViewFlag)
            {
                DXP.GlobalVars.ClientAPI.GetAnalyticsMonitor().TrackFeature("Outputers", outputConfiguration.GeneratorName());

                if (!outputConfiguration.OutputGroup.SilentFileGeneration)
                {
                    String message = "Generating: " + outputConfiguration.GeneratorName();
                    if (showViewFlag)
                    {
                        message += " " + outputConfiguration.ViewName;
                    }
                    BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(DialogManager.Interfaces.TCommonAVI.aviNone,
                                                                                       message);
                }

                if (reportStatus)
                {
                    StatusReport_OutputSectionBegin(outputConfiguration);
                }
                targetExportPath = ActualOutputFolder;
                if (((Project)this.Project).SeparateFolderForEachOutput)
                {
                    targetExportPath = targetExportPath + outputConfiguration.DefaultFolderName();
                }
                // targetFileName is the enclosing method's variable; it is always assigned in the
                // try block before any ProcessView call.
                bool result = outputConfiguration.Generate_OutputFiles(targetExportPath,
                                                                       default(WS_BasicDeclarations.TOutputFlags), targetFileName);
                if (reportStatus)
                {
                    StatusReport_OutputSectionEnd(outputConfiguration);
                }

                BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(string.Empty);
                return result;
            }

            try
            {
                if (!String.IsNullOrEmpty(targetFullPath))
                {
                    ActualOutputFolder = DXP.RtUtils.GetDirectoryName(targetFullPath);
                    targetFileName = Path.GetFileName(targetFullPath);
                }
                else
                {
                    MakeBaseOutputFolders(String.Empty, specificView);
                    if (!String.IsNullOrEmpty(ActualOutputFolder))
                        System.IO.Directory.CreateDirectory(ActualOutputFolder);
                    targetFileName = String.Empty;
                }

                BasicUtils.TheWorkspace.DialogManager.StatusDialog().Display(DialogManager.Interfaces.TCommonAVI.aviNone,
                                                                             "Generating Outputs ...");

                BasicUtils.TheWorkspace.DialogManager.StatusDialog().Show();
                if (!reportStatus || StatusReport_Open())
                {
                    try
                    {
                        WriteEmbeddedBoardsSeparateReportRecomendationIfNeeded();

                        // Source documents are copied into the output folder before any view
                        // generates.
                        if (((Project)this.Project).ArchiveProject)
                        {
                            ArchiveDocuments();
                        }

                        // Views using the fixed generator name move to the end; because FViewList
                        // is sorted in place, the stored order changes permanently.
                        FViewList.Sort(Compare_GerbersLast);

                        if (specificView != null)
                        {
                            // A single view is processed with a caption that omits its view name;
                            // the report is still opened around it.
                            result = ProcessView(specificView, false);
                        }
                        else if (FViewList.Count > 0)
                        {
                            result = true;
                            for (int i = 0, count = FViewList.Count; i < count; i++)
                            {
                                if (!ProcessView((OutputConfiguration)FViewList[i], true))
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (reportStatus)
                        {
                            // The report closes in a finally block, so it is moved into the folder
                            // even when a view throws.
                            StatusReport_Close();
                        }
                    }
                    BasicUtils.TheWorkspace.DialogManager.StatusDialog().Hide();

                    // Post-processing runs only for a single view that succeeded and only when the
                    // project asks for outputs to be opened.
                    if (((Project)this.Project).OpenOutputs)
                    {
                        if (specificView != null && result)
                        {
                            targetExportPath = ActualOutputFolder;
                            if (((Project)this.Project).SeparateFolderForEachOutput)
                            {
                                targetExportPath = targetExportPath + specificView.DefaultFolderName();
                            }

                            RtCamUtils.TCylelorFabOut2CAMtastic lCylelorFabout = RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output;
                            // The classification sets lCylelorFabout by ref; each recognised kind
                            // picks the numeric mode passed to BuildParameters, and any other kind
                            // returns the result immediately.
                            if (RtCamUtils.IsCylelorFabOutput(
                                (int)specificView.PredefinedOutput.SetCategory, specificView.PredefinedOutput.SetName,
                                ref lCylelorFabout))
                            {
                                var lDocument = ((Project)specificView.Project).ServerDocument();
                                var lInputFileName = specificView.DocumentPath;
                                var lOutputDirectory = targetExportPath;

                                String lParameters;
                                switch (lCylelorFabout)
                                {
                                    case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                                        lParameters = RtCamUtils.BuildParameters(1, lDocument, lInputFileName,
                                                                                 GeneratedDocuments, lOutputDirectory);
                                        break;
                                    case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                                        lParameters = RtCamUtils.BuildParameters(2, lDocument, lInputFileName,
                                                                                 GeneratedDocuments, lOutputDirectory);
                                        break;
                                    case RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output:
                                        lParameters = RtCamUtils.BuildParameters(3, lDocument, lInputFileName,
                                                                                 GeneratedDocuments, lOutputDirectory);
                                        break;
                                    case RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output:
                                        lParameters = RtCamUtils.BuildParameters(4, lDocument, lInputFileName,
                                                                                 GeneratedDocuments, lOutputDirectory);
                                        break;
                                    default:
                                        // This early return still runs the outer finally, so the
                                        // dialog is closed and the workspace notified.
                                        return result;
                                }

                                String lDocKind;
                                String lServerName;
                                String lCommand;
                                // When the workspace has no handler registered for this output
                                // name, a fixed document kind, server and command are used
                                // instead.
                                if (!BasicUtils.TheWorkspace.GetOutputHandler(specificView.PredefinedOutput.SetName, out lDocKind, out lServerName, out lCommand))
                                {
                                    lDocKind = "CAMTASTIC";
                                    lServerName = "CAMTASTIC";
                                    lCommand = "FileImportDirectory";
                                }

                                SetupCamtastic(lDocKind, lServerName, lCommand, lParameters);
                            }
                            else
                            {
                                // This output name gets post-processing only if a handler is
                                // registered. Parameters are pipe-separated key=value pairs, and
                                // the file key takes the first generated document, or stays empty
                                // when there is none.
                                if (String.Equals(specificView.PredefinedOutput.SetName, "IPC2581"))
                                {
                                    String lDocKind;
                                    String lServerName;
                                    String lCommand;
                                    if (BasicUtils.TheWorkspace.GetOutputHandler(specificView.PredefinedOutput.SetName, out lDocKind, out lServerName, out lCommand))
                                    {
                                        String lParameters =
                                            "IsCylelorPCB=True|BaseExportPath=" + targetExportPath + "|IPC2581=True|IPCFile=";
                                        if (GeneratedDocuments.Count > 0)
                                        {
                                            lParameters += GeneratedDocuments[0];
                                        }

                                        SetupCamtastic(lDocKind, lServerName, lCommand, lParameters);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions, to tear down the status dialog
                // and notify the workspace of added documents.
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().Hide();
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().Kill();
                BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.DocumentAdded,
                                                        (Project)this.Project);
            }
            return result;
        }

        /// <summary>
        /// Saves the current scope before switching. Calls do not nest: a second call saves the
        /// configuration-level scope itself, and ResetVariantScope then restores that.
        /// </summary>
        public void SetVariantScopeToConfigurationLevel()
        {
            fSaveJobVariantScope = JobVariantScope;
            JobVariantScope = RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedFromConfiguration;
        }

        /// <summary>
        /// Copies each view's source document that is valid in storage into ActualOutputFolder; a
        /// document shared by several views is copied once per view.
        /// </summary>
        public void ArchiveDocuments()
        {
            String aFullPath;
            for (int i = 0, count = ViewCount; i < count; i++)
            {
                aFullPath = Views(i).GetDocumentPath();
                if (DXP.RtUtils.DocumentIsValidInStorage(aFullPath))
                {
                    Dxp.Classes.VFSAPI.VFS_CopyFile(aFullPath, ActualOutputFolder);
                }
            }
        }

        /// <summary>
        /// Case-insensitive comparer that ranks the fixed generator name after everything else and
        /// treats all other pairs as equal. Example: view A uses that generator and B does not;
        /// compare(A, B) returns 1, so B sorts first.
        /// </summary>
        private static int Compare_GerbersLast(Object key1, Object key2)
        {
            OutputConfiguration outputConfiguration1 = (OutputConfiguration)key1;
            OutputConfiguration outputConfiguration2 = (OutputConfiguration)key2;

            if (DXP.StringUtils.SameText(outputConfiguration1.GeneratorName(), "Gerber") && !DXP.StringUtils.SameText(outputConfiguration2.GeneratorName(), "Gerber"))
                return 1;

            if (!DXP.StringUtils.SameText(outputConfiguration1.GeneratorName(), "Gerber") && DXP.StringUtils.SameText(outputConfiguration2.GeneratorName(), "Gerber"))
                return -1;

            return 0;
        }

        /// <summary>
        /// Uses the workspace's current project, not this group's project. It creates a document of
        /// the given kind, adds it to that project, and sends "server:command" with the parameters
        /// to the current view. Nothing is sent if the document cannot be created.
        /// </summary>
        private void SetupCamtastic(string docKind, string serverName, string command, string parameters)
        {
            Project project = BasicUtils.TheWorkspace.CurrentProject;

            RT_ClientServerInterface.IServerDocument lDoc =
                Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(docKind, true, true);
            if (lDoc != null)
            {
                Core.DelphiServiceConcentrator.Instance.LoadSaveManager().AddDocumentToProject(lDoc, project.ProjectAdapter());
                DXP.Utils.MessageRouterSendCommandToModule(serverName + ":" + command, ref parameters, DXP.GlobalVars.Client.GetCurrentView());
            }
        }

        /// <summary>
        /// Appends with no duplicate-name check; lookups by name then return the first medium with
        /// that name.
        /// </summary>
        public void AddOutputMedium(OutputMedium outputMedium)
        {
            FOutputMediumList.Add(outputMedium);
        }

        /// <summary>
        /// Matches on the medium's class name, case-insensitively, and returns the first hit.
        /// </summary>
        public OutputMedium OutputMediumByClassName(string aClassName)
        {
            for (int i = 0, count = FOutputMediumList.Count; i < count; i++)
            {
                OutputMedium medium = (OutputMedium)FOutputMediumList[i];
                if (DXP.StringUtils.SameText(medium.MediumClassName(), aClassName))
                    return medium;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds media and views from section "OutputGroup"+index, using the keys Export_ToFile
        /// writes. Media are read first, because each view's per-medium enable keys are numbered by
        /// medium position.
        /// </summary>
        public void Import_FromFile(int index, RT_ClientServerInterface.IOptionsReader iniFile)
        {
            string sectionId = "OutputGroup" + index;

            // A missing "_Name" key ends the parameter loop; the "_Item" value is read only when
            // its name exists and defaults to empty.
            bool ReadParameter(int configurationIndex, int parameterIndex, ref String parameterName1, ref String parameterValue1)
            {
                string Ident;
                bool vResult;

                Ident = "Configuration" + configurationIndex + "_Name" + parameterIndex;
                String Ident2 = "Configuration" + configurationIndex + "_Item" + parameterIndex;

                vResult = iniFile.ValueExists(sectionId, Ident);
                if (vResult)
                {
                    parameterName1 = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, Ident, String.Empty));
                    parameterValue1 = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, Ident2, String.Empty));
                    return (vResult);
                }

                parameterName1 = String.Empty;
                parameterValue1 = String.Empty;
                return (vResult);
            };

            ClearOutputMediumList();
            FTargetOutputMediumName = String.Empty;

            // Reads OutputMedium1, OutputMedium2, and so on, stopping at the first empty name, so
            // a gap in the numbering ends the media list there.
            for (int mediumCount = 1;;mediumCount++ )
            {
                string mediumIndex = (mediumCount).ToString();
                string outputMediumName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputMedium" + mediumIndex, String.Empty));
                if (String.IsNullOrEmpty(outputMediumName))
                    break;
                
                String mediumType = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputMedium" + mediumIndex + "_Type", String.Empty));
                OutputMedium outputMedium;
                // Each medium's settings are imported with the same 1-based number the export
                // used. "Publish" and "PublishToPDF" both load as a PDF medium.
                if (DXP.StringUtils.SameText(mediumType, "Printer"))
                {
                    String mediumPrinter = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputMedium" + mediumIndex + "_Printer", String.Empty));
                    String mediumPrinterOptions =
                        DXP.StringUtils.Unnull(iniFile.ReadString(sectionId,
                                                             "OutputMedium" + mediumIndex + "_PrinterOptions",
                                                             String.Empty));
                    OutputMedium_Printer med = new OutputMedium_Printer(this);
                    med.Name = outputMediumName;
                    med.PrinterName = mediumPrinter;
                    if (!string.IsNullOrEmpty(mediumPrinterOptions))
                    {
                        med.PrinterOptions.Import_FromParameters(mediumPrinterOptions);
                    }
                    outputMedium = med;
                } else if (DXP.StringUtils.SameText(mediumType, "Publish") ||
                    DXP.StringUtils.SameText(mediumType, "PublishToPDF"))
                {
                    OutputMedium_PublishToPDF med = new OutputMedium_PublishToPDF(this);
                    med.Name = outputMediumName;
                    med.PublishSettings.Import_FromFile(mediumCount, iniFile);
                    outputMedium = med;
                } else if (DXP.StringUtils.SameText(mediumType, "Multimedia"))
                {
                    OutputMedium_Multimedia med = new OutputMedium_Multimedia(this);
                    med.Name = outputMediumName;
                    med.PublishMultimediaSettings.Import_FromFile(mediumCount, iniFile);
                    outputMedium = med;
                } else if (DXP.StringUtils.SameText(mediumType, "PublishToWeb"))
                {
                    OutputMedium_PublishToWeb med = new OutputMedium_PublishToWeb(this);
                    med.Name = outputMediumName;
                    // The web medium's type is read from the separate "PublishSettings" section,
                    // not the group section.
                    String webTypeMedium = DXP.StringUtils.Unnull(iniFile.ReadString("PublishSettings", "WebOutputMediumType" + mediumIndex, String.Empty));
                    if (med.ChangeType(webTypeMedium) == null)
                        return;
                    med.PublishSettings.Import_FromFile(mediumCount, iniFile);
                    outputMedium = med;
                } else if (DXP.StringUtils.SameText(mediumType, "GeneratedFiles"))
                {
                    OutputMedium_GeneratedFiles med = new OutputMedium_GeneratedFiles(this);
                    med.Name = outputMediumName;
                    med.GeneratedFilesSettings.Import_FromFile(mediumCount, iniFile);
                    outputMedium = med;
                }
                else
                {
                    // An unknown or missing type still takes a list slot as null, keeping
                    // positions equal to the file's medium numbers for the enable keys read below.
                    outputMedium = null;
                }

                FOutputMediumList.Add(outputMedium);

                // The first medium that loads becomes the fallback target, which the
                // TargetOutputMedium key below replaces when present.
                if (String.IsNullOrEmpty(FTargetOutputMediumName) && outputMedium != null)
                {
                    FTargetOutputMediumName = outputMediumName;
                }
            }

            // A section without media gets the defaults, and the PDF medium's settings are read
            // with number 0. The target name stays empty unless the TargetOutputMedium key
            // supplies one.
            if (FOutputMediumList.Count == 0)
            {
                SetState_DefaultOutputMedia();
                OutputMedium_PublishToPDF pdfOutputMedium = (OutputMedium_PublishToPDF)OutputMediumByName("PDF");
                if (pdfOutputMedium != null)
                {
                    pdfOutputMedium.PublishSettings.Import_FromFile(0, iniFile);
                }
            }

            String newOutputGroupName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Name", String.Empty));
            String newOutputGroupDescription = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Description", String.Empty));
            // Assigned directly, bypassing SetTargetOutputMediumName, so no printer lookup or
            // options copy happens during import.
            FTargetOutputMediumName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "TargetOutputMedium", FTargetOutputMediumName));
            String printerSettings = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "PrinterOptions", String.Empty));

            JobVariantName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "VariantName", "[No Variations]"));
            // A missing key defaults to per-output scope, unlike the constructor's whole-job
            // default. A stored configuration-level scope is turned into whole-job scope, so that
            // scope never comes back from a file.
            JobVariantScope = (RT_Workspace.TOutputJobVariantScope)iniFile.ReadInteger(sectionId, "VariantScope", (int)RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForEachOutput);
            CurrentConfigurationName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "CurrentConfigurationName", CurrentConfigurationName));
            if (JobVariantScope == RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedFromConfiguration)
            {
                JobVariantScope = RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForWholeOutputJob;
            }

            var enabledOutputMediumNames = new DXP.TStringList();
            string outputTypeIndex;
            int outputNumber = 1;
            string outputName, outputType, outputCategory, outputDocumentPath, outputVariantName;
            bool outputDefault;
            bool works;
            // Reads OutputN keys until both name and type are empty. An entry whose type is not a
            // known predefined output is skipped, but the loop goes on. Example: entries 1 and 3
            // valid and entry 2 with an unknown type load two views, and parameters still use the
            // file numbers 1 and 3.
            do
            {
                outputTypeIndex = outputNumber.ToString();

                outputName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputName" + outputTypeIndex, String.Empty));
                outputType = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputType" + outputTypeIndex, String.Empty));
                FixOffendingCustomerName(ref outputType);
                outputCategory = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputCategory" + outputTypeIndex, String.Empty));
                outputDocumentPath = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputDocumentPath" + outputTypeIndex, String.Empty));

                // The bare OutputEnabledN value is the default for each per-medium key. Example:
                // OutputEnabled2=1 with no OutputEnabled2_OutputMedium3 key enables medium 3 with
                // order 1.
                int outputMediumDefaults = iniFile.ReadInteger(sectionId, "OutputEnabled" + outputTypeIndex, 1);
                enabledOutputMediumNames.Clear();
                for (int j = 0, count = FOutputMediumList.Count; j < count; j++)
                {
                    // Null placeholders are skipped, and j+1 matches the medium numbers in the
                    // file because placeholders keep positions intact.
                    if (FOutputMediumList[j] != null)
                    {
                        int outputEnabled = iniFile.ReadInteger(sectionId,
                                                           "OutputEnabled" + outputTypeIndex + "_OutputMedium" +
                                                           (j + 1).ToString(),
                                                           outputMediumDefaults);
                        if (outputEnabled != 0)
                        {
                            enabledOutputMediumNames.AddObject(((OutputMedium) FOutputMediumList[j]).Name,
                                                               outputEnabled);
                        }
                    }
                }

                outputDefault = iniFile.ReadBoolean(sectionId, "OutputDefault" + outputTypeIndex, false);
                outputVariantName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputVariantName" + outputTypeIndex, String.Empty));

                works = ((!string.IsNullOrEmpty(outputName)) || (!string.IsNullOrEmpty(outputType)));

                if (works)
                {
                    PredefinedOutput predefinedOutput = OutputUtils.OutputManager.GetPredefinedOutputByName(outputType);
                    if (predefinedOutput != null)
                    {
                        OutputConfiguration outputConfiguration = OutputUtils.CreateOutputConfiguration(this, outputName, predefinedOutput, false,
                                                                                          iniFile.GetFileName());
                        Add(outputConfiguration);

                        if (!string.IsNullOrEmpty(outputCategory))
                        {
                            outputConfiguration.OutputCategory = OutputUtils.GetOutputCategoryFromString(outputCategory);
                        }
                        outputConfiguration.Default = outputDefault;
                        outputConfiguration.DocumentPath = outputDocumentPath;
                        outputConfiguration.FVariantName = outputVariantName;
                        for (int j = 0, count = enabledOutputMediumNames.Count; j < count; j++)
                        {
                            int outputEnabled = (int)enabledOutputMediumNames.Objects[j];
                            // MakePrintOrderUnique may change the order through its ref argument
                            // before the medium name and order are stored on the view.
                            outputConfiguration.MakePrintOrderUnique(enabledOutputMediumNames[j], ref outputEnabled);
                            outputConfiguration.FEnabledOutputMediumNames.AddObject(enabledOutputMediumNames[j],
                                                                                    outputEnabled);
                        }

                        for (int j = 0, count = FOutputMediumList.Count; j < count; j++)
                        {
                            OutputMedium outputMedium = (OutputMedium)FOutputMediumList[j];
                            // Media that this view cannot be enabled for are switched off,
                            // whatever the file says.
                            if (!outputConfiguration.CanEnableForOutputMedium(outputMedium))
                                outputConfiguration.DisableForOutputMedium(outputMedium.Name);
                        }
                        // Applied on the first output that loads and then blanked so later outputs
                        // do not reapply it; a file with no loadable outputs leaves the group
                        // options unchanged.
                        if (!string.IsNullOrEmpty(printerSettings))
                        {
                            PrinterOptions.Import_FromParameters(printerSettings);
                            printerSettings = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(newOutputGroupName))
                        {
                            //This kind of makes no sense as we're iterating the
                            //same "OutpuType" multiple times and the way the values
                            //are being read via the index doesn't make much sense
                            //so better not to override the Name on every iteration
                            Name = newOutputGroupName;
                            newOutputGroupName = string.Empty;
                        }
                        // Like the name, the description is taken once, on the first output that
                        // loads.
                        if (!string.IsNullOrEmpty(newOutputGroupDescription))
                        {
                            Description = newOutputGroupDescription;
                            newOutputGroupDescription = String.Empty;
                        }
                        if (outputConfiguration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
                        {
                            // Page options are read only for views that support meta pages, and
                            // the flag records that a stored value was applied.
                            string pageOptions = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "PageOptions" + outputTypeIndex, String.Empty));
                            if (!string.IsNullOrEmpty(pageOptions))
                            {
                                outputConfiguration.PageOptions.Import_FromParameters(pageOptions);
                                outputConfiguration.PageOptionDefaultHasBeenSet = true;
                            }
                        }

                        int paramIndex = 1;
                        string parameterName = null, parameterValue = null;
                        // outputNumber is the file's numbering, not the view's list position,
                        // matching the Configuration keys written on export.
                        while (ReadParameter(outputNumber, paramIndex, ref parameterName, ref parameterValue))
                        {
                            FixOffendingCustomerName(ref parameterValue);
                            outputConfiguration.AddParameter(parameterName, parameterValue);
                            paramIndex++;
                        }

                        // The configuration reads its own extra keys with the same section and
                        // index string.
                        outputConfiguration.Import_FromFile(iniFile, sectionId, outputTypeIndex);
                    }
                }

                outputNumber++;
            } while (works);


            // Packing waits until after the output loop, which reads per-medium keys by position
            // and relies on the null placeholders.
            FOutputMediumList.Pack();
            enabledOutputMediumNames = null;
        }

        /// <summary>
        /// Removing first means the target index is taken after removal; a target that is missing,
        /// or the moved item itself, sends it to the end. Example: [A,B,C] moving C before A gives
        /// [C,A,B].
        /// </summary>
        public void MoveBefore(OutputConfiguration outputConfiguration, OutputConfiguration beforeOutputConfiguration)
        {
            FViewList.Remove(outputConfiguration);

            int index = FViewList.IndexOf(beforeOutputConfiguration);
            if (index >= 0)
            {
                FViewList.Insert(index, outputConfiguration);
            }
            else
            {
                FViewList.Add(outputConfiguration);
            }
        }

        /// <summary>
        /// Same remove-then-insert rule as MoveBefore, applied to the media list.
        /// </summary>
        public void MoveOutputMediumBefore(OutputMedium outputMedium, OutputMedium beforeOutputMedium)
        {
            FOutputMediumList.Remove(outputMedium);

            int index = FOutputMediumList.IndexOf(beforeOutputMedium);
            if (index >= 0)
            {
                FOutputMediumList.Insert(index, outputMedium);
            }
            else
            {
                FOutputMediumList.Add(outputMedium);
            }
        }

        public string ProjectPath()
        {
            return fProjectFullPath;
        }

        /// <summary>
        /// Disables the view for every medium first, clearing its per-medium state, then removes
        /// it.
        /// </summary>
        public void Remove(OutputConfiguration outputConfiguration)
        {
            for (int i = 0, count = OutputMediumCount; i < count; i++)
            {
                outputConfiguration.DisableForOutputMedium(OutputMedium(i).Name);
            }
            FViewList.Remove(outputConfiguration);
        }

        /// <summary>
        /// Every view drops its enable entry for this medium's name before the medium leaves the
        /// list.
        /// </summary>
        public void RemoveOutputMedium(OutputMedium outputMedium)
        {
            for (int i = 0, count = ViewCount; i < count; i++)
            {
                Views(i).DisableForOutputMedium(outputMedium.Name);
            }

            FOutputMediumList.Remove(outputMedium);
        }

        /// <summary>
        /// Each view gets the same enabled state under the new name and loses the old entry.
        /// Example: enabled for "PDF" renamed to "Docs" becomes enabled for "Docs" and disabled for
        /// "PDF".
        /// </summary>
        public void RenameOutputMedium(OutputMedium outputMedium, string newName)
        {
            string oldName = outputMedium.Name;
            for (int i = 0, count = ViewCount; i < count; i++)
            {
                if (Views(i).EnabledForOutputMedium(oldName))
                {
                    Views(i).EnableForOutputMedium(newName);
                }
                else
                {
                    Views(i).DisableForOutputMedium(newName);
                }
                Views(i).DisableForOutputMedium(oldName);
            }

            outputMedium.Name = newName;
        }

        /// <summary>
        /// True only for the whole-job scope; per-output and configuration-level scopes both give
        /// false.
        /// </summary>
        public bool UseJobVariant()
        {
            return (JobVariantScope == RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForWholeOutputJob);
        }

        internal static void FixOffendingCustomerName(ref string aValue)
        {
            // Case-insensitive regular-expression replacement of one fixed word with another; null
            // passes through unchanged.
            aValue = aValue == null ? null : System.Text.RegularExpressions.Regex.Replace(aValue, "SiSoft", "MathWorks", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
