#nullable enable

using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.Models.Profiles;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Results;

namespace Melnotro.Simulation.Common.DocumentViews.Models
{
    /// <summary>
    /// Keeps the result list and the project or document result configs in step with the chart tabs
    /// of the waveform file. Results are matched to configs by name and charts by unique id, so
    /// names must stay unique per data source.
    /// </summary>
    internal class SimulationResultsUpdater
    {
        #region Fields

        private readonly DXP.ServerDocumentReference documentReference;

        private SDFInterfaces.ISDFDocument sdfDocument;
        /// <summary>
        /// Charts at indexes from this value up to the count after a run are taken as the new run's
        /// charts. It is only correct if no chart is added or removed between the two launch calls.
        /// </summary>
        private int chartsBeforeLaunch; // Stores the number of existing charts before a new analysis is launched

        #endregion

        public SimulationResultsUpdater(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;

            chartsBeforeLaunch = 0;
        }

        /// <summary>
        /// Returns the SchDocument, which is being simulated.
        /// This is useful e.g. if we create a new schematic file with simulation data
        /// </summary>
        public SCHInterfaces.ISchDocument SchDocument
        {
            get
            {
                // Falls back to the last simulated schematic when the open document is not a
                // schematic, for example a new schematic holding simulation data.
                return (documentReference.Document as SCHInterfaces.ISCH_DocumentInterface)?.GetIData()
                       ?? Models.Config.GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);
            }
        }

        /// <summary>
        /// Throws if no waveform document is cached, so callers refresh it first through
        /// UpdateSdfDocument(true).
        /// </summary>
        public SDFInterfaces.IChartCollection ChartCollection => sdfDocument.GetProperty_ChartCollection() as SDFInterfaces.IChartCollection;

        public SimulationModel SimulationModel { get; set; }
        public SimulationResultsViewModel SimulationResultsViewModel { get; set; }
        public AnalysisViewModel AnalysisViewModel { get; set; }

        /// <summary>
        /// Null until the model and its results step exist. Update checks for this, but most other
        /// members assume it is set.
        /// </summary>
        public List<Results.SimulationResult> Results => SimulationModel?.ResultsStep?.Results;

        #region Update Methods

        /// <summary>
        /// Updates Simulation Results panel
        /// </summary>
        /// <param name="forceDocumentLoad">Forces the SDF document to be loaded if it is not loaded already</param>
        public void Update(bool forceDocumentLoad = false)
        {
            // Update the cached SDF Document if it was closed/opened
            var isSdfDocumentUpdated = UpdateSdfDocument(forceDocumentLoad);
            // False only when a load was needed and failed. When the file is not loaded and no
            // load is forced, this is still true and the file is read from disk.
            if (!isSdfDocumentUpdated)
            {
                return;
            }

            if (Results == null)
            {
                return;
            }

            FillFromProjectConfig();
        }
        
