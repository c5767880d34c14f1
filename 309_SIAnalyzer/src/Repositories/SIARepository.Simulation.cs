using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Collections;
using Autofac;
using CircuitStudio.Contracts.API;
using DXP;
using EDP;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PCB;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.EventArgs;
using SIAnalyzer.Contracts.Exceptions;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.Contracts.Simulation;
using SIAnalyzer.DataModel.Constants;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.Helpers;
using SIAnalyzer.Keysight.POC;
using SIAnalyzer.UI.Helpers;
using SIAnalyzer.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;

namespace SIAnalyzer.Repositories
{
    public partial class SIARepository : ISIARepository, IDisposable
    {
        /// <summary>
        /// The list is produced lazily. Layers and unit preferences are read on enumeration, not
        /// when this is called.
        /// </summary>
        public IEnumerable<ILayerInfoItem> GetLayersInfo(DimPreferences dimPreferences)
        {
            var layers = Document.Layers;
            foreach (var layer in layers)
            {
                var layerType = LayerType.Unknown;
                var typeName = string.Empty;
                if (!string.IsNullOrEmpty(layer.TypeId))
                {
                    // Guid.Parse throws on a TypeId that is not a valid GUID, which ends the
                    // enumeration at that layer.
                    var layerTypeInfo = GetLayerTypeByTypeId(Guid.Parse(layer.TypeId));
                    layerType = layerTypeInfo.Item1;
                    typeName = layerTypeInfo.Item2;
                }

                var thick = string.Empty;
                if (dimPreferences != null)
                {
                    var dimension = Dimension.MlTFav;// dimension for thickness

                    var dimensionPreferences = dimPreferences.UnitPreferences.GetByKey(dimension);
                    var thickSuffix = string.Empty;
                    // Without a unit id the thickness is shown as a bare number with no suffix.
                    if (dimensionPreferences.DimUnitId.HasValue)
                    {
                        thickSuffix = DimUnitRepository.Units[dimensionPreferences.DimUnitId.Value].Designator;
                    }

                    // A zero thickness is left as an empty string instead of being shown as "0".
                    if (layer.ThicknessInternal != 0)
                    {
                        // Unit systems other than metric and imperial leave the thickness empty.
                        switch (dimensionPreferences.System)
                        {
                            case UnitSystem.Metric:
                                thick = MathHelper.CoordToMMs(layer.ThicknessInternal).ToString(CultureInfo.InvariantCulture) + thickSuffix;
                                break;
                            case UnitSystem.Imperial:
                                thick = MathHelper.CoordToMils(layer.ThicknessInternal).ToString(CultureInfo.InvariantCulture) + thickSuffix;
                                break;
                        }
                    }
                }
                
                yield return new DataModel.Reporting.LayerInfoItem
                {
                    Number = layer.Number.ToString(CultureInfo.InvariantCulture),
                    Name = layer.Name,
                    Material = layer.Material,
                    Type = layerType,
                    TypeName = typeName,
                    Thickness = thick
                };
            }
        }
        
        public bool CanRunSimulation()
        {
            if (GlobalVars.Client.IsQuitting())
            {
                return false;
            }
            
            // Simulation needs a loaded board and a document that is writable and synchronized,
            // because results are written back into the document.
            return board != null && !Document.IsReadOnly && Document.IsSynchronized;
        }
        
        public bool CanCancelAnalyze => analyzeCancellationTokenSource != null;
        
        public void CancelAnalyze()
        {
            // Cancel only signals the token. The running Analyze sees it at its next check, and
            // its finally block clears the field again.
            analyzeCancellationTokenSource?.Cancel();
            analyzeCancellationTokenSource = null;
        }

