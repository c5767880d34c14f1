/*
 * Defines the Expedition import targets: a shared options holder, a base file type that records
 * its kind and read outcome, a layer-map file base, and importers for a library and a PCB design.
 * Each importer is used as Analyze then Import: Analyze returns early once HasAnalyzed is true,
 * builds the source data in memory and initializes the layer map from the layers it found; Import
 * applies the possibly edited layer map back onto those layers and writes the result. The design
 * importer first extracts constraint data to a file, then creates, fills and saves a PCB document
 * while reporting duration and success to an analytics monitor. Global TranslateUtils state (log
 * section, status handler) is set before translation runs.
 */
using Melnotro.Importer.Expedition.Ces.IO;
using Melnotro.Importers.Common.ErrorFixer;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Melnotro.Controls.Wpf;
using static Melnotro.Importers.Expedition.MEStatusHandler;
using static Melnotro.Importers.Expedition.MELibrary;
using static Melnotro.Importers.Expedition.MELayout;
using static Melnotro.Importers.Expedition.MEConstraints;
using Melnotro.Importer.Expedition.Ces;
using Melnotro.AD;
using Melnotro.Dxp;
using Melnotro.Edp;
using Melnotro.Importers.Common.Utils;
using RT_Importer_Common;
using RT_Importer_Expedition;
using RT_Importer;
using RT_Workspace;
using RT_ClientServerInterface;
using RT_AnalyticsMonitorInterface;
using RT_PCB;


namespace Melnotro.Importers.Expedition
{
    // All the global variables and other MEImporterFile types are defined in the MEImporterFile class
    public static class MEImporterFile
    {
        #region Mezzanine Options
        /// <summary>
        /// Choice of extraction layer held by TMEOptions; a new options object starts at
        /// elkPlacementOutline.
        /// </summary>
        public enum TMEExtractionLayerKind
        {
            elkPlacementOutline,
            elkAssemblyOutline,
            elkSilkscreen,
            elkNoExtraction
        }
        #endregion

        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
        public class TMEOptions
        {
            /// <summary>
            /// Set to elkPlacementOutline by the constructor; the two flags below start false.
            /// </summary>
            private TMEExtractionLayerKind fExtractionLayer;
            private bool fHandleExtrudedLayer;
            private bool fHandlePadViaTemplateNames;

            private void SetExtractionLayer(TMEExtractionLayerKind value)
            {
                fExtractionLayer = value;
            }

            public TMEOptions()
            {
                fExtractionLayer = TMEExtractionLayerKind.elkPlacementOutline;
            }

            public bool HandleExtrudedLayer
            {
                get { return fHandleExtrudedLayer; }
                set { fHandleExtrudedLayer = value; }
            }

            /// <summary>
            /// Exposes fExtractionLayer under a different name; writes go through
            /// SetExtractionLayer.
            /// </summary>
            public TMEExtractionLayerKind ExtrudeLayer
            {
                get { return fExtractionLayer; }
                set { SetExtractionLayer(value); }
            }

            public bool HandlePadViaTemplateNames
            {
                get { return fHandlePadViaTemplateNames; }
                set { fHandlePadViaTemplateNames = value; }
            }
        }

        /// <summary>
        /// Base for the importer files: the type starts as FileType_Unknown and ReadSuccess starts
        /// true until a subclass or caller changes them.
        /// </summary>
        public class TMEFile : ImporterFile.TImporterFile
        {
            private TMEFileType fType;
            private bool fReadSuccess;

            /// <summary>
            /// Protected so that only subclasses set the file type, which they do in their
            /// constructors.
            /// </summary>
            protected void SetFileType(TMEFileType t)
            {
                fType = t;
            }

            public TMEFile(string path)
                : base(path)
            {
                fType = TMEFileType.FileType_Unknown;
                fReadSuccess = true;
            }

            public TMEFileType FileType
            {
                get { return fType; }
            }

            public bool ReadSuccess
            {
                get { return fReadSuccess; }
                set { fReadSuccess = value; }
            }
        }

        /// <summary>
        /// Adds a layer map created as a TMELayerMap; the Analyze methods below cast with "as", so
        /// a different ILayerMap assigned through the setter is not initialized by them.
        /// </summary>
        public class TLayerMapFile : MEImporterFile.TMEFile
        {
            private ILayerMap fLayerMap;

            public TLayerMapFile(string path)
                : base(path)
            {
                LayerMap = new MELayerMap.TMELayerMap();
            }

            public ILayerMap LayerMap
            {
                get { return fLayerMap; }
                set { fLayerMap = value; }
            }
        }

        public class TPcbLibrary : TLayerMapFile
        {
            private TMELibrary fMELibrary;

            /// <summary>
            /// The CSV path lives on the wrapped library object, not on this file.
            /// </summary>
            private void SetCSVPath(string value)
            {
                fMELibrary.CSVPath = value;
            }