        /// <summary>
        /// Adds only the first index whose chart id matches, with an ordinal, case-sensitive
        /// compare, and reports whether any matched.
        /// </summary>
        private bool CollectChartIndexById(string id, int chartsCount, System.Func<int, SDFInterfaces.IChart?> chartIt,
            List<int> resKeeper)
        {
            for (var chartIndex = 0; chartIndex < chartsCount; chartIndex++)
            {
                if (chartIt(chartIndex)?.GetProperty_UniqueId() == id)
                {
                    resKeeper.Add(chartIndex);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calls the processor on each index from the maximum down to 0, skipping the listed ones.
        /// Going downward keeps lower indexes valid when the processor deletes charts. It sorts the
        /// caller's list in place.
        /// </summary>
        private void ProcessIndexesInReverseOrderWithSkip(int maxProcessableIndex, System.Action<int> processor,
            List<int> skippedIndexes)
        {
            skippedIndexes.Sort();
            int skippedIndexKeeper = skippedIndexes.Count() - 1;
            for (var chartIndex = maxProcessableIndex; chartIndex >= 0; --chartIndex)
            {
                // Moves the cursor down to the largest skipped index that is not above the current
                // one. For skipped {1, 3} and max 4, the processor gets 4, 2 and 0.
                while (skippedIndexKeeper >= 0 && skippedIndexes[skippedIndexKeeper] > chartIndex)
                    --skippedIndexKeeper;

                if (skippedIndexKeeper < 0 || skippedIndexes[skippedIndexKeeper] != chartIndex)
                {
                    processor(chartIndex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Populates the analysis list, from the project configuration, then from the SDF document.
        /// It creates new results, if a new SDF document is added.
        /// It deletes results (both config and sdf side), if an SDF document is deleted.
        /// It loads the results names from the SDF document, if there were any name changes.
        /// </summary>
        private void FillFromProjectConfig()
        {
            // The list is rebuilt from config each time, so in-memory state not held in config is
            // lost here.
            Results.Clear();

            var chartsInfo = GetCurrentChartsInfo();

            var projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            var docConfig = GlobalConfig.GetDocumentConfig(projectConfig, SchDocument);

            // Uses document results only when a document config exists and the source is the
            // schematic. Otherwise it uses project results, including when the source is the
            // schematic but it has no document config.
            if (docConfig != null && SimulationModel.CurrentDataSource == DataSource.Document)
            {
                foreach (var resultConfig in docConfig.Results)
                {
                    AddResultFromConfig(resultConfig, chartsInfo);
                }
            }
            else
            {
                foreach (var resultConfig in projectConfig.Results)
                {
                    AddResultFromConfig(resultConfig, chartsInfo);
                }
            }

            // Sort by date
            SortResults();
        }

        /// <summary>
        /// Sorts results in results panel by date
        /// </summary>
        private void SortResults()
        {
            var results = Results.ToArray();
            Results.Clear();
            // OrderBy is a stable sort, so results with equal dates keep their config order.
            Results.AddRange(results.OrderBy(x => x.Date));
            SimulationResultsViewModel.UpdateResults();
        }

        private void AddResultFromConfig(ResultConfig resultConfig, List<Helpers.SdfUtils.ChartInfo> chartsInfo)
        {
            var date = resultConfig.Date.DateFromString();
            var result = new Results.SimulationResult(resultConfig.Type.GetResultTypeByName(), resultConfig.Name,
                resultConfig.Description, date, resultConfig.IsLocked);
            result.SetDefaultDescription(resultConfig.Config);
            Results.Add(result);

            // Changes the config's chart list: charts no longer in the waveform file are dropped,
            // and names are refreshed from it.
            UpdateChartList(resultConfig, chartsInfo);
        }

        /// <summary>
        /// Add new charts from SDF document and remove missing ones
        /// </summary>
        private void UpdateChartList(ResultConfig resultConfig, List<Helpers.SdfUtils.ChartInfo> chartsInfo)
        {
            var resultChartList = resultConfig.Charts;
            // Iterates in reverse so removals do not shift entries not yet visited.
            for (var chartIndex = resultChartList.Count - 1; chartIndex >= 0; chartIndex--)
            {
                // Ids are compared case-insensitively, as in the hide and show lookups.
                var chartInfo = chartsInfo.Find(x => string.Equals(x.Id, resultChartList[chartIndex].Id, System.StringComparison.OrdinalIgnoreCase));
                if (chartInfo is null)
                {
                    resultChartList.Remove(resultChartList[chartIndex]);
                    continue;
                }

                resultChartList[chartIndex].Name = chartInfo.Name;
            }
        }

        /// <summary>
        /// Gets collection of all revlelant charts information.
        /// </summary>
        private List<Helpers.SdfUtils.ChartInfo> GetCurrentChartsInfo()
        {
            // With no loaded document, chart info comes from the file on disk and nothing is
            // loaded into the editor.
            if (this.sdfDocument is null)
            {
                return Helpers.SdfUtils.LoadChartsInfoFromSdfFile(Helpers.SdfUtils.GetSdfPath(SchDocument));
            }

            return Helpers.SdfUtils.GetCurrentCharts(this.sdfDocument)
                .Select(x => new Helpers.SdfUtils.ChartInfo
                {
                    Name = x.GetProperty_Name(),
                    Id = x.GetProperty_UniqueId()
                }).ToList();
        }

        /// <summary>
        /// Prepare simulation result before analysis launch.
        /// * Updates the SDF if it was removed or added
        /// * Updates the results list
        /// * Creates a new result and sort the results
        /// * Saves the index of an already the number of existing charts
        /// </summary>
        /// <param name="resultType">Type for creating a result</param>
        /// <param name="hideAllCharts">Hide all result charts should be hidden</param>
        public void BeforeLaunchAnalysis(SimulationResultType resultType, bool hideAllCharts)
        {
            // Update the cached SDF Document if it was closed
            var isSdfDocumentUpdated = UpdateSdfDocument(true);
            // Returning here keeps chartsBeforeLaunch from the previous run.
            if (!isSdfDocumentUpdated)
            {
                return;
            }

            // Update results with in case some documents were added or removed
            FillFromProjectConfig();

            // Update results to add a new analysis
            AddNewResult(resultType);
            
            // Sort results before simulation to put the new analysis results in the proper position
            SortResults();
            
            // Hide all charts
            if (hideAllCharts)
            {
                HideAllCharts();
            }

            // The snapshot is taken after hiding. AddNewChartsToResultConfig treats every index
            // from here on as the new run's charts.
            chartsBeforeLaunch = ChartCollection.GetProperty_ChartCount();
        }

        /// <summary>
        /// Update simulation result after analysis launch.
        /// * Updates and saves the config with the new results and charts
        /// * Unloads the SDF document if an analysis run failed
        /// </summary>
        public void AfterLaunchAnalysis(SimulationResultType resultType)
        {
            // Update the cached SDF Document if it was closed
            var isSdfDocumentUpdated = UpdateSdfDocument(true);
            if (!isSdfDocumentUpdated)
            {
                return;
            }

            var result = GetUnlockedResult(resultType);
            if (result is null)
            {
                return;
            }

            // Config lookup by the result's name, so a renamed result with no matching config gets
            // no charts recorded.
            var resultConfig = this.GetResultConfig(result.Name);
            if (resultConfig is null)
            {
                return;
            }

            // Old hidden tabs of this result are deleted and its chart list is cleared before the
            // new charts are added. Rerunning an unlocked result therefore replaces its charts.
            RemoveChartsFromResultConfig(resultConfig);
            AddNewChartsToResultConfig(resultConfig);

            // Disable configuration modification after analysis 
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
            UnloadSdfIfAnalysisRunFails();
        }

        private void RemoveChartsFromResultConfig(ResultConfig resultConfig)
        {
            // Remove existing tabs with the same name
            RemoveHiddenSdfTabs(resultConfig);

            // Clear config result from existing charts before adding a new ones
            resultConfig.Charts.Clear();
        }

        /// <summary>
        /// Hides all charts in SDF
        /// </summary>
        private void HideAllCharts()
        {
            // Goes from the last index down, in case hiding removes the chart from the visible
            // index range.
            for (var i = ChartCollection.GetProperty_ChartCount() - 1; i >= 0; i--)
            {
                ChartCollection.HideChart(i);
            }
        }

        /// <summary>
        /// Adds a new results or updates existing
        /// </summary>
        private void AddNewResult(SimulationResultType resultType)
        {
            // Worked out before any lookup, but used only when a new config is created.
            var newResultName = GenerateUniqueResultName(resultType);

            // The config parameter differs, because the launch with the same parameters can be executed several times
            var simulationProfileConfig = SimulationProfileManager.ActiveProfile?.Config;

            // Convert time stamp to date
            var date = System.DateTimeOffset.Now;
            string dateStr;
            // A LaunchDate in the active profile wins over the current time, so the result date
            // and the config date string come from one value.
            if (Config.Utils.GetParamValue(simulationProfileConfig, "LaunchDate", out dateStr, true))
            {
                date = dateStr.DateFromString();
            }
            else
                dateStr = date.DateToString();
            
            var newResultTypeName = resultType.GetResultNameByType();

            // An unlocked result of this type is reused, so each type has at most one unlocked
            // result, which every run overwrites.
            var result = GetUnlockedResult(resultType);
            if (result is not null)
            {
                result.Date = date;

                var newResultConfig = GetResultConfig(result.Name);
                if (newResultConfig is not null)
                {
                    RewriteResultConfig(newResultConfig, dateStr, simulationProfileConfig);
                }
                else
                {
                    // The config is created under the new unique name while the in-memory result
                    // keeps its old name. The two may then differ.
                    CreateResultConfig(newResultName, newResultTypeName, dateStr, simulationProfileConfig);
                }

                result.SetDefaultDescription(simulationProfileConfig);
            }
            else
            {
                var newResult = CreateSimulationResult(resultType, date);
                newResult.SetDefaultDescription(simulationProfileConfig);
                CreateResultConfig(newResultName, newResultTypeName, dateStr, simulationProfileConfig);
            }

            SimulationResultsViewModel.UpdateResults();
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        /// <summary>
        /// Creates a new SimulationResult, sets a new name for it, and adds it to the Results list.
        /// </summary>
        private SimulationResult CreateSimulationResult(SimulationResultType resultType, System.DateTimeOffset date)
        {
            var resultName = GenerateUniqueResultName(resultType);
            var result = new Results.SimulationResult(resultType, resultName, string.Empty, date, false);
            Results.Add(result);
            return result;
        }

        /// <summary>
        /// Returns unlocked result with the specified type.
        /// </summary>
        private SimulationResult GetUnlockedResult(SimulationResultType resultType)
        {
            foreach (var r in this.Results)
            {
                if (r.IsLocked || r.Type != resultType)
                {
                    continue;
                }

                return r;
            }

            return null;
        }

        /// <summary>
        /// Finds the maximum allowed number at the end of result name.
        /// Result type - What If: e.g. "What If 10";
        /// Result type - Analysis Report: e.g. "Analysis Report 10"
        /// </summary>
        private string GenerateUniqueResultName(SimulationResultType resultType)
        {
            var resultTypeName = resultType.GetResultNameByType();
            var resultTypeNameNumber = resultTypeName;
            var resultNumber = 2;
            while (true)
            {
                var resultWithSameName = GetResultConfig(resultTypeNameNumber);
                if (resultWithSameName is null)
                {
                    break;
                }

                // Numbering begins at 2: the first result has the bare type name, the next "<name>
                // 2", then "<name> 3". The lookup ends only when a name has no config.
                resultTypeNameNumber = $"{resultTypeName} {resultNumber}";
                resultNumber++;
            }

            return resultTypeNameNumber;
        }
        
        /// <summary>
        /// Creates a new ResultConfig and adds it to the DocumentConfig.
        /// </summary>
        private ResultConfig CreateResultConfig(string name, string type, string date, string config)
        {
            var projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            var resultConfig = new ResultConfig()
            {
                Name = name,
                Type = type,
                Date = date,
                Config = config,
                IsLocked = false
            };

            if (this.SimulationModel.CurrentDataSource == DataSource.Document)
            {
                GlobalConfig.AddResultToDocument(projectConfig, SchDocument, resultConfig);
            }
            else
            {
                GlobalConfig.AddResultToProject(projectConfig, resultConfig);
            }

            return resultConfig;
        }
        
        /// <summary>
        /// Rewrite exiting result config in case of new run. Don't remove existing charts.
        /// </summary>
        private void RewriteResultConfig(ResultConfig resultConfig, string date, string? config)
        {
            resultConfig.Date = date;
            resultConfig.Config = config;
        }

        private void AddNewChartsToResultConfig(ResultConfig resultConfig)
        {
            var chartCount = ChartCollection.GetProperty_ChartCount();
            // Charts created during the run follow the pre-launch snapshot. Null charts are
            // skipped but still use up an index.
            for (var i = chartsBeforeLaunch; i < chartCount; i++)
            {
                var chart = this.ChartCollection.GetProperty_Chart(i);
                if (chart is null)
                {
                    continue;
                }

                // Rename the tab name to match the result name
                chart.SetProperty_Title(resultConfig.Name);

                var name = chart.GetProperty_Name();
                var id = chart.GetProperty_UniqueId();
                var chartConfig = CreateChartConfig(name, id);
                resultConfig.Charts.Add(chartConfig);
            }
            
            // Makes the run's first chart active. The index may be past the end when the run
            // produced no charts.
            ChartCollection.SetProperty_ActiveChartIndex(chartsBeforeLaunch);
        }

        /// <summary>
        /// Unloads the SDF document if it was not shown automatically after a new analysis run.
        /// This usually means that the run failed somehow.
        /// </summary>
        private void UnloadSdfIfAnalysisRunFails()
        {
            // A document that was not shown after the run is taken as a failed run and unloaded.
            if (this.sdfDocument is RT_ClientServerInterface.IServerDocument sdfSrvDocument &&
                !sdfSrvDocument.GetIsShown())
            {
                Helpers.SdfUtils.UnloadSdfDocument(this.sdfDocument);
            }
        }

        /// <summary>
        /// Creates a new chart config from specified parameters.
        /// </summary>
        private ChartConfig CreateChartConfig(string name, string id)
        {
            return new ChartConfig()
            {
                Name = name,
                Id = id
            };
        }

        /// <summary>
        /// Finds and removes charts with the same unquie id as charts in resultConfig.
        /// </summary>
        private void RemoveSdfTabs(ResultConfig resultConfig)
        {
            // Hidden charts are deleted first because ChartIndexById does not find hidden charts.
            // The rest are then deleted by id.
            RemoveHiddenSdfTabs(resultConfig);
            foreach (var chartConfig in resultConfig.Charts)
            {
                var chartIndex = ChartCollection.GetProperty_ChartIndexById(chartConfig.Id);
                if (chartIndex != -1)
                {
                    ChartCollection.DeleteChart(chartIndex);
                }
            }
        }

        /// <summary>
        /// Finds and removes hidden charts with the same unquie id as charts in resultConfig.
        /// </summary>
        private void RemoveHiddenSdfTabs(ResultConfig resultConfig)
        {
            foreach (var chartConfig in resultConfig.Charts)
            {
                var count = ChartCollection.GetProperty_HiddenChartCount();
                // The hidden count is read again for each config because every deletion changes
                // it.
                for (var i = 0; i < count; i++)
                {
                    var nameId = ChartCollection.GetProperty_HiddenChart(i)?.GetProperty_UniqueId();
                    if (!string.Equals(nameId, chartConfig.Id, System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Delete chart
                    ChartCollection.ShowChart(i); // Show, to get the chart index. The current index is not set when the Chart is hidden
                    var chartIndex = ChartCollection.GetProperty_ChartIndexById(nameId);
                    if (chartIndex == -1)
                    {
                        break;
                    }

                    ChartCollection.DeleteChart(chartIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// Forces SDF redraw
        /// </summary>
        /// <remarks>Workaround: SDF does drawing only, when it is selected. (Possible) SDF issue.</remarks>
        private void RedrawSdf()
        {
            ChartCollection.GetProperty_ViewManager()?.FullUpdate();
        }

        public void ResultLockChanged(SimulationResult result)
        {
            // Locked another result with the same type
            foreach (var r in Results)
            {
                // When the changed result is unlocked, every other result of the same type is
                // locked, so only one unlocked result per type remains. Locking a result changes
                // no other result.
                if (r == result || r.Type != result.Type || result.IsLocked) continue;
                r.IsLocked = true;

                // Update lock in config
                var rc = GetResultConfig(r.Name);
                if (rc is not null)
                    rc.IsLocked = true;
            }
            
            var resultConfig = GetResultConfig(result.Name);
            if (resultConfig is not null)
            {
                resultConfig.IsLocked = result.IsLocked;
            }
            
            // Update UI
            SimulationResultsViewModel.UpdateStatus();

            // Disable propagation of changes to simulation profile
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        public void LockUnlockedResultByType(SimulationResultType resultType)
        {
            var result = GetUnlockedResult(resultType);
            if (result is null)
            {
                return;
            }

            result.IsLocked = true;

            // Update result in config
            ResultLockChanged(result);
        }

        public void RemoveResult(SimulationResult result)
        {
            // Removed from the list and view before the config lookup, so the UI entry goes even
            // when no config matches.
            Results.Remove(result);
            SimulationResultsViewModel.UpdateResults();

            // Find the result in the config
            var projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            var docConfig = GlobalConfig.GetDocumentConfig(projectConfig, SchDocument);
            var resultConfig = GetResultConfig(result.Name);
            if (resultConfig is null)
            {
                return;
            }

            // docConfig is assumed non-null when the source is the schematic.
            if (this.SimulationModel.CurrentDataSource == DataSource.Document)
                docConfig.Results.Remove(resultConfig);
            else
                projectConfig.Results.Remove(resultConfig);


            // Tabs are deleted only when the waveform document can be loaded. Otherwise the config
            // entry goes but its charts stay in the file.
            if (UpdateSdfDocument(true))
            {
                RemoveSdfTabs(resultConfig);
            }
            
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        public void ShowResult(SimulationResult result)
        {
            // Update the cached SDF Document if it was closed
            var isSdfDocumentUpdated = UpdateSdfDocument(true);
            if (!isSdfDocumentUpdated)
            {
                return;
            }
            
            // Find the result in the config
            var resultConfig = GetResultConfig(result.Name);
            if (resultConfig is null)
            {
                return;
            }

            // Hide all tabs then show tabs
            HideAllCharts();
            ShowSdfTabs(resultConfig);

            RedrawSdf();

            RT_ClientServerInterface.IServerDocument? serverDoc = this.sdfDocument as RT_ClientServerInterface.IServerDocument;
            DXP.GlobalVars.Client.ShowDocument(serverDoc);
        }

        /// <summary>
        /// Shows sdf charts in the resultConfig 
        /// </summary>
        private void ShowSdfTabs(ResultConfig resultConfig)
        {
            foreach (var chartConfig in resultConfig.Charts)
            {
                var count = ChartCollection.GetProperty_HiddenChartCount();
                for (var j = 0; j < count; j++)
                {
                    // Search for the hidden tab with the same id
                    var chart = ChartCollection.GetProperty_HiddenChart(j);
                    if (!string.Equals(chart?.GetProperty_UniqueId(), chartConfig.Id, System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Rename tab name in case simulation commands were changed
                    chart?.SetProperty_Title(resultConfig.Name);
                            
                    ChartCollection.ShowChart(j);
                    ChartCollection.SetProperty_ActiveChart(chart);
                    break;
                }
            }

            // After showing the charts, the first visible tab is made active, whichever chart was
            // set active last.
            if (ChartCollection.GetProperty_ChartCount() > 0)
            {
                ChartCollection.SetProperty_ActiveChartIndex(0);
            }
        }

        /// <summary>
        /// Forgets the cached SDF document before a new run; the run loads it again.
        /// </summary>
        public void ClearSdf()
        {
            this.sdfDocument = null;
        }

        /// <summary>
        /// Returns false only when a load was needed and failed. It clears the cache when the file
        /// is not loaded and loading is optional.
        /// </summary>
        private bool UpdateSdfDocument(bool forceDocumentLoad)
        {
            if (forceDocumentLoad || Helpers.SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                this.sdfDocument = Helpers.SdfUtils.GetOrLoadSdfDocument(SchDocument);
                return this.sdfDocument is not null;
            }
            else
            {
                this.sdfDocument = null;
                return true;
            }
        }

        /// <summary>
        /// Returns result config with the specified name and the data source.
        /// </summary>
        private ResultConfig GetResultConfig(string name)
        {
            return GlobalConfig.GetResultConfig(
                GlobalConfig.GetProjectConfig(SchDocument),
                SchDocument,
                name,
                this.SimulationModel.CurrentDataSource);
        }

        /// <summary>
        /// Returns chart with specified chart name from unlocked result with provided measurement type.
        /// </summary>
        public SDFInterfaces.IChart? GetActiveChart(SimulationResultType resultType, string chartname)
        {
            var result = GetUnlockedResult(resultType);
            if (result is null)
            {
                return null;
            }

            // Look for the chart inside the existing result
            var resultConfig = GetResultConfig(result.Name);
            // The chart is matched by its stored name, and the first match wins.
            var id = resultConfig?.Charts.FirstOrDefault(x => x.Name == chartname)?.Id;
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            // The chart is looked up by exact id, unlike the case-insensitive matches elsewhere.
            var chart = Helpers.SdfUtils.GetCurrentCharts(this.sdfDocument)
                .FirstOrDefault(x => x.GetProperty_UniqueId() == id);

            return chart;
        }

        public bool AddChartToResult(string chartId,string newChartId)
        {
            // Update the cached SDF Document if it was closed
            var isSdfDocumentUpdated = UpdateSdfDocument(true);
            if (!isSdfDocumentUpdated)
            {
                return false;
            }

            // Get active chart and active result name
            var activeChart = ChartCollection.GetProperty_ChartById(chartId);
            if (activeChart is null)
            {
                return false;
            }

            // The result type comes from the active chart's name, so charts with other names map
            // to no unlocked result.
            var resultType = activeChart.GetProperty_Name().GetResultTypeByName();
            var result = GetUnlockedResult(resultType);
            if (result is null)
            {
                return false;
            }

            // Add the new chart to the result config, if it is not there yet
            var resultConfig = GetResultConfig(result.Name);
            // True only when the config exists and lacks the id. A null config returns false.
            if (resultConfig?.Charts.Exists(x => x.Id == newChartId) == false)
            {
                var newChartName = ChartCollection.GetProperty_ChartById(newChartId)?.GetProperty_Name();
                var chartConfig = CreateChartConfig(newChartName, newChartId);
                resultConfig.Charts.Add(chartConfig);
                return true;
            }

            return false;
        }
    }
}
