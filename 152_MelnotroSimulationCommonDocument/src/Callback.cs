/*
 * Turns calls from the simulation view and charting side into work for the active simulation
 * dashboard view model, which is fetched again on each call through GetActiveSimulationDashboard.
 * When no dashboard is active, every forwarding call does nothing and GetActiveChart returns null.
 * Native inputs are converted into managed lists and info objects before they are forwarded:
 * arrays of UTF-16 string pointers, an int array of wave types and a bit-flag word. The class
 * holds no state. CreateConfigDocument and the two notification getters work without any
 * dashboard.
 */
#region Using directives

using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Simulation.Common.BasicTypes.Configuration;
using BasicTypes;
using Melnotro.Simulation.Common.DocumentViews;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.ViewModels;
using RT_ClientServerInterface;
using SDFInterfaces;

#endregion

namespace Melnotro.Simulation.Common.DocumentViews;

public class Callback : ISimSupportCallback, IWaveChangesCallback, IEditExpressionCallback, IChartCallback
{
    #region ISimSupportCallback implementation

    /// <summary>
    /// Builds a new XML-backed config document from the module, kind and file name, with no
    /// dashboard involved.
    /// </summary>
    public IServerDocument CreateConfigDocument(IServerModule serverModule, string kind, string filename)
    {
        return new XmlConfigDocument(serverModule, kind, filename);
    }

    /// <summary>
    /// The dashboard notification enum value is passed as its int code, which is the form the view
    /// notification takes.
    /// </summary>
    public IViewNotification GetEditParametersNotification()
    {
        return new DXP.ViewNotification((int)SimulationDashboardViewModel.EDashboardViewNotification
            .EditSourceParameters);
    }

    public IViewNotification GetRunAllAnalyzesNotification()
    {
        return new DXP.ViewNotification((int)SimulationDashboardViewModel.EDashboardViewNotification.RunAnalysis);
    }

    /// <summary>
    ///     Add Expression into Sim View list. Expression Data and Measurements will be added.
    /// </summary>
    public void AddExpression(string argChartId, TExpressionData argExpressionData, IMeasurementInfo argMeasurements)
    {
        // The null-conditional drops the call when no dashboard is active, so the caller gets no
        // sign that nothing was added.
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddExpression(
            argChartId, argExpressionData, argMeasurements);
    }

    #endregion

    #region IWaveChangesCallback implementation

    public void SetExpression(string argChartId,
        TExpressionData argOldExpressionData,
        TExpressionData argNewExpressionData,
        IMeasurementInfo argOldMeasurements,
        IMeasurementInfo argNewMeasurements)
    {
        // The old and new expression data and measurements are both passed on, so the dashboard
        // can locate the existing entry and replace it.
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorSetExpression(argChartId,
            argOldExpressionData, argNewExpressionData, argOldMeasurements, argNewMeasurements);
    }

    public void RemoveExpression(string chartId, TExpressionData argExpressionData, IMeasurementInfo argMeasurements)
    {
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorRemoveExpression(
            chartId, argExpressionData, argMeasurements);
    }

    public void MovePlot(string chartId, int from, int to)
    {
        // The from and to indexes are passed on unchecked, so any range checking is left to the
        // dashboard.
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorMovePlot(chartId, from, to);
    }

    public void RemovePlot(string chartId, int index)
    {
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorRemovePlot(chartId, index);
    }

    #endregion

    #region IEditExpressionCallback implementation

    public bool ShowEditExpressionWindow(ref TExpressionData argData,
        IMeasurementInfo argMeasInf,
        IEditMeasurements argMeasEditor,
        nint argWaves,
        nint argWaveTypes,
        int argWavesNum,
        bool argComplex,
        int argTotalPlots,
        int argTotalAxes,
        string argCaption,
        int flags)
    {
        var wavesNames = new List<string>();
        var wavesTypes = new List<TVariableType>();

        // Both native arrays are read in step and must each hold at least argWavesNum entries: one
        // pointer per wave name and one 32-bit type code per wave.
        for (var i = 0; i < argWavesNum; ++i)
        {
            // The offset steps by the pointer size; for example, on a 64-bit process entry i = 2
            // is read at byte 16 of argWaves.
            var ptr = Marshal.ReadIntPtr(argWaves, Marshal.SizeOf(typeof(nint)) * i);
            wavesNames.Add(Marshal.PtrToStringUni(ptr));

            // The type array steps by 4 bytes, so entry 2 is at byte 8, and the raw int is cast
            // straight to TVariableType.
            var type = Marshal.ReadInt32(argWaveTypes, Marshal.SizeOf(typeof(int)) * i);
            wavesTypes.Add((TVariableType)type);
        }

        var measurements = new List<Measurement>();
        // Builds the managed measurement list from the first argData.MeasNum entries of the native
        // measurement info, so the window starts with the current measurements.
        MeasurementUtils.FillMeasurementList(argData.MeasNum, argMeasInf, measurements);

        var simulationDashboardViewModel = SimulationDashboardViewModel.GetActiveSimulationDashboard();

        // Each flag bit shows or hides one add or generate button; for example, flags holding only
        // the test-bench bit give false, true, false.
        var generateSignalWithSource = (flags & (int)EFlags.cfShowGenerateSignalWithSourceButton) != 0;
        var isTestBenchInUse = (flags & (int)EFlags.cfShowAddFromTestBenchButton) != 0;
        var isOtherSimulatorInUse = (flags & (int)EFlags.cfShowAddFromOtherSimulatorButton) != 0;

        // A null dashboard makes the comparison null == true, so the result is false, exactly as
        // if the user had cancelled.
        var res = simulationDashboardViewModel?.ShowEditExpressionWindow(ref argData, measurements, wavesNames,
            wavesTypes, argComplex, argTotalPlots, argTotalAxes, argCaption, generateSignalWithSource,
            isTestBenchInUse, isOtherSimulatorInUse) == true;

        if (res)
        {
            // After a confirmed edit, MeasNum is reset to the edited list's length and the list is
            // written back through argMeasEditor, so the native side and argData agree on the
            // count.
            argData.MeasNum = measurements.Count;
            MeasurementUtils.SendMeasurementsToSimView(measurements, argMeasEditor);
        }

        return res;
    }