            private string GetCSVPath()
            {
                return fMELibrary.CSVPath;
            }

            public TPcbLibrary(string path)
                : base(path)
            {
                fMELibrary = new TMELibrary(path);
                SetFileType(TMEFileType.PcbLibrary);
            }

            /// <summary>
            /// Order matters here: the library must be built before the layer map is initialized,
            /// because Init reads the library's MappableLayers.
            /// </summary>
            public override void Analyze(IHandler_Status aHandler)
            {
                //reanalyzes the file only
                if (HasAnalyzed)
                {
                    return;
                }

                base.Analyze(aHandler);
                ClearAllOutputFiles();

                //build library in memory and prepare layer translation list for mapping
                fMELibrary.BuildFromMEFiles(aHandler);
                (LayerMap as MELayerMap.TMELayerMap)?.Init(fMELibrary.MappableLayers);
            }

            /// <summary>
            /// The log section is set first so messages from the translation go to it; the layer
            /// map is applied before ImportToAD so mapped layers are written with the user's
            /// choices.
            /// </summary>
            public override void Import(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, IProject aProject, List<string> commonIDList = null)
            {
                TranslateUtils.SetLogSection(aLogSection);
                //set correct translation mapping for mappable layers
                fMELibrary.MappableLayers.ApplyLayerMap(LayerMap);
                //write component footprint every time -> site is not available yet, we don't know now where we are importing
                fMELibrary.ImportToAD(aHandler, aLogSection, aProject, aOutputDirPath);
            }

            public TMELibrary PcbLib
            {
                get { return fMELibrary; }
            }

            public string CSVPath
            {
                get { return GetCSVPath(); }
                set { SetCSVPath(value); }
            }
        }
        #region TPcbDesign
        public sealed class TPcbDesign : TLayerMapFile, IDisposable
        {
            public ILogReport Log
            {
                get { return fLog; }
                set { fLog = value; }
            }

            /// <summary>
            /// fCesFile is both the target of the constraint extraction in Analyze and the
            /// constraint input passed to ReadMEFile.
            /// </summary>
            ILogReport fLog;
            TMELayout fMELayout;
            TMEConstraints fMEConstraints;
            string fCesFile;
            string fCesDB;
            string fTopBlock;

            public TPcbDesign(string path, string cesDB, string ces, string topBlock)
                : base(path)
            {
                fMELayout = new TMELayout();
                fMEConstraints = new TMEConstraints();
                fCesDB = cesDB;
                fCesFile = ces;
                fTopBlock = topBlock;
                SetFileType(TMEFileType.PcbDesign);
            }

            #region IDisposable Members
            /// <summary>
            /// Only the layout is disposed; with no finalizer, the disposing=false path does
            /// nothing.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            private void Dispose(bool disposing)
            {
                if (disposing)
                {
                    fMELayout.Dispose();
                }
            }
            #endregion

            public override void Analyze(IHandler_Status aHandler)
            {
                if (HasAnalyzed)
                {//reanalyzes the file only once
                    return;
                }
                // Reset only on the first call, so a repeat call keeps the first read's result.
                ReadSuccess = true;

                base.Analyze(aHandler);
                // Extraction runs only when a constraint database is given; success is judged only
                // by whether fCesFile exists afterwards, and on failure an error is shown but
                // reading continues.
                if (!String.IsNullOrEmpty(fCesDB))
                {
                    ILogSection cesLogSection = fLog?.AddSection("Extract CES");

                    MDX_Translator.ExtractFileIntoXML(fCesDB, fCesFile, fTopBlock, cesLogSection, aHandler);

                    if (!File.Exists(fCesFile))
                        MessageBox.ShowError("Constraint data extraction failed. Check log file for details!", "Error");
                }

                // Clearing before AddOutputFileName leaves exactly one output name after a
                // successful read.
                ClearAllOutputFiles();

                // When reading fails, ReadSuccess becomes false and neither the layer map nor the
                // output file name is set up.
                if (fMELayout.ReadMEFile(FilePath, fCesFile))
                {
                    TranslateUtils.Gv_Handler = new TMEStatusHandler(aHandler);
                    // build a Layout in memory
                    fMELayout.BuildFromMEFile();
                    //prepare layer translation for mapping
                    (LayerMap as MELayerMap.TMELayerMap)?.Init(fMELayout.LayerDefs);

                    // design document output file is the output pcb document file (HasAnalyzed)
                    string outFile = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(FilePath), "."+DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("PCB"));
                    // Example: with FilePath "a/b/board.txt" and a default extension "ext", the
                    // output name is "board.ext" with no folder.
                    AddOutputFileName(outFile);
                } else 
                    ReadSuccess = false;
            }

