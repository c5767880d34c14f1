/*
 * Defines an abstract document that owns one chart collection and turns menu and scripting
 * commands into operations on the active chart, its plots, waves, cursors and the collection's
 * view manager. The constructor builds the collection first, then adds the graphical view over it,
 * then lets an externally loaded registry add or replace views. FileLoad and FileSave move the
 * collection through binary SDF files and reset its modified flag. Most command methods read the
 * active chart, return quietly when nothing applies, act, then repaint and mark the collection
 * modified. CheckProcess mirrors those guards to set each command's enabled, checked and visible
 * state.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Drawing.Printing;
using BasicTypes;
using DXP;
using EDP;
using RT_ClientServerInterface;
using Rt_SimView;
using SDFInterfaces;

namespace SimView
{
    /// <summary>
    /// Serves both as a host document and as the command target for the simulation view, so every
    /// public command takes a StringBuilder of parameters even when it ignores them.
    /// </summary>
    public abstract class TAbstractSimViewDocument : DXP.ServerDocument, IDisposable, SDFInterfaces.ISimViewCommands, SDFInterfaces.ISDFDocument, Rt_SimView.ISimViewDocument
    {
        /// <summary>
        /// Shared by every member; created in the constructor before any view exists and set to
        /// null by Dispose, after which GetModified reports false.
        /// </summary>
        private SDFInterfaces.IChartCollection charts = null;

        public TAbstractSimViewDocument(RT_ClientServerInterface.IServerModule argServerModule, string argKind, string argFileName) : base(argServerModule, argKind, argFileName)
        {
            // The collection must exist before CreateViews, because the graphical view is built
            // with it and the external registry may query the document during Init.
            charts = new TChartCollection(this);
            CreateViews();
        }

        private void CreateViews()
        {
            // The built-in graphical view is added first so that a same-named view from the
            // external registry can replace it in RegisterExternalDocumentViews.
            AddView(ImportFunctions.CreateSDFGraphicalView(this, charts));
            RegisterExternalDocumentViews();
        }

        public override void SetBeingClosed(bool argValue)
        {
            // The base state is updated first; chart setups are deleted only on the transition
            // into closing, not when the flag is cleared.
            base.SetBeingClosed(argValue);
            if (argValue)
                OnClosing();
        }

        private void OnClosing()
        {
            // Stored chart setups are keyed by the document's file name, so this must run while
            // GetFileName still returns the document's path.
            charts.Delete_ChartSetups(GetFileName());
        }

        public virtual void Dispose()
        {
            // Walks the views from last to first so that removing one does not shift the indices
            // still to be visited; walking forward would skip every other view.
            for (int count = GetCount() - 1; count >= 0; --count)
            {
                {
                    var view = GetView(count);
                    RemoveView(view);
                    IDisposable tempIDisposable;
                    // Views are removed from the document before disposal, and only those
                    // implementing IDisposable are disposed.
                    if ((tempIDisposable = view as IDisposable) != null)
                    {
                        tempIDisposable.Dispose();
                    }
                }
            }
            // Clearing the collection makes GetModified fall back to false; the command methods
            // dereference this field directly and are not meant to run after Dispose.
            charts = null;
        }

        private void RegisterExternalDocumentViews()
        {
            IServerDocumentViewRegistry serverDocumentViewRegistry;
            // Loads the registry interface from an entry type in an assembly under the
            // DocumentViews folder; when it cannot be obtained the out value is null and the
            // document keeps only its built-in view.
            Utils.GetInterfaceFromAssembly<IServerDocumentViewRegistry>(@"DocumentViews\Melnotro.SimData.DocumentViews.dll", "Melnotro.SIMDATA.DocumentViews.Entry", out serverDocumentViewRegistry);
            if (serverDocumentViewRegistry == null)
                return;
            // The registry must be initialised with the client and this document before Count and
            // Get are called.
            serverDocumentViewRegistry.Init(DXP.GlobalVars.Client, (IServerDocument)this);
            int viewCount = serverDocumentViewRegistry.Count();
            for (int index = 0; index < viewCount; ++index)
            {
                IServerDocumentView serverDocumentView = serverDocumentViewRegistry.Get(index);
                // A view already registered under the same name is removed first, so the external
                // view replaces it instead of appearing twice.
                IServerDocumentView viewByName = GetViewByName(serverDocumentView?.GetViewName());
                RemoveView(viewByName);
                AddView(serverDocumentView);
            }
        }

        // ISimViewCommands

        protected override bool FileLoad()
        {
            // Returns false for a file the client does not report as existing; the document still
            // opens, just with an empty collection.
            bool ret = false;
            String fileName = GetFileName();
            if (DXP.GlobalVars.Client.GetClientAPI().ExistSpecific(fileName))
            {
                ret = FileIOFunctions.Load_BinarySDF(fileName, charts);
            }
            // The full update, the cleared modified flag and the fully-loaded flag are applied
            // whether or not anything was read, so a new or failed load leaves a consistent,
            // unmodified, empty state.
            charts.GetProperty_ViewManager().FullUpdate();
            // Cleared after the update because populating the charts during load or refresh can
            // raise the modified flag.
            charts.SetProperty_Modified(false);
            charts.SetProperty_FullyLoaded(true);
            return ret;
        }

        protected override bool FileSave(String argKind)
        {
            // The argKind value is not used; the file is always written in the binary SDF format
            // to the document's own path.
            FileIOFunctions.Save_BinarySDF(GetFileName(), charts);
            // Cleared after writing so GetModified reports false until the next edit.
            charts.SetProperty_Modified(false);
            return true;
        }

        public override bool GetModified()
        {
            // Null-conditional because Dispose sets the collection to null; a disposed document
            // reports as unmodified.
            return charts?.GetProperty_Modified() ?? false;
        }

        public String GetProperty_DocumentName()
        {
            return GetFileName();
        }

        public object GetProperty_ChartCollection()
        {
            ISimViewChartCollection result;
            // Exposes the collection through ISimViewChartCollection, as obtained by
            // Utils.Supports, but typed as object for the caller.
            Utils.Supports<ISimViewChartCollection>(charts, out result);
            return result;
        }

        /// <summary>
        /// Common back end of the three export commands: either shows the save-as-text dialog
        /// seeded with a suggested name, or uses the given file name directly with default options.
        /// </summary>
        private void ExportWaveforms(SDFInterfaces.IWaveList argWavesList, String argFileName, Boolean argShowSaveDialog, SDFInterfaces.TExportType argExportType)
        {
            SDFInterfaces.TSaveWaveAsTextOptions saveAsTextOptions = new TSaveWaveAsTextOptions();
            // An empty list returns before any dialog is shown, so the user is never asked for a
            // file that would not be written.
            if (argWavesList.GetCount() == 0)
                return;
            if (argShowSaveDialog)
            {
                String path = String.Empty;
                // Pos returns 0 when the name has no backslash, so only a bare name gets a folder
                // prefixed; for a document at C:\proj\a.sdf and name Chart1 the dialog is seeded
                // with C:\proj\Chart1.
                if (StringUtils.Pos(@"\", argFileName, 1) == 0)
                {   // FileName should not be full path if save as dialog is to be shown.
                    path = GetFileName();
                    if (!String.IsNullOrEmpty(path))
                        path = StringUtils.LeftStr(path, StringUtils.LastDelimiter('\\', path));
                }
                // A cancelled dialog aborts the export; otherwise its result replaces the default
                // options created above.
                if (!ImportFunctions.ShowSaveWaveAsTextOptionsDialog(path + argFileName, argExportType, out saveAsTextOptions)) //SaveAsText with options
                    return;
            }
            else
            {
                saveAsTextOptions.Filename = argFileName;
                // Without a dialog the delimiter follows the current culture's list separator, for
                // example a comma in en-US and a semicolon in many European cultures.
                saveAsTextOptions.Delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            }
            // The writer is chosen from the active chart's type, not from the waves passed in, so
            // table charts always use the table layout.
            if (charts.GetProperty_ActiveChart().GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Table)
                FileIOFunctions.SaveWaveAsText_Table(saveAsTextOptions, charts, argWavesList);
            else
                FileIOFunctions.SaveWaveAsText(saveAsTextOptions, charts, argWavesList);
        }

        /// <summary>
        /// Empty hook for subclasses; FitWaveforms and XAxisSettings call it after changing the
        /// visible X range.
        /// </summary>
        public virtual void OnChangeZoomPanResize()
        {
        }

        /// <summary>
        /// Empty hook for subclasses to react to cursor changes; nothing in this class calls it.
        /// </summary>
        public virtual void OnCursorChange(int index)
        {
        }

        /// <summary>
        /// The command needs an active chart and a non-empty stop-simulator process string;
        /// CheckProcess enables it on the process string alone.
        /// </summary>
        public virtual void AbortSimulation(StringBuilder parameters)
        {
            if (charts.GetProperty_ActiveChart() == null)
                return;
            String processStringAbortSimulation = charts.GetProcessForStopSimulator();
            if (String.IsNullOrEmpty(processStringAbortSimulation))
                return;
            String message = String.Empty;
            // The stop process is sent with an empty message and the client's current view, which
            // may be null when the client is null.
            DXP.Utils.MessageRouterSendCommandToModule(processStringAbortSimulation, message, DXP.GlobalVars.Client?.GetCurrentView());
        }
        public virtual void AddPlot(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Table charts take no extra plots, matching the eAddPlot case in CheckProcess.
            if (activeChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Table)
                return;
            if (ImportFunctions.ShowAddPlotDialog(activeChart))
            {
                var viewManager = charts.GetProperty_ViewManager();
                // The view manager is told about the new plot and windows are repainted only when
                // the dialog was accepted.
                viewManager.NewPlotAdded();
                viewManager.InvalidateWindows();
            }
        }
        public virtual void AddWaveToPlot(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // A table chart may proceed without an active plot; any other chart type needs one, as
            // in the eAddWaveToPlot check of CheckProcess.
            if (activeChart.GetProperty_ActivePlot() == null && activeChart.GetProperty_ChartType() != TSimViewChartType.eSimViewChartType_Table)
                return;
            activeChart.DefineNewWaveform(false);
        }
        public virtual void AddYAxis(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            // Null-conditional so a missing chart and a missing plot share the same early return.
            var activePlot = activeChart?.GetProperty_ActivePlot();
            if (activePlot == null)
                return;
            activePlot.AddEmptyAxis();
            // Only the overlaid view repaints here; the collection is marked modified in every
            // view.
            if (activeChart.GetProperty_View() == TChartView.eOverlaid)
                charts.GetProperty_ViewManager().InvalidateWindows();
            charts.SetProperty_Modified(true);
        }
        // The parameter string if Title specifies which tab of the dialog to start on.
        public virtual void ChartSettings(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // A null parameter builder gives null from the null-conditional call, so focus falls
            // back to the chart-name field.
            TInitialFocus initialFocus = StringUtils.StringsEqual(parameters?.ToString(), "Title") ? TInitialFocus.eFocusChartTitle : TInitialFocus.eFocusChartName;
            if (ImportFunctions.ShowChartSettingsDialog(charts, activeChart, initialFocus))
            {
                var viewManager = charts.GetProperty_ViewManager();
                // Panel controls are refreshed only for non-table charts; windows are repainted
                // and the collection marked modified for all types once the dialog is accepted.
                if (activeChart.GetProperty_ChartType() != TSimViewChartType.eSimViewChartType_Table)
                    viewManager.UpdatePanelControls();
                viewManager.InvalidateWindows();
                charts.SetProperty_Modified(true);
            }
        }
        public virtual void Clear(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Clear and Delete both act on the chart's active primitive; what counts as active is
            // decided by the chart.
            activeChart.ClearActivePrimitive();
        }
        public virtual void CopyCommand(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // The cut container is a static member shared by all documents of this class, so a
            // copy here can be pasted into the active chart of another document.
            CutContainer.GvCutContainer.Copy(activeChart);
        }
        public virtual void CopyToClip(StringBuilder parameters)
        {
            // Writes the whole graphical view as a metafile to the clipboard without checking for
            // an active chart; CheckProcess gates the command instead.
            charts.GetProperty_GraphicalView().PerformWriteMetafile(String.Empty, true);
        }
        public virtual void CopyToClipAsText(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Text copy is only defined for table charts, where each wave has a single value at
            // index 0.
            if (activeChart.GetProperty_ChartType() != TSimViewChartType.eSimViewChartType_Table)
                return;
            List<string> toclip = new List<string>();
            int count = activeChart.Table_WaveCount();
            for (int index = 0; index < count; ++index)
            {
                var plottedWave = activeChart.Table_Waves(index);
                var wavename = plottedWave.GetProperty_Name();
                var wavenumber = MiscUtils.ValToEng(plottedWave.YPlot(0));
                var waveyunits = plottedWave.GetProperty_YUnits();
                // Each line holds the wave name, a tab, then the engineering-formatted first Y
                // value with the Y units appended directly.
                toclip.Add(wavename + '\t' + wavenumber + waveyunits);
            }
            // Lines are joined with CRLF; the data object is kept after the application exits and
            // the clipboard call is retried 10 times, 100 ms apart, if the clipboard is busy.
            Clipboard.SetDataObject(String.Join("\r\n", toclip), true, 10, 100);
        }
        public virtual void CreateFFTChart(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // An FFT chart cannot be transformed again, and complex data is rejected, matching
            // IsTransientAnalysisChart used by CheckProcess.
            if (activeChart.GetProperty_FourierFlag())
            {
                DXP.Utils.ShowError("Active chart is already an FFT chart.");
                return;
            }
            if (activeChart.GetProperty_ComplexY() || activeChart.GetProperty_IsYComplex())
            {
                DXP.Utils.ShowError("Cannot perform FFT on a complex chart.");
                return;
            }
            charts.ChartFFT_Create(activeChart);
            // Selecting the new chart relies on ChartFFT_Create naming it after the source with an
            // _FFT suffix, for example Transient becomes Transient_FFT; FitWaveforms then
            // autoscales that chart.
            charts.SetActiveChartByName(activeChart.GetProperty_Name() + "_FFT");
            FitWaveforms(new StringBuilder());
        }

        public virtual void CreateSmokeChart(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            // Resolves the main chart of the active one through its parent, so the command works
            // from the transient chart itself or from a chart derived from it, such as an existing
            // smoke chart.
            var transientChart = activeChart?.GetProperty_Parent()?.GetMainChart(activeChart);
            if (transientChart == null)
                return;
            var smokeChart = transientChart.GetProperty_Parent()?.GetSmokeChart(transientChart);
            // A missing smoke chart or one without a known analysis temperature both yield NaN.
            var temperature = smokeChart?.GetAnalysisTemperature() ?? double.NaN;
            if (Double.IsNaN(temperature))
            {
                DXP.Utils.ShowWarning("Stress: analysis temperature is unknown. The default value of 27 Celsius degrees will be used.");
                // Falls back to 27 °C after warning the user, so the stress command always runs
                // with a finite temperature.
                temperature = 27; //Celsius in [°C]
            }
            // The command is built against the transient chart, not the active one, so it runs on
            // the main analysis data.
            var smokeCommand = new TSmokeCommand(new TStressCommandParam() { Temperature = temperature }, transientChart);
            smokeCommand.Run();
        }

        public virtual void CrossProbeChoose(StringBuilder parameters)
        {
            // Both cross-probe commands are also disabled and hidden by CheckProcess.
            DXP.Utils.ShowError("Not implemented.");
        }
        public virtual void CrossProbeNotify(StringBuilder parameters)
        {
            DXP.Utils.ShowError("Not implemented.");
        }
        /// <summary>
        /// Toggles cursor A (index 0) on the active wave: if it is already attached to that wave it
        /// is disabled, otherwise it is moved onto that wave.
        /// </summary>
        public virtual void CursorA(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Table charts have no cursors, so the command is ignored there, as in the eCursorA
            // check of CheckProcess.
            if (activeChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Table)
                return;
            var activeWave = activeChart.GetProperty_ActiveWave();
            if (activeWave == null)
                return;
            if (activeChart.GetProperty_CursorInterface(0).GetProperty_WaveInterface() == activeWave)
                charts.GetProperty_GraphicalView().DisableCursor(0);
            else
                charts.GetProperty_GraphicalView().EnableCursor(0, activeWave);
            // Only the overlaid view needs a full window repaint after the cursor change.
            if (activeChart.GetProperty_View() == TChartView.eOverlaid)
                charts.GetProperty_ViewManager().InvalidateWindows();
        }
        /// <summary>
        /// Same toggle as CursorA but for cursor B, index 1; CheckProcess uses the same comparison
        /// to set the command's checked state.
        /// </summary>
        public virtual void CursorB(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            if (activeChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Table)
                return;
            var activeWave = activeChart.GetProperty_ActiveWave();
            if (activeWave == null)
                return;
            var graphicalView = charts.GetProperty_GraphicalView();
            if (activeChart.GetProperty_CursorInterface(1).GetProperty_WaveInterface() == activeWave)
                graphicalView.DisableCursor(1);
            else
                graphicalView.EnableCursor(1, activeWave);
            if (activeChart.GetProperty_View() == TChartView.eOverlaid)
                charts.GetProperty_ViewManager().InvalidateWindows();
        }
        public virtual void Cut(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            CutContainer.GvCutContainer.Cut(activeChart);
        }
        public virtual void Delete(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            activeChart.DeleteActivePrimitive();
        }
        public virtual void DeleteChart(StringBuilder parameters)
        {
            // A negative index means no chart is active; the user must confirm before the chart is
            // deleted.
            int index = charts.GetProperty_ActiveChartIndex();
            if (index < 0)
                return;
            if (!DXP.Utils.ConfirmNoYes("Are you sure you want to delete the chart: " + charts.GetProperty_ActiveChartName() + "?"))
                return;
            charts.DeleteChart(index);
        }
        public virtual void DuplicateChart(StringBuilder parameters)
        {
            if (charts.GetProperty_ActiveChartIndex() < 0)
                return;
            // Duplicates the chart at the active index; where the copy goes and whether it becomes
            // active is left to the collection.
            charts.DuplicateChart(charts.GetProperty_ActiveChartIndex());
        }

        public virtual void ExportChart(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
            {
                DXP.Utils.ShowError("There is no active chart.");
                return;
            }
            // Gathers every source wave of the chart, not only those in the active plot as
            // ExportPlot does.
            var waveList = new TSourceWaveList();
            int count = activeChart.GetProperty_SourceWaveCount();
            for (int index = 0; index < count; ++index)
            {
                waveList.Add(activeChart.GetProperty_SourceWave(index));
            }
            if (waveList.Count == 0)
            {
                DXP.Utils.ShowError("No waves shown in current chart.");
                return;
            }
            // Waves with the same name are reduced to one before export, so the output has one
            // column per name.
            RemoveDuplicates(waveList);
            String fileName = String.Empty;
            // A scripted FileName is used only if CheckFileName accepts it; otherwise the dialog
            // is shown with the chart name as the suggested file name.
            if (Utils.GetState_Parameter(parameters, "FileName", ref fileName) && CheckFileName(fileName))
                ExportWaveforms(waveList, fileName, false, TExportType.eExport_Chart);
            else
                ExportWaveforms(waveList, activeChart.GetProperty_Name(), true, TExportType.eExport_Chart);
        }
        public virtual void ExportPlot(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            if (activeChart.GetProperty_ActivePlot() == null)
                return;
            // The full wave list of the active plot is exported; an empty plot is reported as an
            // error.
            var waveList = charts.GetProperty_ActiveChart().GetProperty_ActivePlot().GetFullWaveList();
            if (waveList.GetCount() == 0)
            {
                DXP.Utils.ShowError("No waves in current plot.");
                return;
            }
            RemoveDuplicates(waveList);
            String fileName = String.Empty;
            if (Utils.GetState_Parameter(parameters, "FileName", ref fileName) && CheckFileName(fileName))
                ExportWaveforms(waveList, fileName, false, TExportType.eExport_Plot);
            else
                ExportWaveforms(waveList, waveList.GetProperty_PlottedWave(0).GetProperty_Name(), true, TExportType.eExport_Plot);
        }
        public virtual void ExportWaveform(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            TWaveList waveList;
            String waveName = String.Empty;
            // A scripted WaveName is looked up among the chart's source waves; from the filter or
            // context menu the active wave is used instead.
            if (Utils.GetState_Parameter(parameters, "WaveName", ref waveName))
            {   // SCRIPTING
                var wave = activeChart.GetProperty_SourceWaveByName(waveName);
                if (wave != null)
                {
                    waveList = new TPlottedWaveList();
                    waveList.Add(wave);
                }
                else
                {
                    DXP.Utils.ShowError("Cannot find waveform \"" + waveName + "\" in the active chart \"" + activeChart.GetProperty_Name() + "\".");
                    return;
                }
            }
            else
            {   // FILTER & CONTEXT MENU
                var wave = activeChart.GetProperty_ActiveWave();
                if (wave == null)
                    return;
                waveList = new TPlottedWaveList();
                waveList.Add(wave);
            }
            // The FileName parameter is read into waveName, which is no longer needed as a wave
            // name at this point.
            if (Utils.GetState_Parameter(parameters, "FileName", ref waveName) && CheckFileName(waveName))
                ExportWaveforms(waveList, waveName, false, TExportType.eExport_WaveForm);
            else
                ExportWaveforms(waveList, waveList[0].GetProperty_Name(), true, TExportType.eExport_WaveForm);
        }

        public virtual void EditWaveform(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            var activeWave = activeChart?.GetProperty_ActiveWave();
            if (activeWave == null)
                return;
            Boolean revertOp = false;
            // The collection is refreshed and marked modified only when EditWave reports a change.
            if (activeChart.EditWave(ref revertOp, activeWave))
            {
                charts.GetProperty_ViewManager().FullUpdate();
                charts.SetProperty_Modified(true);
            }
        }

        public virtual void FitWaveforms(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // A chart with no plots has nothing to fit.
            int count = activeChart.GetProperty_PlotCount();
            if (count == 0)
                return;
            // Clearing KeepXYScale lets the chart autoscale again; XAxisSettings and YAxisSettings
            // set it after a manual range.
            activeChart.SetProperty_KeepXYScale(false);
            // In the overlaid view every plot gets both grids reset; otherwise only the first
            // plot's X grid is reset and its X interval is applied to every plot, and Y grids are
            // left alone.
            if (activeChart.GetProperty_View() == TChartView.eOverlaid)
            {
                for (int idx = 0; idx < count; ++idx)
                {
                    var plot = activeChart.GetProperty_Plot(idx);
                    plot.SetState_InitialGridX();
                    plot.SetState_InitialGridY();
                }
            }
            else
            {
                var plot = activeChart.GetProperty_Plot(0);
                plot.SetState_InitialGridX();
                MiscUtils.ApplyXAxisIntervalToAllPlots(plot, activeChart);
            }
            var viewManager = charts.GetProperty_ViewManager();
            // Redistribute X divisions before repainting so the repaint uses the new grid; the
            // subclass hook runs last.
            viewManager.XDivisionChange();
            viewManager.InvalidateWindows();
            charts.SetProperty_Modified(true);
            OnChangeZoomPanResize();
        }
        public virtual void FormatWave(StringBuilder parameters)
        {
            var activeWave = charts.GetProperty_ActiveChart()?.GetProperty_ActiveWave();
            if (activeWave == null)
                return;
            activeWave.FormatWave();
        }
        public virtual void ImportWaveforms(StringBuilder parameters)
        {
            // Passes the document and the raw parameter text, or null when no parameters are
            // given.
            ImportFunctions.ImportWaveforms(this, parameters?.ToString());
        }
        public virtual void InsertCell(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // The new plot is placed relative to the active plot, which may be null.
            activeChart.InsertNewPlot(activeChart.GetProperty_ActivePlot());
            charts.GetProperty_ViewManager().InvalidateWindows();
            charts.SetProperty_Modified(true);
        }
        public virtual void ModifyWaveColors(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            activeChart.ChangeColors();
        }
        public virtual void MoveWaveCursor(StringBuilder parameters)
        {
            IMeasurementCursor activeCursor = null;
            var activeChart = charts.GetProperty_ActiveChart();
            // Cursor A wins when both cursors are selected; with neither selected the user gets an
            // error.
            if (activeChart.GetProperty_CursorInterface(0).GetProperty_Selected())
                activeCursor = activeChart.GetProperty_CursorInterface(0);
            else if (activeChart.GetProperty_CursorInterface(1).GetProperty_Selected())
                activeCursor = activeChart.GetProperty_CursorInterface(1);
            if (activeCursor == null)
            {
                DXP.Utils.ShowError("A cursor has not been selected.");
                return;
            }
            var wave = activeCursor.GetProperty_WaveInterface();
            // The plot axis is needed only for Minimum and Maximum, where min and max are taken in
            // that axis's scale mode and log base.
            var axis = activeChart.GetPlotByWave(wave)?.GetProperty_XAxis();
            var xMin = 0d;
            var xMax = 0d;
            var yMin = 0d;
            var yMax = 0d;
            TCoord coord = new TCoord();
            // Concatenating with String.Empty turns a null parameter builder into an empty string,
            // so the comparisons never throw on null.
            if (String.Empty + parameters == "Minimum" && axis != null)
            {
                wave.GetState_MinMax(ref xMin, ref xMax, ref yMin, ref yMax, axis.GetProperty_XScaleMode(), axis.GetProperty_LogScaleBase());
                // The X coordinate is looked up from the minimum Y value, so the cursor lands on a
                // point where the wave reaches that Y.
                coord.X = wave.GetProperty_XValue(yMin);
                coord.Y = yMin;
            }
            else if (String.Empty + parameters == "Maximum" && axis != null)
            {
                wave.GetState_MinMax(ref xMin, ref xMax, ref yMin, ref yMax, axis.GetProperty_XScaleMode(), axis.GetProperty_LogScaleBase());
                coord.X = wave.GetProperty_XValue(yMax);
                coord.Y = yMax;
            }
            else if (String.Empty + parameters == "PeakRight")
            {
                // Direction 1 searches to the right and 0 to the left, starting from the point
                // nearest the cursor's X; when no peak or trough is found the cursor is left where
                // it was.
                var xIndex = wave.GetNextPoint(activeCursor.GetProperty_XVal(), 1);
                if (!wave.GetNextPeak(xIndex, 1, ref coord))
                    return;
            }
            else if (String.Empty + parameters == "PeakLeft")
            {
                var xIndex = wave.GetNextPoint(activeCursor.GetProperty_XVal(), 0);
                if (!wave.GetNextPeak(xIndex, 0, ref coord))
                    return;
            }
            else if (String.Empty + parameters == "TroughRight")
            {
                var xIndex = wave.GetNextPoint(activeCursor.GetProperty_XVal(), 1);
                if (!wave.GetNextTrough(xIndex, 1, ref coord))
                    return;
            }
            else if (String.Empty + parameters == "TroughLeft")
            {
                var xIndex = wave.GetNextPoint(activeCursor.GetProperty_XVal(), 0);
                if (!wave.GetNextTrough(xIndex, 0, ref coord))
                    return;
            }
            activeCursor.SetProperty_XVal(coord.X);
            activeCursor.SetProperty_YVal(coord.Y);
            var viewManager = charts.GetProperty_ViewManager();
            // The chart is invalidated and windows repainted, and panel controls refreshed so
            // cursor readouts show the new position.
            viewManager.InvalidChart();
            viewManager.InvalidateWindows();
            viewManager.UpdatePanelControls();
        }

        public virtual void NewChart(StringBuilder parameters)
        {
            // Needs no active chart; the settings dialog is opened with a null chart and its
            // result is not checked here.
            ImportFunctions.ShowChartSettingsDialog(charts, null, TInitialFocus.eFocusChartName);
        }
        public virtual void Paste(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            CutContainer.GvCutContainer.Paste(activeChart);
        }
        public virtual void PlotSettings(StringBuilder parameters)
        {
            if (charts.GetProperty_ActiveChart()?.GetProperty_ActivePlot() == null)
                return;
            // The plot settings dialog gets the collection as well as the plot.
            ImportFunctions.ShowPlotSettingsDialog(charts.GetProperty_ActiveChart().GetProperty_ActivePlot(), charts);
        }

        public virtual void PrintDocument(StringBuilder parameters)
        {
            ImportFunctions.PrintDocument(this, parameters?.ToString());
        }
        public virtual void RecallWaveform(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart != null)
            {
                // The dialog is disposed by the using block whatever the outcome.
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.DefaultExt = "wdf";
                    fileDialog.Filter = "Stored Wave files (*.wdf)|*.WDF";
                    // Seeding the name with *.wdf makes the dialog start out showing the wdf
                    // pattern.
                    fileDialog.FileName = "*." + fileDialog.DefaultExt;
                    fileDialog.Title = "Recall Stored Waveform";
                    // The recalled wave is read according to whether the active chart holds
                    // complex Y data, and the wave list is refreshed only when recall succeeds.
                    if (fileDialog.ShowDialog() == DialogResult.OK &&
                        FileIOFunctions.RecallWave(fileDialog.FileName, charts, activeChart.GetProperty_IsYComplex()))
                        charts.GetProperty_ViewManager().UpdateWavesList();
                }
            }
        }
        public virtual void RemovePlot(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            activeChart.DeleteActivePlot();
        }
        public virtual void RemoveWave(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            activeChart.DeleteActiveWave();
        }
        public virtual void RemoveYAxis(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Y axes cannot be removed in the all-plots view; CheckProcess further requires the
            // active plot to have more than one axis.
            if (activeChart.GetProperty_View() == TChartView.eAllPlots)
                return;
            var plot = activeChart.GetProperty_ActivePlot();
            if (plot == null)
                return;
            plot.RemoveSelectedAxis();
            var viewManager = charts.GetProperty_ViewManager();
            // When the axis change alters the chart layout all windows are repainted; otherwise
            // only the affected plot is redrawn.
            if (activeChart.NeedAxisRedraw(false))
                viewManager.InvalidateWindows();
            else
                viewManager.Export_ToScreen_Paint(plot);
            charts.SetProperty_Modified(true);
        }
        public virtual void ClearFilter(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            // Only acts when a wave is active; both the selection list and the active wave are
            // cleared before repainting.
            if (activeChart?.GetProperty_ActiveWave() == null)
                return;
            activeChart.ClearSelectedWaveList();
            activeChart.SetProperty_ActiveWave(null);
            charts.GetProperty_ViewManager().InvalidateWindows();
        }
        public virtual void Scroll(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            String paramValue = String.Empty;
            // StepType is upper-cased and matched by substring, so WaveUp sets both wave and up,
            // and PageDown sets page but not up.
            Utils.GetState_Parameter(parameters, "StepType", ref paramValue);
            paramValue = paramValue.ToUpper();
            bool wave = StringUtils.Pos("WAVE", paramValue, 1) > 0;
            bool page = StringUtils.Pos("PAGE", paramValue, 1) > 0;
            bool top = StringUtils.Pos("TOP", paramValue, 1) > 0;
            bool bottom = StringUtils.Pos("BOTTOM", paramValue, 1) > 0;
            bool up = StringUtils.Pos("UP", paramValue, 1) > 0;
            // Direction must be HORIZONTAL or VERTICAL; any other value ends the command without
            // scrolling.
            Utils.GetState_Parameter(parameters, "Direction", ref paramValue);
            bool vertical;
            if (StringUtils.StringsEqual(paramValue, "HORIZONTAL"))
                vertical = false;
            else if (StringUtils.StringsEqual(paramValue, "VERTICAL"))
                vertical = true;
            else
                return;
            TScrollDirection direction;
            // Cases are tested in priority order: top and bottom first, then cursor stepping, then
            // wave stepping, then page and line scrolling.
            if (top && vertical)
            {   //in original project this is the enum TScrolDirection = (...,MoveTop, MoveBottom, ...)
                direction = TScrollDirection.eVertTop; //original = MoveTop in project          
            }
            else if (top && !vertical)
            {
                direction = TScrollDirection.eHorzTop; //original = MoveTop in project          
            }
            else if (bottom && vertical)
            {   //in original project this is the enum TScrolDirection = (...,MoveTop, MoveBottom, ...)
                direction = TScrollDirection.eVertBottom; //original = MoveBottom in project      
            }
            else if (bottom && !vertical) //in original project this is the enum TScrolDirection = (...,MoveTop, MoveBottom, ...)
            {
                direction = TScrollDirection.eHorzBottom; //original = MoveBottom in project           
            }
            else if (!vertical && activeChart.GetProperty_ActiveCursorIndex() >= 0 && activeChart.GetProperty_CursorInterface(activeChart.GetProperty_ActiveCursorIndex()).GetProperty_Selected())
            {
                if (up)
                    direction = TScrollDirection.eCursorLeft; //original = Left
                else
                    direction = TScrollDirection.eCursorRight; //original = Right
            }
            else if (wave && vertical && activeChart.GetProperty_ActiveWave() != null && activeChart.GetProperty_ChartType() != TSimViewChartType.eSimViewChartType_Table)
            {
                var plot = activeChart.GetPlotByWave(activeChart.GetProperty_ActiveWave());
                if (plot == null)
                    return;
                var waveCount = plot.GetProperty_WaveCount();
                if ((waveCount == 1) & up)
                    direction = TScrollDirection.eVertLineUp; //original = Up
                else if ((waveCount == 1) && !up)
                    direction = TScrollDirection.eVertLineDown; //original = Down
                else if (up)
                    direction = TScrollDirection.eWaveUp; // NextWave
                else
                    direction = TScrollDirection.eWaveDown; //Previous Wave
            }
            else if (page && up && vertical)
                direction = TScrollDirection.eVertPageUp;
            else if (page && !up && vertical)
                direction = TScrollDirection.eVertPageDown;
            else if (page && up && !vertical)
                direction = TScrollDirection.eHorzPageUp;
            else if (page && !up && !vertical)
                direction = TScrollDirection.eHorzPageDown;
            else if (!page && up && vertical)
                direction = TScrollDirection.eVertLineUp; //original = Up
            else if (!page && !up && vertical)
                direction = TScrollDirection.eVertLineDown; //original = Down
            else if (!page && up && !vertical)
                direction = TScrollDirection.eHorzLineUp; // NEXTLEFT       
            else if (!page && !up && !vertical)
                direction = TScrollDirection.eHorzLineDown; // NEXTRIGHT
            else
                return;
            charts.GetProperty_ViewManager().Scroll(direction);
        }
        // Command_SetCurrentAnalysis
        public virtual void SetCurrentAnalysis(StringBuilder parameters)
        {
            // NEXT and PREVIOUS wrap around the chart list; any other action re-applies the
            // current index.
            int count = charts.GetProperty_ChartCount();
            if (count == 0)
                return;
            String paramValue = String.Empty;
            Utils.GetState_Parameter(parameters, "Action", ref paramValue); // NEXT or PREVIOUS
            int currChart = charts.GetProperty_ActiveChartIndex();
            if (StringUtils.StringsEqual(paramValue, "NEXT"))
                ++currChart;
            else if (StringUtils.StringsEqual(paramValue, "PREVIOUS"))
                --currChart;
            // With three charts, NEXT from index 2 gives 3 and wraps to 0, PREVIOUS from 0 gives
            // -1 and wraps to 2; with no active chart (-1) and no action, the last chart is
            // selected.
            if (currChart > count - 1)
                charts.SetProperty_ActiveChartIndex(0);
            else if (currChart < 0)
                charts.SetProperty_ActiveChartIndex(count - 1);
            else
                charts.SetProperty_ActiveChartIndex(currChart);
        }
        public virtual void SetupDocumentOptions(StringBuilder parameters)
        {
            // Options are edited through a dialog on the collection; this method does no repaint
            // or modified marking itself.
            ImportFunctions.ShowDocumentOptionsDialog(charts);
        }
        public virtual void SetupPrinter(StringBuilder parameters)
        {
            ImportFunctions.SetupPrinter(this, parameters?.ToString());
        }

        /// <summary>
        /// Empty, although CheckProcess enables it whenever either cursor is selected.
        /// </summary>
        public virtual void SetupScaling(StringBuilder parameters)
        {
        }

        public virtual void SourceData(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // After an accepted dialog all plots are rebuilt from the new source data before the
            // full view update.
            if (ImportFunctions.ShowSourceDataDialog(charts, activeChart))
            {
                activeChart.UpdateAllPlots();
                charts.GetProperty_ViewManager().FullUpdate();
                charts.SetProperty_Modified(true);
            }
        }

        public virtual void StoreWaveform(StringBuilder parameters)
        {
            var activeWave = charts.GetProperty_ActiveChart()?.GetProperty_ActiveWave();
            if (activeWave != null)
            {
                // The dialog is seeded with the wave's name plus the .wdf extension.
                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    fileDialog.DefaultExt = "wdf";
                    fileDialog.Filter = "Stored Wave files (*.wdf)|*.WDF";
                    fileDialog.FileName = activeWave.GetProperty_Name() + "." + fileDialog.DefaultExt;
                    fileDialog.Title = "Store Selected Waveform";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        FileIOFunctions.StoreWave(fileDialog.FileName, charts, activeWave);
                        // The confirmation is shown once the user confirms the file, after
                        // StoreWave returns.
                        DXP.Utils.ShowInfo(activeWave.GetProperty_Name() + " stored successfully.");
                    }
                }
            }
        }

        public virtual void XAxisSettings(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            // In the all-plots view the first plot's X axis is edited, since the X interval is
            // applied to every plot there; otherwise the active plot's X axis is used.
            var activePlot = activeChart != null && activeChart.GetProperty_View() == TChartView.eAllPlots && activeChart.GetProperty_PlotCount() > 0 ? activeChart.GetProperty_Plot(0) : activeChart?.GetProperty_ActivePlot();
            if (activePlot == null)
                return;
            if (ImportFunctions.ShowAxisSettingsDialog(activePlot.GetProperty_XAxis()))
            {
                // Setting KeepXYScale keeps the manual range until FitWaveforms clears it;
                // divisions are recomputed and the subclass hook runs before the repaint.
                activeChart.SetProperty_KeepXYScale(true);
                var viewManager = charts.GetProperty_ViewManager();
                viewManager.XDivisionChange();
                OnChangeZoomPanResize();
                viewManager.InvalidateWindows();
                charts.SetProperty_Modified(true);
            }
        }

        public virtual void YAxisSettings(StringBuilder parameters)
        {
            var activeChart = charts.GetProperty_ActiveChart();
            if (activeChart == null)
                return;
            // Y axes are edited per plot, so the all-plots view is excluded; the selected axis of
            // the active plot is opened in the dialog.
            if (activeChart.GetProperty_View() == TChartView.eAllPlots)
                return;
            var activePlot = activeChart.GetProperty_ActivePlot();
            if (activePlot == null)
                return;
            if (ImportFunctions.ShowAxisSettingsDialog(activePlot.GetProperty_SelectedAxisInterface()))
            {
                activeChart.SetProperty_KeepXYScale(true);
                charts.GetProperty_ViewManager().InvalidateWindows();
                charts.SetProperty_Modified(true);
            }
        }

        // 'Zoom In\Out', 'Zoom' commands
        // 'Zoom' commands is used when Zoom descriptive text is moved up and down headers 
        // or when window that is zoomed is moved using arrow commands
        public virtual void Zoom(StringBuilder parameters)
        {
            if (charts.GetProperty_ActiveChart() == null)
                return;
            String paramValue = String.Empty;
            // A missing Action parameter does nothing; an unknown action is ignored, and REDRAW
            // only repaints.
            if (!Utils.GetState_Parameter(parameters, "Action", ref paramValue))
                return;
            var viewManager = charts.GetProperty_ViewManager();
            if (StringUtils.StringsEqual(paramValue, "INATCENTER"))
                viewManager.ZoomInAtCentre();
            else if (StringUtils.StringsEqual(paramValue, "OUTATCENTER"))
                viewManager.ZoomOutAtCentre();
            else if (StringUtils.StringsEqual(paramValue, "INATCURSOR"))
                viewManager.ZoomInAtCursor();
            else if (StringUtils.StringsEqual(paramValue, "OUTATCURSOR"))
                viewManager.ZoomOutAtCursor();
            else if (StringUtils.StringsEqual(paramValue, "REDRAW"))
                viewManager.InvalidateWindows();
        }

        /// <summary>
        /// Treats a real-valued, non-FFT XY scatter chart as a transient result; it gates both FFT
        /// and smoke chart creation in CheckProcess.
        /// </summary>
        private Boolean IsTransientAnalysisChart(IChart chart)
        {   //@see TDocumentList.InsertChartParams(ACommandDescription: IMenuItem);
            return
                   chart != null
                && !chart.GetProperty_FourierFlag()
                && !chart.GetProperty_IsYComplex()
                && !chart.GetProperty_ComplexY()
                && chart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_XYscatter;
        }

        /// <summary>
        /// Null-safe; only the chart type is tested.
        /// </summary>
        private Boolean IsSmokeAnalysisChart(IChart chart)
        {
            if (chart == null)
                return false;
            return (chart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Smoke);
        }

        /// <summary>
        /// Sets the menu state for one command through the ref flags; each case assigns only the
        /// flags it needs, and commands not listed keep the values passed in.
        /// </summary>
        public virtual void CheckProcess(TCommandType commandType, StringBuilder parameters, ref Boolean enabled, ref Boolean @checked, ref Boolean visible)
        {
            SDFInterfaces.IChart activeChart = charts.GetProperty_ActiveChart();
            switch (commandType)
            {
                case TCommandType.eAbortSimulation:
                    // Enabled only while the collection reports a process to stop, the same test
                    // AbortSimulation applies.
                    enabled = !String.IsNullOrEmpty(charts.GetProcessForStopSimulator());
                    break;
                case TCommandType.eSourceData:
                    enabled = activeChart != null && activeChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table;
                    break;
                case TCommandType.eAddPlot:
                case TCommandType.eFitWaveforms:
                case TCommandType.eInsertPlot:
                    enabled = activeChart != null && activeChart.GetProperty_ChartType() != Rt_SimView.TSimViewChartType.eSimViewChartType_Table;
                    break;
                case TCommandType.eAddWaveToPlot:
                    enabled = activeChart != null && (activeChart.GetProperty_ActivePlot() != null || activeChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table);
                    break;
                case TCommandType.eClear:
                case TCommandType.eRemoveWave:
                case TCommandType.eYAxisSettings:
                    enabled = activeChart != null && activeChart.GetProperty_ActivePlot() != null;
                    break;
                case TCommandType.eCopy:
                case TCommandType.eChartSettings:
                case TCommandType.eTransientResults:
                case TCommandType.eExportChart:
                case TCommandType.eExportPlot:
                case TCommandType.eExportWaveform:
                case TCommandType.eRecallWaveform:
                case TCommandType.eSetCurrentAnalysis:
                case TCommandType.eStoreWaveform:
                case TCommandType.eSetSimulationResults:
                case TCommandType.eXAxisSettings:
                    enabled = activeChart != null;
                    break;
                case TCommandType.eCopyToClip:
                case TCommandType.eCopyToClipAsText:
                case TCommandType.eCut:
                case TCommandType.eDelete:
                    enabled = activeChart != null && (activeChart.GetProperty_ActiveWave() != null || activeChart.GetProperty_ActivePlot() != null);
                    break;
                case TCommandType.eCreateFFTChart:
                    enabled = IsTransientAnalysisChart(activeChart);
                    break;
                case TCommandType.eCreateSmokeChart:
                    // Visibility follows the product's stress feature, while enabling needs a
                    // transient or smoke chart to be active.
                    visible = EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().StressEnabled();
                    enabled = IsTransientAnalysisChart(activeChart) || IsSmokeAnalysisChart(activeChart);
                    break;
                case TCommandType.eCrossProbeChoose:
                case TCommandType.eCrossProbeNotify:
                case TCommandType.ePlotPage2Selected:
                    enabled = false;
                    visible = false;
                    break;
                case TCommandType.eCursorA:
                case TCommandType.eCursorB:
                    enabled = activeChart != null && activeChart.GetProperty_ChartType() != Rt_SimView.TSimViewChartType.eSimViewChartType_Table && activeChart.GetProperty_ActiveWave() != null;
                    // The checked state shows whether the cursor is already attached to the active
                    // wave, which is exactly when CursorA or CursorB would turn it off.
                    if (enabled && commandType == TCommandType.eCursorA)
                        @checked = (activeChart.GetProperty_CursorInterface(0).GetProperty_WaveInterface() == activeChart.GetProperty_ActiveWave());
                    else if (enabled)
                        @checked = (activeChart.GetProperty_CursorInterface(1).GetProperty_WaveInterface() == activeChart.GetProperty_ActiveWave());
                    break;
                case TCommandType.eClearFilter:
                case TCommandType.eFormatWave:
                case TCommandType.eMoveWaveCursor:
                case TCommandType.eModifyWaveColors:
                case TCommandType.eEditWaveform:
                    enabled = activeChart != null && activeChart.GetProperty_ActiveWave() != null;
                    break;
                case TCommandType.eExportStandardWaveFile:
                case TCommandType.eNewChart:
                case TCommandType.eImportWaveforms:
                    enabled = true;
                    break;
                case TCommandType.ePaste:
                    // Paste needs an active chart and a non-empty cut container shared by all
                    // documents of this class.
                    enabled = activeChart != null && CutContainer.GvCutContainer.Status != TCutStatus.csEmpty;
                    break;
                case TCommandType.ePrintDocument:
                    // Printing is enabled whenever at least one printer is installed, with or
                    // without an active chart.
                    enabled = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
                    break;
                case TCommandType.eRemoveYAxis:
                    // Requires more than one axis so the plot is never left without a Y axis, plus
                    // the same view rule RemoveYAxis enforces.
                    enabled = activeChart != null && activeChart.GetProperty_ActivePlot() != null && activeChart.GetProperty_View() != TChartView.eAllPlots && activeChart.GetProperty_ActivePlot().GetProperty_AxisCount() > 1;
                    break;
                case TCommandType.eAddYAxis:
                case TCommandType.ePlotSettings:
                    enabled = activeChart != null && activeChart.GetProperty_ActivePlot() != null && activeChart.GetProperty_View() != TChartView.eAllPlots;
                    break;
                case TCommandType.eRemovePlot:
                    enabled = activeChart != null && activeChart.GetProperty_ActiveWave() != null;
                    break;
                case TCommandType.eScroll:
                    enabled = charts.GetProperty_ChartCount() > 0;
                    break;
                case TCommandType.eSetupScaling:
                    enabled = activeChart != null && (activeChart.GetProperty_CursorInterface(0).GetProperty_Selected() || activeChart.GetProperty_CursorInterface(1).GetProperty_Selected());
                    break;
            }
        }
        // private functions

        private Boolean CheckFileName(String str)
        {
            // Rejects any file name containing one of these characters, a set that also covers !
            // and =.
            String dosReservedChr = @"\/:*?""!=|";
            String fileName = Path.GetFileName(str);
            // Walks each character of the file-name part with 1-based MidStr and looks it up in
            // the reserved set.
            for (int i = 1; i <= fileName.Length; i++)
                if (StringUtils.Pos(StringUtils.MidStr(fileName, i, 1), dosReservedChr, 1) > 0)
                    return false;
            String pathName = Path.GetDirectoryName(str);
            if (String.IsNullOrEmpty(pathName) || !Directory.Exists(pathName))
                return false;
            return true;
        }

        /// <summary>
        /// Removes waves whose name has already been seen, scanning from the end so deletions do
        /// not shift the indices still to visit; the last occurrence of each name is kept.
        /// </summary>
        private void RemoveDuplicates(SDFInterfaces.IWaveList argWaveList)
        {
            List<String> stringList = new List<String>();
            for (int i = argWaveList.GetCount() - 1; i >= 0; i--)
            {
                // For names A, B, A: index 2 adds A, index 1 adds B, index 0 finds A already
                // listed and is deleted, leaving B, A.
                if (stringList.IndexOf(argWaveList.GetProperty_Wave(i).GetProperty_Name()) >= 0)
                    argWaveList.Delete(i);
                else
                    stringList.Add(argWaveList.GetProperty_Wave(i).GetProperty_Name());
            }
        }

    }
}