        public async Task<AnalyzeEndedEventArgs> Analyze(params INetConstraintsWrapperDataModel[] networkViewModelList)
        {

            analyzeCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = analyzeCancellationTokenSource.Token;
            
            ChangeLoadingIndication(Resource.SIAnalyzer_Analyzing);
            await ProcessingHelper
                .AllowUiUpdate(); // Allow the UI to be updated to change loading indication and cursor
            try
            {
                // An XSignal expands to its owning nets and a plain net stands for itself.
                // Distinct drops a net reached through several XSignals, so it is simulated and
                // reported once.
                var netsList = networkViewModelList.SelectMany(n =>
                    (n.WrappedObject as IXSignalDataModel)?.Owners ??
                    Enumerable.Repeat(((INetDataModel)n.WrappedObject), 1)).Distinct().ToList();
            
                await RunSimulationAsync(netsList, cancellationToken);

                // These are the nets still without a processed result after the run. That covers
                // nets that failed to load, were left out by the solver, contain loops, or were
                // never simulated because the run returned early.
                var clearResultNets = netsList.Where(n => n.ProcessedResult == null).ToList();
                var result = new AnalyzeEndedEventArgs(netsList, clearResultNets);

                await UpdateDataDependentOnCalculatedNets(netsList.Select(n => n.Id).ToHashSet(), cancellationToken);

                AnalyzeEnded?.Invoke(this, result);
                
                return result;
            }
            finally
            {
                // The token source is cleared on every exit path, including cancellation and
                // exceptions, so CanCancelAnalyze turns false once the run ends.
                analyzeCancellationTokenSource = null; // Reset CTS
                ChangeLoadingIndication(null);
            }
        }

        private async Task UpdateDataDependentOnCalculatedNets(HashSet<string> calculatedNets, CancellationToken cancellationToken)
        {
            // The layer name map is built once and shared by all affected wrappers.
            var odbLayerNameMap = Helpers.PcbHelper.GetOdbLayerNameMap(board);
            // Only wrappers that own at least one simulated net are rechecked. ToList takes a
            // snapshot before the updates run.
            foreach (var ncw in DocumentInternal.NetworkClasses
                .SelectMany(nc => nc.NetConstraintsWrappers)
                .Where(ncw => (ncw.WrappedObject is IXSignalDataModel s ? s.Owners.Select(o => o.Id) : new[] { ncw.Id }).Intersect(calculatedNets).Any()).Cast<NetConstraintsWrapperDataModel>().ToList())
            {
                ncw.CheckViolations();
                ncw.UpdateProbes(odbLayerNameMap);
            }

            // The work above runs synchronously, and the method completes before returning.
            await Task.CompletedTask;
        }

        public event EventHandler<AnalyzeEndedEventArgs> AnalyzeEnded;

        private async Task RunSimulationAsync(IReadOnlyList<INetDataModel> networks, CancellationToken cancellationToken)
        {
            // When simulation is not allowed, this returns without touching results, and the
            // caller still reports and updates every net.
            if (!CanRunSimulation())
            {
                return;
            }

            logger.ReportSimulationLog(DocumentInternal, SimulationLogItemSeverity.Info, Properties.Resources.SimulationAnalysisStartMessage + " " + DocumentInternal.DisplayName);
            
            var networksLookup = new Dictionary<string, INetDataModel>();
            foreach (var net in networks)
            {
                // Loading is tried on demand, and the flag is checked again below. A net whose
                // transmission line still fails to load is left out of the netlist.
                if (!net.IsTransmissionLineInitialized)
                {
                    LoadTransmissionLineForNet((NetDataModel)net);
                }

                if (net.IsTransmissionLineInitialized)
                {
                    var netName = net.Name.ToLowerInvariant();
                    // Names are keyed in lower case, so two nets whose names differ only by case
                    // collide here, and Add throws on the second one.
                    networksLookup.Add(netName, net);
                }
            }

            // Check some nets are loaded
            if (!networksLookup.Any() || GlobalVars.Client.IsQuitting())
            {
                return;
            }

            var simulator = container.Resolve<ISISimulator>();
            
            logger.ReportSimulationLog(DocumentInternal, SimulationLogItemSeverity.Info, Properties.Resources.SimulationAnalysisGenerateNetListMessage);
            var netlistPath = await GenerateNetList(networksLookup.Values);

            ChangeLoadingIndication(Properties.Resources.SimulationAnalysisOdbGenerationMessage);
            await ProcessingHelper.AllowUiUpdate();

            logger.ReportSimulationLog(DocumentInternal, SimulationLogItemSeverity.Info, Properties.Resources.SimulationAnalysisOdbGenerationMessage);
            // Output the board file to ODB in a temporary location and get the number of nets (the solver returns 0 results for netlists where an export process has been cancelled).
            cancellationToken.ThrowIfCancellationRequested();
            // The net count is passed to the solver together with the ODB++ directory. A cached
            // archive reuses the count stored when that archive was made.
            var odbCache = GenerateOdbppFile();

            logger.ReportSimulationLog(DocumentInternal, SimulationLogItemSeverity.Info, Properties.Resources.SimulationAnalysisPrepareSolverMessage);
            // Prepare the temporary location for the solver log output
            var solverLogFileName = Path.Combine(
                GetPathToInputFilesDirectory(),
                DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "_solver.log");
            
            ChangeLoadingIndication(Properties.Resources.SimulationAnalysisExecuteKeySightSolverMessage);
            var simulationResults = await simulator.RunSimulationAsync(
                DocumentInternal,
                GetWorkingDirectory(),
                cancellationToken,
                odbCache.OdbDirectory,
                netlistPath,
                odbCache.NumberOfNets,
                solverLogFileName);
            ChangeLoadingIndication(Properties.Resources.SimulationAnalysisPostProcessing);
            await ProcessingHelper.AllowUiUpdate();

            // Reset results
            foreach (var net in networksLookup.Values)
            {
                ((NetDataModel)net).ResetProcessedResult();
            }
            
            // Add results
            var propectiveXSignals = new HashSet<IXSignalDataModel>();
            foreach (var simulationResult in simulationResults)
            {
                // Simulator results are matched back by lower-cased net name, so every result name
                // must equal a submitted net name, ignoring case. An unknown name throws
                // KeyNotFoundException from the indexer.
                var net = networksLookup[simulationResult.NetName.ToLowerInvariant()];
                var netDataModel = (NetDataModel)net;
                try
                {
                    netDataModel.CalculateProcessedResult(simulationResult, this);
                }
                catch (NetContainsLoopsException)
                {
                    // A net with loops gets no result and does not mark its XSignals for
                    // recalculation.
                    netDataModel.ContainsLoops = true;
                    continue;
                }
                foreach (var xSignal in net.XSignals)
                {
                    propectiveXSignals.Add(xSignal);
                }
            }

            // XSignals are recalculated only after all their member nets have new results. Each
            // one runs once, even when several of its nets were simulated.
            foreach (var xSignal in propectiveXSignals)
            {
                ((XSignalDataModel)xSignal).TryCalculateProcessedResult();
            }

            // This runs even when every net failed, since results were reset above.
            MarkDocumentAsModifiedIfRequired();
        }
        
