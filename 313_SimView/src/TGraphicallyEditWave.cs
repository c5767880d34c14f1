/*
 * Handles selecting, deselecting, dragging and editing waves with the mouse. HandleLeftClick
 * toggles a wave: SetAndShowNotHigh removes it from the chart's selection and active wave, and
 * SetAndShowHigh adds it and makes its plot and axis the active ones. Both then repaint, either
 * every window when similar waves are highlighted or only the affected plots with
 * DrawChartLevelCursors called before and after. Both finish by refreshing the measurement values.
 * Subclasses decide through DrawChartLevelCursors whether chart cursors are repainted, and may
 * replace the drag routine.
 */
using System.Text;

using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public abstract class TGraphicallyEditWave : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Called in pairs around a plot invalidation; an implementation may do nothing.
        /// </summary>
        protected abstract void DrawChartLevelCursors(SDFInterfaces.IChart argChart, SDFInterfaces.ISDFGraphicalView argGraphicalView);
        public override string GetState_Hint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return string.Empty;
            }
            // A wave without a parent chart has no hint.
            if ((wave is not null ? wave.GetProperty_ParentChart() : null) is null)
            {
                return string.Empty;
            }
            return wave.GetProperty_Hint();
        }
        public override void SetAndShowNotHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
            if (chart is null)
            {
                return;
            }
            SDFInterfaces.IPlottedWave activeWave = chart.GetProperty_ActiveWave();
            bool multiSelect = IChartExtensions.IsInMultiWaveSelectionMode(chart);
            // Outside multi-select mode only the active wave can be deselected; a call for any
            // other wave does nothing.
            if (activeWave != wave && !multiSelect)
            {
                return;
            }
            if (multiSelect)
            {
                // In multi-select mode the wave leaves the selection. If it was the active wave,
                // the first wave still selected becomes active.
                IChartExtensions.UnselectWave(chart, wave); if (activeWave == wave)
                {
                    chart.SetProperty_ActiveWave(IChartExtensions.GetFirstSelectedWave(chart));
                }
            }
            else
            {
                // In single-select mode everything is deselected and no wave stays active.
                IChartExtensions.ClearSelectedWaveList(chart); chart.SetProperty_ActiveWave(null);
            }
            // With similar-wave highlighting, every window is invalidated rather than only this
            // plot.
            if (chart.GetProperty_DocumentOptions().GetProperty_HighlightSimilarWaves())
            {
                argGraphicalView.GetProperty_Charts().GetProperty_ViewManager().InvalidateWindows();
            }
            else
            {
                SDFInterfaces.IPlot plot = chart.GetPlotByWave(wave);
                DrawChartLevelCursors(chart, argGraphicalView);
                argGraphicalView.GraphicallyInvalidate(plot);
                DrawChartLevelCursors(chart, argGraphicalView);
            }
            chart.GetProperty_Parent().GetProperty_ViewManager().UpdateWaveMeasurementValues();
        }
        public override void SetAndShowHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
            if (chart is null)
            {
                return;
            }
            SDFInterfaces.IPlottedWave activeWave = chart.GetProperty_ActiveWave();
            // Selecting the wave that is already active does nothing.
            if (activeWave == wave)
            {
                return;
            }
            // In multi-select mode the wave joins the selection and becomes active only if no wave
            // was active. In single-select mode it replaces the whole selection.
            if (IChartExtensions.IsInMultiWaveSelectionMode(chart))
            {
                IChartExtensions.SelectWave(chart, wave); if (activeWave is null)
                {
                    chart.SetProperty_ActiveWave(wave);
                }
            }
            else
            {
                IChartExtensions.ClearSelectedWaveList(chart); IChartExtensions.SelectWave(chart, wave); chart.SetProperty_ActiveWave(wave);
            }
            SDFInterfaces.IPlot plot = chart.GetPlotByWave(wave);
            SDFInterfaces.IPlot previousPlot = chart.GetProperty_ActivePlot();
            chart.SetProperty_ActivePlot(plot); SDFInterfaces.IPlotAxis axis = plot.GetAxisForWave(wave);
            // The previous axis is read from the wave's plot before it changes, even when another
            // plot was active before.
            SDFInterfaces.IPlotAxis previousAxis = plot.GetProperty_SelectedAxisInterface(); plot.SetProperty_SelectedAxisInterface(axis);
            if (chart.GetProperty_DocumentOptions().GetProperty_HighlightSimilarWaves())
            {
                argGraphicalView.GetProperty_Charts().GetProperty_ViewManager().InvalidateWindows();
            }
            else if (activeWave is null && previousAxis == axis && previousPlot == plot)
            {
                // This is the cheapest path: with no earlier active wave and no change of plot or
                // axis, only the wave itself is repainted, between two invalidations of both
                // cursors. These cursor calls are direct, so they also run for standard waves.
                for (int cursorIndex = 0; cursorIndex < 2; cursorIndex++)
                {
                    argGraphicalView.GraphicallyInvalidate(chart.GetProperty_CursorInterface(cursorIndex));
                }
                argGraphicalView.GraphicallyInvalidate(wave);
                for (int cursorIndex = 0; cursorIndex < 2; cursorIndex++)
                {
                    argGraphicalView.GraphicallyInvalidate(chart.GetProperty_CursorInterface(cursorIndex));
                }
            }
            else
            {
                // Otherwise the new plot, and the old plot if it differs, are repainted between
                // two DrawChartLevelCursors calls.
                DrawChartLevelCursors(chart, argGraphicalView); argGraphicalView.GraphicallyInvalidate(plot);
                if (plot != previousPlot) { argGraphicalView.GraphicallyInvalidate(previousPlot); }
                DrawChartLevelCursors(chart, argGraphicalView);
            }
            chart.GetProperty_Parent().GetProperty_ViewManager().UpdateWaveMeasurementValues();
        }
        public override void SetAndShowHighOnDrag(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            bool selected;
            if ((wave is not null ? wave.GetProperty_ParentChart() : null) is null)
            {
                selected = false;
            }
            else
            {
                selected = IChartExtensions.IsWaveSelected(wave.GetProperty_ParentChart(), wave);
            }
            // A drag that starts on an already selected wave keeps the selection, so the selected
            // waves are dragged together. Any other wave is first selected as on a click.
            if (selected)
            {
                return;
            }
            SetAndShowHigh(argPrimitive, argGraphicalView);
        }
        public override void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            // The primitive is not passed on; the command receives only an empty string builder.
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().EditWaveform(new System.Text.StringBuilder(""));
        }
        public override void HandleLeftClick(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
            if (chart is null)
            {
                return;
            }
            bool multiSelect = IChartExtensions.IsInMultiWaveSelectionMode(chart);
            // A wave counts as on when it is active, or when it is selected in multi-select mode.
            // A click turns an on wave off and any other wave on.
            if (chart.GetProperty_ActiveWave() == wave || multiSelect && IChartExtensions.IsWaveSelected(chart, wave))
            {
                SetAndShowNotHigh(wave, argGraphicalView);
            }
            else
            {
                SetAndShowHigh(wave, argGraphicalView);
            }
        }
        public override void DragPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IPlottedWaveList selectedWaves = IChartExtensions.GetSelectedWaveList(wave.GetProperty_ParentChart());
            // Passes the grabbed wave and the chart's current selection to the standard drag
            // routine.
            MoveZoomDrag.DoDragWaves(wave, selectedWaves, x, y, argGraphicalView);
        }
    }
}
