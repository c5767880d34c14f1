/*
 * Collects simulation messages and assembles the HTML report from a template. Messages are added
 * during simulation and disposed by Clear. ImagesHelper is created only when the simulator raises
 * ResultLoaded, so it is null until a result is loaded. Save extracts the template and lets each
 * report part substitute its markers in the template text in turn. It then writes the file, copies
 * the images next to it and saves the simulator beside the report, all between
 * ScreenshotsHelper.SaveVisualState and RestoreVisualState.
 */
using Melnotro.Controls.Wpf;
using Newtonsoft.Json;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Serialization;
using PDNAnalyzer.Source_Code.Report.Messages;
using PDNAnalyzer.Source_Code.Report.Parts;
using PDNAnalyzer.WPF;
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;

namespace PDNAnalyzer.Source_Code.Report
{
    public class SimulationReport
    {
        private const string ReportsCollectionFolderName = "HTMLReport";
        private SimulatorManager simulator;
        public List<SimulationReportMessageBase> Messages { get; private set; }

        /// <summary>
        /// True once Save has set MainReportFileFullPath to a non-empty path. It is false after
        /// construction.
        /// </summary>
        public bool HaveCompletedReport
        {
            get { return !string.IsNullOrEmpty(MainReportFileFullPath); }
        }
        public string MainReportFileFullPath { get; private set; }

        public SimulationReportSettings ReportSettings { get; private set; }
        public ImagesHelper ImagesHelper { get; private set; }

        public ScreenshotsHelper ScreenshotsHelper { get; private set; }

        public WPF.PdnaMainUI MainUI { get; set; }

        public WPF.ViewModel.MainViewModel MainUIViewModel { get; set; }
        public SimulationReport(SimulatorManager simulator)
        {
            // With this subscription, every later result load rebuilds ImagesHelper and resets the
            // report settings.
            simulator.ResultLoaded += Simulator_ResultLoaded;

            ReportSettings = new SimulationReportSettings(simulator);

            this.simulator = simulator;

            ScreenshotsHelper = new ScreenshotsHelper(this.simulator);
            this.Messages = new List<SimulationReportMessageBase>();
            MainReportFileFullPath = null;
        }

        private void Simulator_ResultLoaded(object sender, EventArgs e)
        {
            // The new ImagesHelper wipes its ImagesCache folder under the working directory's
            // HTMLReport folder, which drops images from the previous result.
            ImagesHelper = new ImagesHelper(ScreenshotsHelper, simulator.GetWorkingDirectory() + Path.DirectorySeparatorChar + ReportsCollectionFolderName);
            // Sets every option back to its default and rebuilds the net set from the newly loaded
            // networks.
            ReportSettings.RefreshAfterCalculations(simulator);
        }

        public void Reinit()
        {
            Clear();
        }

        /// <summary>
        /// Disposes the messages before dropping them; Reinit does the same. ImagesHelper.Reset is
        /// skipped while no result has been loaded.
        /// </summary>
        public void Clear()
        {
            foreach (var item in this.Messages)
            {
                item.Dispose();

            }
            this.Messages.Clear();
            if (ImagesHelper != null)
                ImagesHelper.Reset();
        }

        public void Add(SimulationReportMessageBase msg)
        {
            this.Messages.Add(msg);
        }

        /// <summary>
        /// Uses as, so messages whose type derives from T are included. The list keeps the order of
        /// Messages.
        /// </summary>
        public List<T> GetAllMessagesByType<T>() where T : SimulationReportMessageBase
        {
            var res = new List<T>();
            foreach (var item in this.Messages)
            {
                var typedMessage = item as T;
                if (typedMessage != null)
                    res.Add(typedMessage);
            }

            return res;
        }

        /// <summary>
        /// The is test also excludes types derived from T.
        /// </summary>
        public List<SimulationReportMessageBase> GetAllMessagesExceptType<T>() where T : SimulationReportMessageBase
        {
            var res = new List<SimulationReportMessageBase>();
            foreach (var item in this.Messages)
            {
                if (item is T) continue;
                res.Add(item);
            }

            return res;
        }