        /// <summary>
        /// Check if we can skip this step and eliminate how much time it takes by reusing a previously created version
        /// of the ODB++ archive for WaveResponder to leverage to create P.O.C. to use and rely on in the Simulation.
        /// </summary>
        private OdbCacheDataModel GenerateOdbppFile()
        {
            // Prepare the path to save the ODB++ archive to
            string pathToInputFiles = GetPathToInputFilesDirectory();
            string odbDirectoryPath = Path.Combine(pathToInputFiles, "odb");

            string odbCacheFile = Path.Combine(pathToInputFiles, "OdbCache.cfg");
            // Get the necessary documents.
            string boardPath = board.GetState_FileName();
            IServerDocument documentByPath = DxpHelper.GetDocumentByPath(boardPath);

            // Stepping back to try to reuse some valuable cache stored locally when we saved a previous ODB++ archive
            // first. This process saves a lot of time because Melnotro takes a lot of time to do it's DRC checks and
            // ODB++ Archive items, especially on larger boards. So if we can avoid it, generally speaking we should.
            OdbCacheDataModel odbCache = LoadOdbCacheFromFile(odbCacheFile);

            // Now we need to take care of check if we can skip this step, if the board we're working with is in a
            // "clean" state without modifications.
            if (odbCache != null
                && documentByPath != null
                && !documentByPath.GetModified()
                && Directory.Exists(odbDirectoryPath)
            )
            {
                // The stored directory is replaced with the current path, so a cache file copied
                // from another location still points at this board's export.
                odbCache.OdbDirectory = odbDirectoryPath;
                // After ensuring that the saved ODB++ archive directory exists and the original document from Melnotro
                // is in a clean state, check if the hash of the files is still equal.
                if (Utils.GetFileMD5Hash(boardPath) == odbCache.BoardFileCheckSum)
                {
                    return odbCache;
                }
            }

            IProject project = DxpHelper.GetProjectByDocumentName(board);

            GenerateOdbppImpl(project, boardPath, odbDirectoryPath, out var numberOfNetsInOdb);

            // Only save the Cache file if the document is not modified, this ensures consistency between the
            // Document on which the data was based prior to reusing our data (checksum check above) and the
            // data we're saving above.
            odbCache = new OdbCacheDataModel
            {
                OdbDirectory = odbDirectoryPath,
                NumberOfNets = numberOfNetsInOdb,
            };
            // A modified document differs from the file on disk, so no checksum could describe
            // this export. The old cache file is removed and the fresh result is returned without
            // being stored.
            if (documentByPath != null && documentByPath.GetModified())
            {
                // Delete the Cache file, we don't want to use old data.
                if (File.Exists(odbCacheFile))
                {
                    File.Delete(odbCacheFile);
                }
            }
            else
            {
                // The hash is taken from the saved board file, the same source checked on the
                // reuse path above.
                odbCache.BoardFileCheckSum = Utils.GetFileMD5Hash(boardPath);
                // Save the final metadata to the cache file for future use.
                SaveOdbCacheToFile(odbCache, odbCacheFile);
                return odbCache;
            }

            return odbCache;
        }

