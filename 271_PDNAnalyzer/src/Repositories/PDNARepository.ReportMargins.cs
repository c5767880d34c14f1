/*
 * Builds an HTML report and computes margin values for simulation results. GenerateReport extracts
 * a report template into a timestamped folder under the working directory's HTMLReport folder and
 * reads its main file as text. It then passes that text through four report parts in turn, writes
 * it back, and checks for cancellation between steps. The margin helpers return either an absolute
 * margin or a ratio to its limit. IsLoadInNetwork and IsSourceInNetwork decide membership by
 * comparing net Ids ordinally against the network's nets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        public void GenerateReport(IPDNADocument document, CancellationToken cancellationToken)
        {
            var reportFolderName = document.DocumentName + "_" + StringHelper.DateTimeToCorrectFilePath(DateTime.Now);
            var reportHomeFolder = Path.Combine(document.WorkingDirectory, "HTMLReport");
            // reportFolderName is passed by ref, so the helper may change it, and the config path
            // built below uses whatever name comes back.
            var mainReportFileFullPath = ReportingHelper.ExtractTemplateArchive(reportHomeFolder, ref reportFolderName, Properties.Resources.HtmlFullReportTemplate);

            var htmlReportText = File.ReadAllText(mainReportFileFullPath);

            if (string.IsNullOrEmpty(htmlReportText))
            {
                throw new Exception(Properties.Resources.ReportCanNotReadTemplate);
            }

            // Falls back to "unnamed.pdnaK" when DocumentFileName is null or empty; a document
            // file name "Board" gives "Board.pdnaK" inside the new report folder.
            var currentConfigFilePath = string.IsNullOrEmpty(document.DocumentFileName) ? "unnamed.pdnaK" : document.DocumentFileName + ".pdnaK";
            currentConfigFilePath = Path.Combine(document.WorkingDirectory, "HTMLReport", reportFolderName, currentConfigFilePath);

            // Captures the token and the main report path; when no cancellation is pending it
            // returns at once, otherwise it recursively deletes the folder holding the main report
            // file and then throws OperationCanceledException so the caller sees a cancellation.
            void CheckAbort()
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(mainReportFileFullPath))
                {
                    var currentReportFolderPath = Path.GetDirectoryName(mainReportFileFullPath);
                    if (currentReportFolderPath != null)
                    {
                        Directory.Delete(currentReportFolderPath, true);
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();
            }

            CheckAbort();

            // The report text is threaded by ref through each part in this order, so each part
            // works on the output of the one before.
            SimulationReportPartHeader.Insert(AnalyzeFullReport, document.ExportReportSettings, ref htmlReportText);

            CheckAbort();

            SimulationReportPartAnalyzerSettings.Insert(AnalyzeFullReport, document.ExportReportSettings, ref htmlReportText);

            CheckAbort();

            SimulationReportPartLayerStackup.Insert(AnalyzeFullReport, document.ExportReportSettings, ref htmlReportText);

            CheckAbort();

            SimulationReportPartSingleNetwork.Insert(AnalyzeFullReport, document.ExportReportSettings, ref htmlReportText);

            CheckAbort();

            try
            {
                File.WriteAllText(mainReportFileFullPath, htmlReportText);
            }
            catch (Exception ex)
            {
                // The save error is rethrown as a plain Exception whose message embeds the
                // original message; the original exception is not attached as the inner exception.
                throw new Exception(string.Format(Resources.ReportSaveFileError, ex.Message));
            }

            // A cancellation arriving after the write still deletes the report folder, including
            // the file just saved.
            CheckAbort();
        }

        /// <summary>
        /// These overloads only choose between two precomputed values on the result model; nothing
        /// is calculated here.
        /// </summary>
        public double MarginVoltage(ILoadResultDataModel loadResultDataModel, bool inPercent)
        {
            return inPercent ? loadResultDataModel.MarginVoltageInPercent : loadResultDataModel.MarginVoltage;
        }

        public double MarginCurrent(ISourceResultDataModel sourceResult, bool inPercent)
        {
            return inPercent ? sourceResult.CurrentMarginInPercent : sourceResult.CurrentMargin;
        }

        public double MarginPinCurrent(ISourceResultDataModel sourceResult, bool inPercent)
        {
            return inPercent ? sourceResult.PinCurrentMarginInPercent : sourceResult.PinCurrentMargin;
        }

        public double MarginPower(ILinearVRMSourceResultDataModel sourceResult, bool inPercent)
        {
            return inPercent ? sourceResult.PowerMarginInPercent : sourceResult.PowerMargin;
        }

        public double MarginCurrent(ISeriesElementResultDataModel sourceResult, bool inPercent)
        {
            return inPercent ? sourceResult.CurrentMarginInPercent : sourceResult.CurrentMargin;
        }

        public double MarginCurrentDensity(IMeshItemResultDataModel meshItemResult, IPDNADocument document, bool inPercent)
        {
            // A null LayerInfo counts as a surface layer, so only a known internal layer uses the
            // internal limit.
            double maxCurrentDensity = meshItemResult.LayerInfo != null && meshItemResult.LayerInfo.IsInternalLayer
                ? document.SimulationSettings.InternalLayersMaxCurrentDensity
                : document.SimulationSettings.SurfaceLayersMaxCurrentDensity;

            // Negative when the peak density exceeds the limit. For example, a limit of 50 and a
            // peak of 40 give 10, or 0.2 in percent mode, since the ratio is not multiplied by
            // 100.
            double margin = maxCurrentDensity - meshItemResult.CurrentDensityBounds.Max;

            if (inPercent)
            {
                // A zero limit yields double.MaxValue instead of dividing by zero.
                return maxCurrentDensity == 0 ? double.MaxValue : margin / maxCurrentDensity;
            }

            return maxCurrentDensity == 0 ? double.MaxValue : margin;
        }

        public double MaxCurrentDrill(IViaResultDataModel via, IPDNADocument document, bool inPercent)
        {
            // The allowed current comes from the simulation settings for this via's drill size; a
            // limit of 2 with a via current of 2.5 gives -0.5, or -0.25 as a ratio.
            var maxViaCurrent = GetMaxAvailableCurrentForDrill(document.SimulationSettings, via.ViaSize);
            var maxViaMargin = maxViaCurrent - via.Current;

            if (inPercent)
            {
                return maxViaCurrent == 0 ? double.MaxValue : (maxViaMargin)/ maxViaCurrent;
            }

            return maxViaCurrent == 0 ? double.MaxValue : maxViaMargin;
        }

        public double MaxCurrentDensityDrill(IViaResultDataModel via, bool inPercent)
        {
            // Uses the via's own density criterion as the limit, with the same zero-limit rule of
            // returning double.MaxValue.
            double margin = via.MaxCurrentDensityCriteria - via.MaxCurrentDensity;

            if (inPercent)
            {
                return via.MaxCurrentDensityCriteria == 0 ? double.MaxValue : margin / via.MaxCurrentDensityCriteria;
            }

            return via.MaxCurrentDensityCriteria == 0 ? double.MaxValue : margin;
        }

        /// <summary>
        /// Only ICurrentLoadDataModel pins are examined and any other pin returns false. The power
        /// net is checked, plus the ground net for resistor loads and the input terminal's net for
        /// series elements. A match on any one of them makes the result true.
        /// </summary>
        public bool IsLoadInNetwork(INetworkDataModel network, IComponentPinDataModel load)
        {
            var isLoadInNetwork = false;

            if (load is ICurrentLoadDataModel)
            {
                var currentLoad = (ICurrentLoadDataModel)load;

                // Check +
                if (currentLoad.PowerNet is INetDataModel && network.Nets.Any(x => string.Equals(x.Id, ((IPowerGroundComponentPinDataModel)currentLoad).PowerNet.Id, StringComparison.Ordinal)))
                {
                    isLoadInNetwork = true;
                }

                if (load is IResistorLoadDataModel)
                {
                    var resistorLoad = (IResistorLoadDataModel)load;

                    if (resistorLoad.GroundNet is INetDataModel && network.Nets.Any(x => string.Equals(x.Id, ((IPowerGroundComponentPinDataModel)resistorLoad).GroundNet.Id, StringComparison.Ordinal)))
                    {
                        isLoadInNetwork = true;
                    }
                }

                if (load is ISeriesElementDataModel)
                {
                    var seriesElement = load as ISeriesElementDataModel;

                    if (seriesElement.InTerminal.Net is INetDataModel && network.Nets.Any(x => string.Equals(x.Id, seriesElement.InTerminal.Net.Id, StringComparison.Ordinal)))
                    {
                        isLoadInNetwork = true;
                    }
                }

                return isLoadInNetwork;
            }

            return false;
        }

        public bool IsSourceInNetwork(INetworkDataModel network, IComponentPinDataModel source)
        {
            // Sources match only through their power net; the ground side is not consulted here.
            if (source is ISourceDataModel currentSource && currentSource.PowerNet is INetDataModel)
            {
                // Positive is connected to our network?
                if (network.Nets.Any(x => string.Equals(x.Id, ((IPowerGroundComponentPinDataModel)currentSource).PowerNet.Id, StringComparison.Ordinal)))
                {
                    return true;
                }
            }

            // A series element is checked separately by its own PowerNet, so a pin that is not an
            // ISourceDataModel can still count as a source.
            if (source is ISeriesElementDataModel seriesElement && seriesElement.PowerNet is INetDataModel)
            {
                // Positive is connected to our network?
                if (network.Nets.Any(x => string.Equals(x.Id, ((IPowerGroundComponentPinDataModel)seriesElement).PowerNet.Id, StringComparison.Ordinal)))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