            public override void Import(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, IProject aProject, List<string> commonIDList = null)
            {
                Boolean importSucceeded = false;
                // The duration feature started here is stopped on the normal path and cancelled in
                // the catch block.
                IAnalyticsMonitor monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
                monitor.TrackFeatureStart("Importers", "Expedition.PCB.ImportDuration");
                try
                {
                    string extension = "." + DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("PCB");
                    string fileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(FilePath), extension);
                    aHandler?.PercentBegin(100);
                    aHandler?.Set_StatusText1("Create PCB Document: " + fileName);
                    TranslateUtils.Gv_Handler = new TMEStatusHandler(aHandler);

                    string outputPath = System.IO.Path.Combine(aOutputDirPath, fileName);
                    // The document is created at the output path before the board can be looked up
                    // by that same path.
                    IServerDocument document = ImporterUtil.CreatePcbDocument(outputPath, BaseFolder, FilePath);

                    // add new document to project
                    aProject?.DM_AddSourceDocument(outputPath);
                    // The PCB server is started before GetPCBBoardByPath; if the board is still
                    // null, the import block is skipped and the code goes straight to the metrics
                    // below.
                    DXP.GlobalVars.Client.StartServer("PCB");
                    IPCB_Board board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(outputPath);
                    if (board != null)
                    {
                        // import into AD
                        TranslateUtils.SetLogSection(aLogSection);
                        ((IPCB_BoardEx2) board).DisableAllProcessing();
                        // Board processing was disabled just above for the bulk import; the
                        // finally block re-enables it only when the import did not finish, since
                        // on success the document is already saved and closed.
                        try
                        {
                            // Marks the import as unfinished until the save and close calls below
                            // complete.
                            importSucceeded = false;
                            // set correct translation mapping for mappable layers
                            fMELayout.LayerDefs.ApplyLayerMap(LayerMap);
                            // ImportToAD runs after ApplyLayerMap, so every layer is written with
                            // its mapped target.
                            fMELayout.ImportToAD(board);

                            aHandler?.Set_StatusText1("Save PCB Document: " + fileName);
                            ImporterUtil.SaveDocument(document, true, "PCB Binary Files");
                            DXP.GlobalVars.Client.CloseDocument(document);
                            importSucceeded = true;
                        }
                        finally
                        {
                            if (!importSucceeded)
                            {
                                // this is here just in case something went wrong
                                ((IPCB_BoardEx2) board).EnableAllProcessing(true);
                            }
                        }

                        // The old board reference is dropped and pending messages are processed
                        // before the document is reopened in a visible view.
                        board = null;
                        ApplicationEvents.DoEvents();

                        // refresh the view
                        document = DXP.GlobalVars.Client.OpenDocumentShowOrHide("PCB", outputPath, true);

                        // Reopening can return null, so the document is shown and focused only
                        // when one came back.
                        if (document != null)
                        {
                            DXP.GlobalVars.Client.ShowDocument(document);
                            document.Focus();
                        }

                        if (aProject != null)
                        {
                            ImporterUtil.SaveProject(aProject, true, true);
                        }

                        // The view lookup may give null, in which case auto zoom is skipped.
                        IServerDocumentView view = ImporterUtil.GetPCBViewFromDocument(document);
                        view?.PerformAutoZoom();
                    }

                    // The board is fetched again after the reopen so the metrics read the saved
                    // document; the layer count reported is the highest signal layer plus the
                    // number of user layers.
                    IPCB_Board importedBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(outputPath);
                    monitor.TrackFeatureValue("Importer", "Expedition.PCB.PCBBoard.Count.Layers", fMELayout.LayerDefs.MaxSignalLayer() + fMELayout.LayerDefs.UserLayerCount());
                    ImporterUtil.FillMonitorPCBData(monitor, importedBoard, "Expedition.PCB");
                    monitor.TrackFeatureBoolean("Importers", "Expedition.PCB.Success", true);
                    monitor.TrackFeatureStop("Importers", "Expedition.PCB.ImportDuration");
                }
                catch (Exception exception)
                {
                    aLogSection.AddLogMessage("ERROR: Exception raised! " + exception.Message);
                    monitor.TrackFeatureCancel("Importers", "Expedition.PCB.ImportDuration");
                    monitor.TrackFeatureBoolean("Importers", "Expedition.PCB.Success", false);
                }
            }
        }
        #endregion
        /// <summary>
        /// Single shared options instance used for the whole import.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static TMEOptions Gv_Options = new TMEOptions();

        /// <summary>
        /// Formats the file, line and message of a failed assertion into an error dialog.
        /// </summary>
        private static void MyAssertErrorHandler(string message, string filename, int lineNumber, IntPtr errorAddr)
        {
            MessageBox.ShowError($"Assertion Failed: File: {filename}, Line: {lineNumber}, Msg :{message}", "Error");
        }
    }
}
