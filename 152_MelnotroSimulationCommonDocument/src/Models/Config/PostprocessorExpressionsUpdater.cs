/*
 * Edits the output expressions of a saved simulation result, and the measurement histogram, plot
 * and sensitivity entries attached to them, by finding the result config that owns a given chart
 * id. Most public edits hand one to three list-editing lambdas to ChangeExpressions. It chooses
 * the lambda that fits the chart kind, loads the result's config into a DC sweep, transient or AC
 * sweep model, runs the lambda on that model's expression list, and saves the model back into the
 * config text. When the result's date matches the LaunchDate in the active config, the live
 * analysis view model is edited and the active config string is rewritten too.
 * AddMeasurementHistogram and AddMeasurementPlot go through UpdateExpressionsAndConfig, which
 * appends indexed parameters to the config text directly. AnalysisViewModel must be set first, or
 * every edit returns without changing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Results;
using SCHInterfaces;
using SDFInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config;

/// <summary>
/// Holds no expression state of its own: each call reads the project config again through
/// GlobalConfig, edits it and writes it back, so edits from other code between calls are picked up.
/// </summary>
public class PostprocessorExpressionsUpdater
{
    /// <summary>
    /// Kept only to resolve SchDocument again on every access; the schematic is not cached.
    /// </summary>
    private readonly DXP.ServerDocumentReference documentReference;

    public PostprocessorExpressionsUpdater(IRepository repository, DXP.ServerDocumentReference documentReference)
    {
        this.documentReference = documentReference;
        Repository = repository;
    }

    public IRepository Repository { get; }
    
    /// <summary>
    /// Uses the data of the referenced document when it is a schematic document interface, and
    /// otherwise the schematic that GlobalConfig records as last used in simulation for that
    /// document; either may be null, and then GlobalConfig lookups get null.
    /// </summary>
    public ISchDocument? SchDocument => (documentReference.Document as ISCH_DocumentInterface)?.GetIData()
                                        ?? GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);
    public AnalysisViewModel? AnalysisViewModel { get; set; }
    public SimulationModel? SimulationModel { get; set; }
    /// <summary>
    /// Selects which config string GlobalConfig reads and writes both for LaunchDate and for
    /// mirroring current-result edits; it falls back to Project while SimulationModel is unset.
    /// </summary>
    public DataSource CurrentDataSource => SimulationModel?.CurrentDataSource ?? DataSource.Project;
    
    /// <summary>
    /// Calls the single-action ChangeExpressions overload, so the chart kind is never checked and
    /// the expression is always added to the result's plain expression list.
    /// </summary>
    public void AddExpression(string chartId, TExpressionData expressionData, IMeasurementInfo measurementData)
    {
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                // A duplicate is skipped rather than added twice; ExpressionsEqual ignores units
                // and color, so an expression that differs only in those is also treated as
                // already present.
                if (!outputExpressions.Exists(x => ExpressionsEqual(x, expressionData, measurementData)))
                {
                    OutputExpression expression = new OutputExpression(expressionData.ExpressionX, expressionData.ExpressionY, expressionData.Name, expressionData.Units,
                        expressionData.PlotIndex, expressionData.AxisIndex, expressionData.Color);
                    MeasurementUtils.FillMeasurementList(expressionData.MeasNum, measurementData, expression.Measurements);
                    outputExpressions.Add(expression);
                }
            });
    }

    /// <summary>
    /// For a measurement histogram or plot chart only the attached info entries that match the old
    /// plot, axis and name are retitled and moved, and the measurement arguments are not used; for
    /// any other chart the whole matching expression is rewritten.
    /// </summary>
    public void SetExpression(string chartId, TExpressionData oldExpressionData, TExpressionData newExpressionData,
        IMeasurementInfo oldMeasurementData, IMeasurementInfo newMeasurementData)
    {
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // Every matching info on every expression is updated, not just the first,
                    // because the match key is only plot, axis and name.
                    foreach (MeasurementHistoInfo info in outputExpression.MeasHistoInfoList)
                    {
                        if (MeasurementHistoInfoEqual(info, oldExpressionData))
                        {
                            info.Name = newExpressionData.Name;
                            info.Units = newExpressionData.Units;
                            info.Plot = newExpressionData.PlotIndex;
                            info.Axis = newExpressionData.AxisIndex;
                            info.Color = newExpressionData.Color;
                        }
                    }
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    foreach (MeasurementPlotInfo info in outputExpression.MeasPlotInfoList)
                    {
                        if (MeasurementPlotInfoEqual(info, oldExpressionData))
                        {
                            info.Name = newExpressionData.Name;
                            info.Units = newExpressionData.Units;
                            info.Plot = newExpressionData.PlotIndex;
                            info.Axis = newExpressionData.AxisIndex;
                            info.Color = newExpressionData.Color;
                        }
                    }
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // Matching uses the old data and old measurements; all matching expressions
                    // are rewritten, so two identical stored expressions both take the new values.
                    if (ExpressionsEqual(outputExpression, oldExpressionData, oldMeasurementData))
                    {
                        outputExpression.ExpressionX = newExpressionData.ExpressionX;
                        outputExpression.ExpressionY = newExpressionData.ExpressionY;
                        outputExpression.Name = newExpressionData.Name;
                        outputExpression.Units = newExpressionData.Units;
                        outputExpression.Plot = newExpressionData.PlotIndex;
                        outputExpression.Axis = newExpressionData.AxisIndex;
                        outputExpression.Color = newExpressionData.Color;
                        // Old measurements are dropped first so the list ends up holding only the
                        // measurements built from the new data.
                        outputExpression.Measurements.Clear();
                        MeasurementUtils.FillMeasurementList(newExpressionData.MeasNum, newMeasurementData, outputExpression.Measurements);
                    }
                }
            });
    }

    /// <summary>
    /// Like SetExpression, a histogram or plot chart only loses its matching info entries while the
    /// expressions themselves stay; any other chart loses every matching expression.
    /// </summary>
    public void RemoveExpression(string chartId, TExpressionData expressionData, IMeasurementInfo measurementData)
    {
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    outputExpression.MeasHistoInfoList.RemoveAll(x => MeasurementHistoInfoEqual(x, expressionData));
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    outputExpression.MeasPlotInfoList.RemoveAll(x => MeasurementPlotInfoEqual(x, expressionData));
                }
            }, outputExpressions =>
            {
                outputExpressions.RemoveAll(x => ExpressionsEqual(x, expressionData, measurementData));
            });
    }

    /// <summary>
    /// Moves one plot slot and shifts the ones in between so indices stay a permutation. For
    /// example from 1 to 3: the entry at 1 becomes 3 and entries at 2 and 3 become 1 and 2; from 3
    /// to 1: the entry at 3 becomes 1 and entries at 1 and 2 become 2 and 3. Indices outside the
    /// range are unchanged.
    /// </summary>
    public void MovePlot(string chartId, int from, int to)
    {
        // Returning early avoids loading and saving the result config for a move that would change
        // nothing.
        if (from == to)
            return;
        // Direction decides which neighbours shift: moving down the list pulls the entries between
        // from and to back by one, moving up pushes them forward by one.
        bool plotIndexIncreased = from < to;
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    foreach (MeasurementHistoInfo info in outputExpression.MeasHistoInfoList)
                    {
                        // The checks are exclusive, so the moved entry is set exactly once and
                        // never also shifted by the range branches below.
                        if (info.Plot == from)
                        {
                            info.Plot = to;
                        }
                        else if (plotIndexIncreased && from < info.Plot && info.Plot <= to)
                        {
                            info.Plot--;
                        }
                        else if (!plotIndexIncreased && to <= info.Plot && info.Plot < from)
                        {
                            info.Plot++;
                        }
                    }
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    foreach (MeasurementPlotInfo info in outputExpression.MeasPlotInfoList)
                    {
                        if (info.Plot == from)
                        {
                            info.Plot = to;
                        }
                        else if (plotIndexIncreased && from < info.Plot && info.Plot <= to)
                        {
                            info.Plot--;
                        }
                        else if (!plotIndexIncreased && to <= info.Plot && info.Plot < from)
                        {
                            info.Plot++;
                        }
                    }
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    if (outputExpression.Plot == from)
                    {
                        outputExpression.Plot = to;
                    }
                    else if (plotIndexIncreased && from < outputExpression.Plot && outputExpression.Plot <= to)
                    {
                        outputExpression.Plot--;
                    }
                    else if (!plotIndexIncreased && to <= outputExpression.Plot && outputExpression.Plot < from)
                    {
                        outputExpression.Plot++;
                    }
                }
            });
    }
    
    /// <summary>
    /// Deletes plot slot index and closes the gap. For example index 1 with plots 0,1,2,3: entries
    /// at 1 are removed, 2 becomes 1, 3 becomes 2 and 0 is kept. For ordinary charts whole
    /// expressions on that plot are deleted.
    /// </summary>
    public void RemovePlot(string chartId, int index)
    {
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // Removal comes before renumbering; reversed, entries shifted down into index
                    // would be deleted as well.
                    outputExpression.MeasHistoInfoList.RemoveAll(x => x.Plot == index);
                    foreach (MeasurementHistoInfo info in outputExpression.MeasHistoInfoList)
                    {
                        if (info.Plot > index)
                            info.Plot--;
                    }
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    outputExpression.MeasPlotInfoList.RemoveAll(x => x.Plot == index);
                    foreach (MeasurementPlotInfo info in outputExpression.MeasPlotInfoList)
                    {
                        if (info.Plot > index)
                            info.Plot--;
                    }
                }
            }, outputExpressions =>
            {
                outputExpressions.RemoveAll(x => x.Plot == index);
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    if (outputExpression.Plot > index)
                        outputExpression.Plot--;
                }
            });
    }

    /// <summary>
    /// Attaches histoInfo to every expression matching expressionData and records it in the config
    /// text. exprNum gets the index of the last matching expression only when the result is the
    /// current one, and -1 otherwise or when nothing matched; resultType is set once a result
    /// config is found.
    /// </summary>
    public void AddMeasurementHistogram(string chartId, bool isNewChart, TExpressionData expressionData, IMeasurementInfo argMeasurements,
        MeasurementHistoInfo histoInfo, out int exprNum, out SimulationResultType resultType)
    {
        exprNum = UpdateExpressionsAndConfig(chartId,
            outputExpressions =>
            {
                int modifiedExpression = -1;
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // For a new chart the histogram lists of all expressions are emptied, matching
                    // or not, so the chart starts with only the entry added here.
                    if (isNewChart)
                        outputExpression.MeasHistoInfoList.Clear();
                    if (ExpressionsEqual(outputExpression, expressionData, argMeasurements))
                    {
                        // When several expressions match, later matches overwrite this, so the
                        // returned index is that of the last match.
                        modifiedExpression = outputExpressions.IndexOf(outputExpression);
                        outputExpression.MeasHistoInfoList.Add(histoInfo);
                    }
                }
                return modifiedExpression;
            },
            (config, paramNamePrefix, modifiedExprNum, outputExpressions) =>
            {
                // This lambda runs once on the result config and again on the active config
                // string, so the stripping of old histogram parameters for a new chart is applied
                // to each string.
                StringBuilder builder = isNewChart
                    ? Utils.RemoveExpressionParamsByKeyword(config, paramNamePrefix, "_MeasurementHisto_")
                    : new StringBuilder(config);
                // Index of the entry just added, which is the last one in the list. For example,
                // if the modified expression already had one histogram entry, the count is now 2
                // and the parameters get info index 1.
                string infoIndex = (outputExpressions[modifiedExprNum].MeasHistoInfoList.Count - 1).ToString();
                string exprIndex = modifiedExprNum.ToString();
                // Each field is written as its own parameter built from prefix, expression index,
                // field name and info index; the same infoIndex and exprIndex are used for both
                // config strings because the list is not changed between the two calls.
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_ChartId", infoIndex, chartId);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_MeasNum", infoIndex, histoInfo.MeasNum.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_Name", infoIndex, histoInfo.Name);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_Units", infoIndex, histoInfo.Units);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_Plot", infoIndex, histoInfo.Plot.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_Axis", infoIndex, histoInfo.Axis.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_Color", infoIndex, histoInfo.Color.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementHisto_BinsNumber", infoIndex, histoInfo.BinsNumber.ToString());
                return builder.ToString();
            }, out resultType);
    }
    
    /// <summary>
    /// Same flow as AddMeasurementHistogram but for measurement plot entries; it also stores the
    /// entry's x-axis and does not store a bins count.
    /// </summary>
    public void AddMeasurementPlot(string chartId, bool isNewChart, TExpressionData expressionData, IMeasurementInfo argMeasurements,
        MeasurementPlotInfo plotInfo, out int exprNum, out SimulationResultType resultType)
    {
        exprNum = UpdateExpressionsAndConfig(chartId,
            outputExpressions =>
            {
                int modifiedExpression = -1;
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // For a new chart the plot lists of all expressions are emptied first, so only
                    // the entry added below remains.
                    if (isNewChart)
                        outputExpression.MeasPlotInfoList.Clear();
                    if (ExpressionsEqual(outputExpression, expressionData, argMeasurements))
                    {
                        modifiedExpression = outputExpressions.IndexOf(outputExpression);
                        outputExpression.MeasPlotInfoList.Add(plotInfo);
                    }
                }
                return modifiedExpression;
            },
            (config, paramNamePrefix, modifiedExprNum, outputExpressions) =>
            {
                // Only parameters containing the measurement-plot keyword are removed for a new
                // chart; histogram and other expression parameters are kept.
                StringBuilder builder = isNewChart
                    ? Utils.RemoveExpressionParamsByKeyword(config, paramNamePrefix, "_MeasurementPlot_")
                    : new StringBuilder(config);
                // The entry just added is the last in the list, so count minus one gives its
                // parameter index.
                string infoIndex = (outputExpressions[modifiedExprNum].MeasPlotInfoList.Count - 1).ToString();
                string exprIndex = modifiedExprNum.ToString();
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_ChartId", infoIndex, chartId);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_MeasNum", infoIndex, plotInfo.MeasNum.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_Name", infoIndex, plotInfo.Name);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_Units", infoIndex, plotInfo.Units);
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_Plot", infoIndex, plotInfo.Plot.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_Axis", infoIndex, plotInfo.Axis.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_Color", infoIndex, plotInfo.Color.ToString());
                Utils.AppendExpressionParam(builder, paramNamePrefix, exprIndex, "MeasurementPlot_XAxis", infoIndex, plotInfo.XAxis);
                return builder.ToString();
            }, out resultType);
    }

    /// <summary>
    /// Uses the single-action overload, so the chart kind is not checked.
    /// </summary>
    public void AddMeasurementSensitivity(string chartId, TExpressionData expressionData, IMeasurementInfo argMeasurements,
        MeasurementSensInfo sensInfo)
    {
        ChangeExpressions(chartId,
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    if (ExpressionsEqual(outputExpression, expressionData, argMeasurements))
                    {
                        // All expressions lose their sensitivity entry before the match gets
                        // sensInfo, so at most one expression holds one; with several matches the
                        // last match keeps it.
                        outputExpressions.ForEach(x => x.MeasSensInfo = null);
                        outputExpression.MeasSensInfo = sensInfo;
                    }
                }
            });
    }
    
    /// <summary>
    /// The default action is null, so for a chart that is neither a histogram nor a plot
    /// measurement chart nothing is changed.
    /// </summary>
    public void RemoveChart(string chartId)
    {
        ChangeExpressions(chartId, 
            outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    // Entries are removed by their stored chart id, on every expression of the
                    // result.
                    outputExpression.MeasHistoInfoList.RemoveAll(x => x.ChartId == chartId);
                }
            }, outputExpressions =>
            {
                foreach (OutputExpression outputExpression in outputExpressions)
                {
                    outputExpression.MeasPlotInfoList.RemoveAll(x => x.ChartId == chartId);
                }
            }, null);
    }

    /// <summary>
    /// Clears sensitivity info only where it belongs to this chart; other expressions keep theirs.
    /// </summary>
    public void RemoveSensitivityChart(string chartId)
    {
        ChangeExpressions(chartId, outputExpressions =>
        {
            foreach (OutputExpression outputExpression in outputExpressions)
            {
                if (outputExpression.MeasSensInfo?.ChartId == chartId)
                    outputExpression.MeasSensInfo = null;
            }
        });
    }

    #region Private helper functions

    /// <summary>
    /// Picks one action by chart kind with histogram first, then plot, then default. A chart whose
    /// kind has a null action falls through to the next check, and an unknown or missing chart gets
    /// the default action; if that is null as well, nothing runs.
    /// </summary>
    private void ChangeExpressions(string chartId, Action<List<OutputExpression>> measHistoAction,
        Action<List<OutputExpression>>? measPlotAction, Action<List<OutputExpression>>? defaultAction)
    {
        GetChartInfo(chartId, out bool isMeasHistoChart, out bool isMeasPlotChart);
        if (isMeasHistoChart && measHistoAction != null)
        {
            ChangeExpressions(chartId, measHistoAction);
        }
        else if (isMeasPlotChart && measPlotAction != null)
        {
            ChangeExpressions(chartId, measPlotAction);
        }
        else if (defaultAction != null)
        {
            ChangeExpressions(chartId, defaultAction);
        }
    }
    
    /// <summary>
    /// Loads the result config into a model, lets processExpressions edit that model's expression
    /// list and serializes the model back. It returns with nothing changed when the chart belongs
    /// to no result or AnalysisViewModel is unset.
    /// </summary>
    public void ChangeExpressions(string chartId, Action<List<OutputExpression>> processExpressions)
    {
        // Read before the switch because current results mirror their edits into this project
        // config; when it is null only the result's own config is saved.
        ProjectConfig? projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
        ResultConfig? resultConfig = GetResultConfigByChartId(chartId);
        if (resultConfig == null || AnalysisViewModel == null)
            return;

        // A fresh model whose setup step backs the stored-result view models, so a result that is
        // not current is edited on a throwaway copy and reaches storage only through the saved
        // config text.
        SimulationModel model = new SimulationModel
        {
            CurrentDataSource = DataSource.Document,
            VerificationStep = new VerificationModel(),
            PreparationStep = new PreparationModel(),
            AnalysisSetupStep = AnalysisModelsConstructor.CreateAnalysisSetupModel(),
            ResultsStep = new SimulationResultsModel()
        };

        string config = resultConfig.Config;
        // Decides whether the live view model from AnalysisViewModel is edited; for the current
        // result the result's config is loaded into that live model, so the screen shows the
        // edited state afterward.
        bool isCurrentResult = IsCurrentResult(resultConfig);
        var resultType = Utils.GetResultTypeByName(resultConfig.Type);
        switch (resultType)
        {
            case SimulationResultType.DCSweep:
                DCSweep inputDcSweep = model.AnalysisSetupStep.DcSweep;
                DCSweepViewModel storedDcSweepViewModel = new DCSweepViewModel(inputDcSweep, model, Repository);
                DCSweepViewModel dcSweepViewModel = AnalysisViewModel.DcSweepSimulation;
                DCSweepViewModel viewModel = isCurrentResult
                    ? dcSweepViewModel
                    : storedDcSweepViewModel;
                // Load must come before the action so the list it edits reflects the stored config
                // and not the fresh or live defaults.
                AnalysisConfig.SetDc(ref config, viewModel.Model, ParamSaveLoadType.Load);

                // For a stored result the list comes from the fresh setup model that the stored
                // view model was built on.
                var outputExpressionsDc = isCurrentResult
                    ? viewModel.Model.OutputExpressions
                    : inputDcSweep.OutputExpressions;
                processExpressions.Invoke(outputExpressionsDc);

                // Refreshes the view model from the edited list without raising change events; the
                // DC branch alone also refreshes parameters.
                viewModel.UpdateExpressionsSuppressChangedEvent();
                viewModel.UpdateParametersSuppressChangedEvent();
                // Saving serializes the edited model back into the local copy, which is written to
                // the result config after the switch.
                AnalysisConfig.SetDc(ref config, viewModel.Model, ParamSaveLoadType.Save);

                if (isCurrentResult && projectConfig != null)
                {
                    // The active config string for the current data source gets the same save, so
                    // the next load of the analysis setup sees the edit too.
                    string data = GlobalConfig.GetConfigString(projectConfig, SchDocument, CurrentDataSource);
                    AnalysisConfig.SetDc(ref data, viewModel.Model, ParamSaveLoadType.Save);
                    GlobalConfig.SetConfigString(projectConfig, SchDocument, CurrentDataSource, data);
                }
                break;

            case SimulationResultType.Transient:
                Transient inputTransient = model.AnalysisSetupStep.Transient;
                TransientViewModel storedTransientViewModel = new TransientViewModel(inputTransient, model, Repository);
                TransientViewModel transientViewModel = AnalysisViewModel.TransientSimulation;
                TransientViewModel tranViewModel = isCurrentResult
                    ? transientViewModel
                    : storedTransientViewModel;
                AnalysisConfig.SetTran(ref config, tranViewModel.Model, ParamSaveLoadType.Load);

                var outputExpressionsTran = isCurrentResult
                    ? tranViewModel.Model.OutputExpressions
                    : inputTransient.OutputExpressions;
                processExpressions.Invoke(outputExpressionsTran);

                tranViewModel.UpdateExpressionsSuppressChangedEvent();
                AnalysisConfig.SetTran(ref config, tranViewModel.Model, ParamSaveLoadType.Save);
                
                if (isCurrentResult && projectConfig != null)
                {
                    string data = GlobalConfig.GetConfigString(projectConfig, SchDocument,CurrentDataSource);
                    AnalysisConfig.SetTran(ref data, tranViewModel.Model, ParamSaveLoadType.Save);
                    GlobalConfig.SetConfigString(projectConfig, SchDocument, CurrentDataSource, data);
                }
                break;

            case SimulationResultType.ACSweep:
                ACSweep inputAcSweep = model.AnalysisSetupStep.AcSweep;
                ACSweepViewModel storedAcSweepViewModel = new ACSweepViewModel(inputAcSweep, model, Repository);
                ACSweepViewModel acSweepViewModel = AnalysisViewModel.AcSweepSimulation;
                ACSweepViewModel acViewModel = isCurrentResult
                    ? acSweepViewModel
                    : storedAcSweepViewModel;
                AnalysisConfig.SetAc(ref config, acViewModel.Model, ParamSaveLoadType.Load);

                var outputExpressionsAc = isCurrentResult
                    ? acViewModel.Model.OutputExpressions
                    : inputAcSweep.OutputExpressions;
                processExpressions.Invoke(outputExpressionsAc);

                acViewModel.UpdateExpressionsSuppressChangedEvent();
                AnalysisConfig.SetAc(ref config, acViewModel.Model, ParamSaveLoadType.Save);

                if (isCurrentResult && projectConfig != null)
                {
                    string data = GlobalConfig.GetConfigString(projectConfig, SchDocument, CurrentDataSource);
                    AnalysisConfig.SetAc(ref data, acViewModel.Model, ParamSaveLoadType.Save);
                    GlobalConfig.SetConfigString(projectConfig, SchDocument, CurrentDataSource, data);
                }
                break;
        }
        // Result types other than the three handled fall past the switch and write the config back
        // as it was read.
        resultConfig.Config = config;

        // Called after every successful edit, whichever result type was handled.
        GlobalConfig.SetProjectConfigModified(SchDocument, false);
    }
    
    /// <summary>
    /// Returns the expression list to edit and the parameter prefix for the result type. For a
    /// current result it is the live model's list, so edits show immediately; otherwise it is
    /// parsed from the config into a new setup model. Unhandled types give null and an empty
    /// prefix.
    /// </summary>
    private List<OutputExpression>? GetOutputExpressionsForResultType(SimulationResultType resultType, string config, 
        bool isCurrentResult, out string paramNamePrefix)
    {
        List<OutputExpression>? outputExpressions = null;
        paramNamePrefix = string.Empty;
        switch (resultType)
        {
            case SimulationResultType.DCSweep:
                if (isCurrentResult)
                {
                    // The null-forgiving operator relies on the caller having already returned
                    // when AnalysisViewModel is null.
                    outputExpressions = AnalysisViewModel!.DcSweepSimulation.Model.OutputExpressions;
                }
                else
                {
                    var analysisSetupStep = AnalysisModelsConstructor.CreateAnalysisSetupModel();
                    AnalysisConfig.LoadDcExpressions(config, analysisSetupStep.DcSweep);
                    outputExpressions = analysisSetupStep.DcSweep.OutputExpressions;
                }
                paramNamePrefix = "DC_Variable";
                break;
            
            case SimulationResultType.Transient:
                if (isCurrentResult)
                {
                    outputExpressions = AnalysisViewModel!.TransientSimulation.Model.OutputExpressions;
                }
                else
                {
                    var analysisSetupStep = AnalysisModelsConstructor.CreateAnalysisSetupModel();
                    AnalysisConfig.LoadTranExpressions(config, analysisSetupStep.Transient);
                    outputExpressions = analysisSetupStep.Transient.OutputExpressions;
                }
                paramNamePrefix = "TRAN_Variable";
                break;

            case SimulationResultType.ACSweep:
                if (isCurrentResult)
                {
                    outputExpressions = AnalysisViewModel!.AcSweepSimulation.Model.OutputExpressions;
                }
                else
                {
                    var analysisSetupStep = AnalysisModelsConstructor.CreateAnalysisSetupModel();
                    AnalysisConfig.LoadAcExpressions(config, analysisSetupStep.AcSweep);
                    outputExpressions = analysisSetupStep.AcSweep.OutputExpressions;
                }
                paramNamePrefix = "AC_Variable";
                break;
        }

        return outputExpressions;
    }

    /// <summary>
    /// Runs exprUpdate on the expression list and, if it reports an index, runs configUpdate on the
    /// result config and on the active config string. It returns -1 when the chart has no result,
    /// AnalysisViewModel is unset, the type is unhandled or nothing matched.
    /// </summary>
    private int UpdateExpressionsAndConfig(string chartId, Func<List<OutputExpression>, int> exprUpdate,
        Func<string, string, int, List<OutputExpression>, string> configUpdate, out SimulationResultType resultType)
    {
        resultType = SimulationResultType.None;
        ResultConfig? resultConfig = GetResultConfigByChartId(chartId);
        if (resultConfig == null || AnalysisViewModel == null)
            return -1;
        
        bool isCurrentResult = IsCurrentResult(resultConfig);
        resultType = Utils.GetResultTypeByName(resultConfig.Type);
        List<OutputExpression>? outputExpressions = GetOutputExpressionsForResultType(resultType, resultConfig.Config, isCurrentResult, out string paramNamePrefix);
        if (outputExpressions == null)
            return -1;

        // The -1 guard keeps configUpdate from indexing the list with -1 when no expression
        // matched.
        int modifiedExpression = exprUpdate.Invoke(outputExpressions);
        if (modifiedExpression == -1)
            return -1;

        // The config text is rewritten from the list edited above; for a result that is not
        // current this text is the only place the change is kept.
        resultConfig.Config = configUpdate.Invoke(resultConfig.Config, paramNamePrefix, modifiedExpression, outputExpressions);
        
        var projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
        if (isCurrentResult && projectConfig != null)
        {
            string data = GlobalConfig.GetConfigString(projectConfig, SchDocument, CurrentDataSource);
            // The same update runs on the active config string so it stays in step with the live
            // model that exprUpdate already edited.
            data = configUpdate.Invoke(data, paramNamePrefix, modifiedExpression, outputExpressions);
            GlobalConfig.SetConfigString(projectConfig, SchDocument, CurrentDataSource, data);
        }
        
        GlobalConfig.SetProjectConfigModified(SchDocument, false);
        // Only a current result reports its index, since for a stored result the edited list was a
        // throwaway copy.
        return isCurrentResult ? modifiedExpression : -1;
    }

    /// <summary>
    /// Searches the project's own results first, then each document's results in order, and returns
    /// the first result with a chart of this id, or null when there is no project config or no
    /// match.
    /// </summary>
    private ResultConfig? GetResultConfigByChartId(string chartId)
    {
        var projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
        if (projectConfig == null)
            return null;
        var config = GetResultConfigByChartId(projectConfig.Results, chartId);
        if (config != null)
            return config;
        
        foreach (DocumentConfig document in projectConfig.Documents)
        {
            config = GetResultConfigByChartId(document.Results, chartId);
            if (config != null)
                return config;
        }
        
        return null;
    }

    private ResultConfig? GetResultConfigByChartId(List<ResultConfig> results, string chartId)
    {
        // Chart ids are compared case-insensitively, so the first result holding such a chart
        // wins.
        return results.FirstOrDefault(result =>
            result.Charts.Exists(x => string.Equals(x.Id, chartId, StringComparison.OrdinalIgnoreCase)));
    }
    
    /// <summary>
    /// Checks if the given result is resulted from the latest simulation
    /// </summary>
    private bool IsCurrentResult(ResultConfig resultConfig)
    {
        // Reads LaunchDate from the active config string for the current data source; a result
        // counts as current when its own date parses to the same value.
        Utils.GetParamValue(GlobalConfig.GetConfigString(GlobalConfig.GetProjectConfig(SchDocument), SchDocument, CurrentDataSource), "LaunchDate", out var currentSimulationDateStr, true);
        DateTimeOffset currentSimulationDate = Utils.DateFromString(currentSimulationDateStr);
        return Utils.DateFromString(resultConfig?.Date) == currentSimulationDate;
    }

    /// <summary>
    /// Matches on plot, axis, measurement count, both expression strings, name and each
    /// measurement, but not on units or color. The count check comes before MeasurementListsEqual,
    /// which walks only the stored list and relies on the counts already being equal.
    /// </summary>
    private bool ExpressionsEqual(OutputExpression expr, TExpressionData exprData, IMeasurementInfo measurementData)
    {
        return expr.Plot == exprData.PlotIndex
               && expr.Axis == exprData.AxisIndex
               && expr.Measurements.Count == exprData.MeasNum
               && ExpressionStringsEqual(expr.ExpressionX, exprData.ExpressionX)
               && ExpressionStringsEqual(expr.ExpressionY, exprData.ExpressionY) 
               && ExpressionStringsEqual(expr.Name, exprData.Name)
               && MeasurementListsEqual(expr.Measurements, measurementData);
    }

    /// <summary>
    /// Case-insensitive, and null counts as equal to empty. For example null and "" match, and
    /// "V(out)" matches "v(OUT)".
    /// </summary>
    private bool ExpressionStringsEqual(string a, string b)
    {
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase) 
               || string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b);
    }

    /// <summary>
    /// Compares each stored measurement with the same-index entry of measurementData by parameter
    /// count, name, type and each parameter value, and stops at the first mismatch. An empty stored
    /// list always gives true.
    /// </summary>
    private bool MeasurementListsEqual(List<Measurement> measurements, IMeasurementInfo measurementData)
    {
        bool isEqual = true;
        for (int i = 0; i < measurements.Count && isEqual; i++)
        {
            Measurement measurement = measurements[i];
            TMeasurementData data = measurementData.GetMeasurementData(i);
            isEqual &= measurement.Parameters.Count == data.ParamsNum
                       && ExpressionStringsEqual(measurement.Name, data.Name) 
                       && ExpressionStringsEqual(measurement.Type, data.TypeName);
            // Runs only while the counts above agreed, so index j is within the stored parameter
            // list.
            for (int j = 0; j < data.ParamsNum && isEqual; j++)
            {
                isEqual &= ExpressionStringsEqual(measurement.Parameters[j].Value.Value, measurementData.GetMeasurementParam(i, j));
            }
        }
        return isEqual;
    }

    /// <summary>
    /// Matches on plot, axis and name only, so several entries can match the same expression data.
    /// </summary>
    private bool MeasurementHistoInfoEqual(MeasurementHistoInfo info, TExpressionData exprData)
    {
        return info.Plot == exprData.PlotIndex
               && info.Axis == exprData.AxisIndex
               && ExpressionStringsEqual(info.Name, exprData.Name);
    }
    
    private bool MeasurementPlotInfoEqual(MeasurementPlotInfo info, TExpressionData exprData)
    {
        return info.Plot == exprData.PlotIndex
               && info.Axis == exprData.AxisIndex
               && ExpressionStringsEqual(info.Name, exprData.Name);
    }
    
    /// <summary>
    /// Looks up the chart in the loaded SDF document, first among visible charts by id and then
    /// among hidden charts by unique id. A missing document or chart gives false for both flags,
    /// and callers then take the default action.
    /// </summary>
    private void GetChartInfo(string chartId, out bool isMeasHistoChart, out bool isMeasPlotChart)
    {
        IChartCollection? charts = SdfUtils.GetLoadedSdfDocument(SchDocument)?.GetProperty_ChartCollection() as IChartCollection;
        IChart? chart = charts?.GetProperty_ChartById(chartId);
        
        if (chart == null)
        {
            // When charts is null the count is a null int, so the comparison is false and the loop
            // does not run.
            for (int i = 0; i < charts?.GetProperty_HiddenChartCount(); i++)
            {
                var hiddenChart = charts.GetProperty_HiddenChart(i);
                // Unlike the result lookup, this id comparison is ordinal and case-sensitive.
                if (hiddenChart?.GetProperty_UniqueId() == chartId)
                {
                    chart = hiddenChart;
                    break;
                }
            }
        }
        
        isMeasHistoChart = chart?.GetProperty_IsMeasurementHistogramChart() ?? false;
        isMeasPlotChart = chart?.GetProperty_IsMeasurementPlotChart() ?? false;
    }
    #endregion
}