        /// <summary>
        /// Needs ImagesHelper, which exists only after ResultLoaded has fired. Without it, the
        /// images step throws NullReferenceException after the HTML file has already been written.
        /// </summary>
        public void Save(List<NetworkModel> networksToInclude)
        {
            ScreenshotsHelper.SaveVisualState();

            // The folder name is the simulator name, an underscore, and the current time as
            // converted by StringUtils.
            var reportShortFolderName = simulator.Name + "_" + StringUtils.DateTimeToCorrectFilePath(DateTime.Now);

            // reportShortFolderName is passed by ref, so the extractor may change it. Every later
            // path uses the updated value, which keeps the .pdna file and the Images folder in the
            // folder the template was extracted to.
            this.MainReportFileFullPath = ReportUtils.ExtractTemplateArchive(simulator.GetWorkingDirectory() + Path.AltDirectorySeparatorChar + ReportsCollectionFolderName,
                                                                            ref reportShortFolderName,
                                                                            Properties.Resources.HtmlReport);

            string reportTemplateStr = File.ReadAllText(MainReportFileFullPath);

            // Stops before any part runs if the main template file is empty.
            if (string.IsNullOrEmpty(reportTemplateStr))
                throw new Exception("Can not read template archive");

            // An empty simulator name falls back to unnamed.pdna. The file is placed directly in
            // this report's folder.
            string pdnaFileName = string.IsNullOrEmpty(simulator.Name) ? "unnamed.pdna" : (simulator.Name + ".pdna");

            pdnaFileName = simulator.GetWorkingDirectory() + Path.DirectorySeparatorChar + ReportsCollectionFolderName + Path.DirectorySeparatorChar + reportShortFolderName + Path.DirectorySeparatorChar + pdnaFileName;

            //HEADER
            SimulationReportPartHeader.Insert(simulator, pdnaFileName, ref reportTemplateStr);

            //Layer stacking table
            var descrLayerStacking = new ResultTableLayerStack(simulator, "LayerStackupTableID");
            // The table ID and the commented place marker tell ResultTableToHTML where the stackup
            // table goes. Both must match text in the HtmlReport template.
            ResultTableToHTML.InsertIntoReport(descrLayerStacking,
                      ref reportTemplateStr,
                      null,
                      "signature96t0879g09870gj0m_ReportSignature_DesignStackup_TableID",
                      "<!--signature96t0879g09870gj0m_ReportSignature_DesignStackup_TablePlace:-->",
                      ResultTableToHTML.TemplateType.Simple);

            //ARTWORKS BY LAYERS
            SimulationReportPartArtworkByLayer.Insert(simulator, ref reportTemplateStr);

            //GLOBAL SETTINGS
            var descrGlobalSettings = new ResultTableGlobalSettings(simulator, "GlobalSettingsTableID");
            ResultTableToHTML.InsertIntoReport(descrGlobalSettings,
                        ref reportTemplateStr,
                        null,
                        "signature96t0879g09870gj0m_ReportSignature_GlobalSettings_TableID",
                        "<!--signature96t0879g09870gj0m_ReportSignature_GlobalSettings_TablePlace:-->",
                        ResultTableToHTML.TemplateType.Simple);

            //SYSTEM RESULT FOR POWER NETWORKS
            SimulationReportPartSystemLevelPowerNetworkResults.Insert(simulator, networksToInclude, ref reportTemplateStr);
            //NETWORK DETAILS

            SimulationReportPartNetworkDetails.Insert(simulator, networksToInclude, ref reportTemplateStr);

            //Voltage and Current at probes
            var messagesOfProbes = GetAllMessagesByType<SimulationReportMessageVoltageProbe>();
            // Among the collected messages, Save passes only probe messages and system messages
            // (with their subclasses) to report parts.
            SimulationReportPartVoltageProbes.Insert(simulator, ref reportTemplateStr, messagesOfProbes);

            //MESSAGES
            var messages = GetAllMessagesByType<SimulationReportMessageSystem>();
            SimulationReportPartSystemMessages.Insert(simulator, ref reportTemplateStr, messages);

            // Every part has edited reportTemplateStr in memory; this one write replaces the
            // extracted template file.
            File.WriteAllText(MainReportFileFullPath, reportTemplateStr);

            //Collect images and pdna calculation result
            this.ImagesHelper.Save(simulator.GetWorkingDirectory() + Path.DirectorySeparatorChar + ReportsCollectionFolderName + Path.DirectorySeparatorChar + reportShortFolderName + Path.DirectorySeparatorChar + "Images");

            // The simulator is saved to the same pdnaFileName that was passed to the header part,
            // so the path handed to the header names the file written here.
            IPDNASerializtionService savetSrv = new PDNASerializtionService();
            savetSrv.SaveSimulatorToFile(simulator, pdnaFileName, false);

            ScreenshotsHelper.RestoreVisualState();
        }

        public void OpenInFolder()
        {
            // Does nothing until a Save has produced a report path.
            if (!this.HaveCompletedReport) return;

            ReportUtils.OpenFolderAndSelectItem(this.MainReportFileFullPath);
        }
    }
}