        private OdbCacheDataModel LoadOdbCacheFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }

            using (StreamReader file = File.OpenText(filePath))
            {
                try
                {
                    var serializer = new Newtonsoft.Json.JsonSerializerSettings();
                    serializer.Converters.Add(new KeyValuePairConverter());

                    return JsonConvert.DeserializeObject<OdbCacheDataModel>(file.ReadToEnd(), serializer);
                }
                catch (Exception ex)
                {
                    // An unreadable or corrupt cache file is treated like a missing one, which
                    // forces a new export.
                    Console.WriteLine(ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Generates an ODB++ archive.
        /// </summary>
        /// <param name="project">Project to export ODB++ for.</param>
        /// <param name="boardFile">Board file inside the project to export ODB++ for.</param>
        /// <param name="outputDir">Output directory to export the ODB++ files to.</param>
        /// <param name="numberOfNetsInOdb">Out-variable to store the number of actually exported nets.</param>
        private void GenerateOdbppImpl(IProject project, string boardFile, string outputDir, out int numberOfNetsInOdb)
        {
            IOutputer outputer = IProjectHelper.DM_Outputers(project, "ODB");
            if (outputer == null)
            {
                throw new Exception(Properties.Resources.ODBModuleIsNotInstalledException);
            }

            if (outputDir == null)
            {
                throw new Exception(Properties.Resources.PathToOutputOdbIsEmptyException);
            }

            // The temporary export folder is a sibling of the target directory, under the same
            // parent.
            string outputRoot = Path.GetDirectoryName(outputDir);

            if (outputRoot == null)
            {
                throw new Exception(Properties.Resources.PathToOutputOdbDirectoryIsEmptyException);
            }


            // The output ODB++ files must be placed in another output directory and then moved to some Cache folder. This
            // is due to a bug in Melnotro: for some reason, if the files are saved in the generic SIAnalyzer folder (extracted from the
            // DLL file into the User's AppData/Local folder), there are white noises generated by Melnotro in the output
            // stage (when the outputDir is a direct subfolder of the current executed AnalyzeCommand.dll).
            var outputDirectoryTemporaryPath = Path.Combine(outputRoot, "ODBTemp");
            if (!Directory.Exists(outputDirectoryTemporaryPath))
            {
                Directory.CreateDirectory(outputDirectoryTemporaryPath);
            }

            // The previous export is deleted first because Directory.Move throws when the
            // destination already exists.
            if (Directory.Exists(outputDir))
            {
                Directory.Delete(outputDir, true);
            }

            outputer.DM_SetDocumentPath(boardFile);
            outputer.DM_ClearParameters();
            // Parameters are cleared on the outputer, and the global parameter list is rebuilt
            // inside ConstructOdbExportParametersString, before generation.
            if (!outputer.DM_Generate_OutputFilesTo(outputDirectoryTemporaryPath, new System.Text.StringBuilder(
                    ConstructOdbExportParametersString())))
            {
                throw new Exception(Properties.Resources.FailedToGenerateOdbException);
            }

            // The count is taken from the live board, not from the exported files.
            numberOfNetsInOdb = GetNumberOfNetsWithShapes();

            // Move the output files from their temp location into the output location
            var outputDirectoryTempPath = Path.Combine(outputDirectoryTemporaryPath, "odb");
            // If the exporter produced no odb subfolder, nothing is moved and the target directory
            // stays absent after the delete above.
            if (Directory.Exists(outputDirectoryTempPath))
            {
                Directory.Move(outputDirectoryTempPath, outputDir);
            }

            // The temporary folder is always removed after a successful generation, so leftovers
            // never mix with the next export.
            if (Directory.Exists(outputDirectoryTemporaryPath))
            {
                Directory.Delete(outputDirectoryTemporaryPath, true);
            }
        }

        /// <summary>
        /// Counts nets that own at least one primitive other than a connection line. A net with
        /// only connections, or with no children at all, is not counted.
        /// </summary>
        private int GetNumberOfNetsWithShapes()
        {
            var net_count = 0;
            IPCB_BoardIterator nets_iterator = IPCB_BoardHelper.BoardIterator_Create(this.board);
            try
            {
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(nets_iterator, new PCB.TObjectSet(TObjectId.eNetObject));
                nets_iterator.AddFilter_AllLayers();

                IPCB_BoardIteratorHelper.AddFilter_Method(nets_iterator, TIterationMethod.eProcessAll);

                IPCB_Primitive current_net = IPCB_AbstractIteratorHelper.FirstPCBObject(nets_iterator);
                while (current_net != null)
                {
                    IPCB_Net pcb_net = current_net as IPCB_Net;
                    if (pcb_net != null)
                    {
                        IPCB_GroupIterator net_group_iterator = IPCB_GroupHelper.GroupIterator_Create(pcb_net);
                        try
                        {
                            net_group_iterator.SetState_FilterAll();
                            IPCB_Primitive child = IPCB_AbstractIteratorHelper.FirstPCBObject(net_group_iterator);
                            while (child != null)
                            {
                                if (IPCB_PrimitiveHelper.GetState_ObjectID(child) != TObjectId.eConnectionObject)
                                {
                                    net_count++;
                                    // One qualifying primitive is enough, so the scan stops here
                                    // and each net is counted at most once.
                                    break;
                                }

                                child = IPCB_AbstractIteratorHelper.NextPCBObject(net_group_iterator);
                            }
                        }
                        finally
                        {
                            // Iterators are destroyed in finally so that an exception during
                            // iteration does not leak them in the host.
                            IPCB_GroupHelper.GroupIterator_Destroy(pcb_net, ref net_group_iterator);
                        }
                    }

                    current_net = IPCB_AbstractIteratorHelper.NextPCBObject(nets_iterator);
                }
            }
            finally
            {
                IPCB_BoardHelper.BoardIterator_Destroy(board, ref nets_iterator);
            }

            return net_count;
        }

        private string ConstructOdbExportParametersString()
        {
            // All options value are placed in the CParameterList.  Need clear these options before set  any export options to outputer.
            // Otherwise these old options e.g. focused board file will also be exported
            CParameterList.ClearAllParameters();

            // Mechanical layers
            for (var i = 1; i <= 16; ++i)
            {
                CParameterList.SetStateAddParameter($"PlotMechanical{i}Plot",
                    false); // no mechanical layers in ODB++ (otherwise they'll be renamed as misc)
            }
            // Overlay layers
            CParameterList.SetStateAddParameter("PlotTopOverlayPlot", true);
            CParameterList.SetStateAddParameter("PlotTopPastePlot",
                true); // zuken unsupported, but irritates when missing
            CParameterList.SetStateAddParameter("PlotTopSolderPlot", true); // no need but don't hurt
            CParameterList.SetStateAddParameter("PlotBottomOverlayPlot", true);
            CParameterList.SetStateAddParameter("PlotBottomPastePlot",
                true); // zuken unsupported, but irritates when missing
            CParameterList.SetStateAddParameter("PlotBottomSolderPlot", true); // no need but don't hurt
            CParameterList.SetStateAddParameter("PlotAllDrills", true); // vias and other holes
            // No need for package export
            CParameterList.SetStateAddParameter("Compression_zip", false);
            CParameterList.SetStateAddParameter("Compression_tar_tgz", false);
            CParameterList.SetStateAddParameter("Record", "ODBView");
            
            // The returned string is a snapshot of the shared list, taken right after it was
            // rebuilt.
            return CParameterList.GetStateToString();
        }

        /// <summary>
        /// Store a freshly baked version of the OdbCache object after successfully storing the
        /// ODB++ archive into its final location.
        /// </summary>
        private void SaveOdbCacheToFile(OdbCacheDataModel odbCache, string filePath)
        {
            // Written with the same converter used when loading, so a saved cache reads back in
            // the same form.
            var jsonString = JsonConvert.SerializeObject(odbCache, Formatting.Indented, new KeyValuePairConverter());
            File.WriteAllText(filePath, jsonString);
        }

        private async Task<string> GenerateNetList(IEnumerable<INetCommonDataModel> networks)
        {
            var inputFilesDirectory = GetPathToInputFilesDirectory();
            var netlistFile = Path.Combine(inputFilesDirectory, "netlist");
            // The netlist file is overwritten on every run, with one line per net or differential
            // pair.
            using (var writer = new StreamWriter(netlistFile))
            {
                foreach (var net in networks)
                {
                    await writer.WriteLineAsync(NetToString(net));
                }
            }

            return netlistFile;
        }

        private string NetToString(INetCommonDataModel net)
        {
            if (!net.IsDifferentialPair)
            {
                return net.Name;
            }

            // A differential pair is written as one line, "positive;negative", for example
            // "CLK_P;CLK_N".
            return $"{net.Name}{';'}{net.DiffPairNet.Name}";
        }

        public string GetPathToInputFilesDirectory()
        {
            var boardFullName = board.GetState_FileName();
            // Every generated path depends on the board file name, so an unsaved board cannot be
            // simulated.
            if (string.IsNullOrEmpty(boardFullName))
            {
                throw new Exception(Properties.Resources.BoardPathIsEmptyException);
            }

            string boardSimName = Path.GetFileNameWithoutExtension(boardFullName);
            var boardSimPath = Path.Combine(DocumentInternal.SimulationDirectory, boardSimName);
            // The folder is created on demand, so any caller may create it as a side effect.
            if (!Directory.Exists(boardSimPath))
            {
                Directory.CreateDirectory(boardSimPath);
            }

            return boardSimPath;
        }

        private string GetWorkingDirectory()
        {
            // Only the path is built here, and the directory is not created.
            return Path.Combine(GetPathToInputFilesDirectory(), "workingDirectory");
        }

        #region Sim Specifications

        public IEnumerable<ISimSpecificationDataModel> SimSpecifications => specificationsProvider.SimSpecifications;
        
        public IReadOnlyList<ISimSpecificationDataModel> UserSimSpecifications => specificationsProvider.UserSimSpecifications;
        
        public IReadOnlyList<ISimSpecificationDataModel> BuiltInSimSpecifications => specificationsProvider.BuiltInSimSpecifications;
        
        public ISimSpecificationDataModel DefaultSimSpecification => specificationsProvider.DefaultSimSpecification;

        public event EventHandler IsSpecificationsSynchronizedChanged
        {
            add => DocumentInternal.IsSpecificationsSynchronizedChanged += value;
            remove => DocumentInternal.IsSpecificationsSynchronizedChanged -= value;
        }

        private void SpecificationsProviderOnUserSpecificationsChanged(object sender, System.EventArgs e)
        {
            // Events may arrive while no document is attached, so the null-conditional skips
            // synchronization in that case.
            DocumentInternal?.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);
        }

        public ISimSpecificationDataModelBuilder GetUserSpecificationBuilder() => new SimSpecificationDataModel.SimSpecificationDataModelBuilder(Contracts.DataModel.Enums.SpecType.User);

        public void AddUserSimSpecification(ISimSpecificationDataModel model)
        {
            specificationsProvider.AddUserSimSpecification(model);
        }

        public void SetBuiltInSpecificationHidden(ISimSpecificationDataModel model)
        {
            specificationsProvider.SetBuiltInSpecificationHidden(model);
        }

        public void RestoreBuiltInSpecifications()
        {
            specificationsProvider.RestoreBuiltInSpecifications();
        }
        
        public void ReadBuiltInSpecifications()
        {
            specificationsProvider.ReadBuiltInSpecifications();
        }

        public void DeleteUserSimSpecification(ISimSpecificationDataModel model)
        {
            specificationsProvider.DeleteUserSimSpecification(model);
        }

        public void ChangeUserSimSpecification(ISimSpecificationDataModel oldModel, ISimSpecificationDataModel newModel)
        {
            specificationsProvider.ChangeUserSimSpecification(oldModel, newModel);
        }

        public IEnumerable<(ISimSpecificationDataModel, ISimSpecificationDataModel)> GetSpecificationsToResolve() =>
            DocumentInternal.GetSpecificationsToResolve();

        #endregion
    }
}