    #endregion

    public IChart GetActiveChart(string argChartName)
    {
        // Returns null when no dashboard is active.
        return SimulationDashboardViewModel.GetActiveSimulationDashboard()?.GetActiveChart(argChartName);
    }

    /// <summary>
    ///     Add Measurement Histogram into Sim View list for certain expression.
    /// </summary>
    public void AddMeasurementHistogram(string argChartId,
        string argNewChartId,
        TExpressionData argExpressionData,
        IMeasurementInfo argMeasurements,
        int argMeasNum,
        string argName,
        string argUnits,
        int argPlotNum,
        int argAxisNum,
        int argColor,
        int argBinsCount)
    {
        // argNewChartId names the histogram chart being created, while argChartId names the chart
        // that holds the expression.
        var measurementHistoInfo = new MeasurementHistoInfo
            {
                ChartId = argNewChartId,
                MeasNum = argMeasNum,
                Name = argName,
                Units = argUnits,
                Plot = argPlotNum,
                Axis = argAxisNum,
                Color = (uint)argColor,
                BinsNumber = argBinsCount
            }
            ;

        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddMeasurementHistogram(
            argChartId, argNewChartId, argExpressionData, argMeasurements, measurementHistoInfo);
    }

    /// <summary>
    ///     Add Measurement Plot into Sim View list for certain expression.
    /// </summary>
    public void AddMeasurementPlot(string argChartId,
        string argNewChartId,
        TExpressionData argExpressionData,
        IMeasurementInfo argMeasurements,
        int argMeasNum,
        string argName,
        string argUnits,
        int argPlotNum,
        int argAxisNum,
        int argColor,
        string argXAxisName,
        int argParamsNum,
        nint argParameters, nint argValues)
    {
        // The int colour is cast to uint, which keeps its bit pattern in the default unchecked
        // context, so -1 becomes 0xFFFFFFFF.
        var measurementPlotInfo = new MeasurementPlotInfo
        {
            ChartId = argNewChartId,
            MeasNum = argMeasNum,
            Name = argName,
            Units = argUnits,
            Plot = argPlotNum,
            Axis = argAxisNum,
            Color = (uint)argColor,
            XAxis = argXAxisName
        };

        // Both native arrays are read with the same count and paired by index, so argParameters[i]
        // is the name for argValues[i].
        var parameters = GetUnicodeStringsFromPointer(argParameters, argParamsNum).ToList(); 
        var values = GetUnicodeStringsFromPointer(argValues, argParamsNum).ToList();

        // When argParamsNum is 0, the helper yields nothing and the plot is forwarded with no
        // parameters.
        for (var i = 0; i < argParamsNum; i++)
        {
            var measurementPlotInfoParameter = new MeasurementPlotInfoParameter
            {
                Name = parameters[i],
                Value = values[i]
            };

            measurementPlotInfo.Parameters.Add(measurementPlotInfoParameter);
        }

        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddMeasurementPlot(
            argChartId, argNewChartId, argExpressionData, argMeasurements, measurementPlotInfo);
    }

    public void AddMeasurementTable(string argChartId, string argNewChartId)
    {
        // Only the two chart ids are passed; the table is not tied to any expression or
        // measurement.
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddMeasurementTable(argChartId,
            argNewChartId);
    }

    /// <summary>
    ///     Add Measurement sensitivity list into Sim View list for certain expression.
    /// </summary>
    public void AddMeasurementSensitivityTable(string argChartId,
        string argNewChartId,
        TExpressionData argExpressionData,
        IMeasurementInfo argMeasurements,
        int argMeasNum)
    {
        // A sensitivity table records only its new chart id and the measurement index.
        var measurementSensInfo = new MeasurementSensInfo
            {ChartId = argNewChartId, MeasNum = argMeasNum}
            ;

        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddMeasurementSensitivity(
            argChartId, argNewChartId, argExpressionData, argMeasurements, measurementSensInfo);
    }

    public void AddSmokeTable(string argChartId, string argNewChartId)
    {
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorAddSmokeTable(argChartId,
            argNewChartId);
    }

    public void RemoveChart(string argChartId)
    {
        // Removes the chart by id; with no active dashboard, nothing is removed.
        SimulationDashboardViewModel.GetActiveSimulationDashboard()?.PostprocessorRemoveChart(argChartId);
    }


    #region Helpers

    /// <summary>
    /// A lazy iterator: nothing is read until it is enumerated, which the callers force with
    /// ToList.
    /// </summary>
    private IEnumerable<string> GetUnicodeStringsFromPointer(nint pointer, int count)
    {
        // An empty request returns without touching the pointer, so a null array is accepted when
        // count is 0.
        if (count == 0)
        {
            yield break;
        }

        var ptrs = new nint[count];

        // Copies all count native pointers into a managed array first, then turns each one into a
        // string.
        Marshal.Copy(pointer, ptrs, 0, count);

        for (var i = 0; i < count; ++i)
        {
            // Each element is read as a null-terminated UTF-16 string.
            yield return Marshal.PtrToStringUni(ptrs[i]);
        }
    } 

    #endregion
}
