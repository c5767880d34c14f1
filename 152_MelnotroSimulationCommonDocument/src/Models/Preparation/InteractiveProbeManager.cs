/*
 * Keeps the charts of the loaded waveform document in step with the interactive probes of the
 * focused schematic. Each update builds InteractiveProbeData snapshots by matching ProbeSource ids
 * to simulator probes. It diffs these against the list kept from the previous update, sorting them
 * into probes to add, remove and edit, and applies that to the first plot of every top-level
 * chart. Voltage, current and power waves are packed onto axes in that order, and axes are
 * inserted or dropped as waves come and go. Waves are tied to probes only by matching expression,
 * name and colour.
 */
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Rt_AdvSim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    public class InteractiveProbeManager
    {
        private readonly SCHInterfaces.ISchDocument schDocument;
        /// <summary>
        /// Snapshot from the last applied update and the baseline every diff is taken against. It
        /// is null until Initialize or an update sets it.
        /// </summary>
        private List<InteractiveProbeData> previousProbeDataList;

        public InteractiveProbeManager(SCHInterfaces.ISchDocument schDocument)
        {
            this.schDocument = schDocument;
        }

        /// <summary>
        /// Only the first call has any effect; later calls leave an existing snapshot untouched.
        /// </summary>
        public void Initialize(List<ProbeSource> probeList)
        {
            if (previousProbeDataList == null)
                previousProbeDataList = GetProbeDataList(probeList);
        }

        public void UpdateInteractiveProbes(List<ProbeSource> probeList)
        {
            List<InteractiveProbeData> currentProbeDataList = GetProbeDataList(probeList);

            // The first update only records a baseline and changes no chart.
            if (previousProbeDataList == null)
            {
                previousProbeDataList = currentProbeDataList;
                return;
            }

            // Except matches by unique id through InteractiveProbeData equality. This yields ids
            // that are new since the last update and used; the next statement yields ids that
            // vanished and were used. Unused probes appearing or disappearing need no chart work.
            List<InteractiveProbeData> probesToAdd =
                currentProbeDataList.Except(previousProbeDataList).Where(x => x.Used).ToList();
            List<InteractiveProbeData> probesToRemove =
                previousProbeDataList.Except(currentProbeDataList).Where(x => x.Used).ToList();

            List<Tuple<InteractiveProbeData, InteractiveProbeData>> probesToEdit =
                new List<Tuple<InteractiveProbeData, InteractiveProbeData>>();
            // A probe present in both lists with any differing field becomes an (old, new) edit
            // pair, but only if it was used before or is used now.
            foreach (InteractiveProbeData probe in currentProbeDataList)
            {
                InteractiveProbeData prevProbe = previousProbeDataList.Find(x => x.IsSameProbe(probe) && x.HasChanges(probe));
                if (prevProbe != null && (probe.Used || prevProbe.Used))
                    probesToEdit.Add(Tuple.Create(prevProbe, probe));
            }

            // With nothing to do, neither the charts nor the snapshot are touched.
            if (probesToAdd.Count == 0 && probesToRemove.Count == 0 && probesToEdit.Count == 0)
                return;

            UpdateProbesForCharts(probesToAdd, probesToRemove, probesToEdit);
            // The snapshot advances even when UpdateProbesForCharts returned early because no
            // waveform document was shown.
            previousProbeDataList = currentProbeDataList;
        }

        /// <summary>
        /// Handles one probe without rebuilding the whole list. The probe must already have a
        /// snapshot entry with a differing field, and must be used before or after; otherwise
        /// nothing happens, apart from seeding the list while it is still null.
        /// </summary>
        public void UpdateSingleInteractiveProbe(ProbeSource probe)
        {
            RT_Workspace.IDocument document = DXP.GlobalVars.DXPWorkSpace?.DM_FocusedDocument() as RT_Workspace.IDocument;
            Dictionary<string, ISimProbe> allSimProbes = GetSimProbesBySchProbeIds(document);
            if (!allSimProbes.TryGetValue(probe.UniqueId, out ISimProbe simProbe))
                return;
            InteractiveProbeData probeData = new InteractiveProbeData(probe, simProbe);

            if (previousProbeDataList == null)
            {
                previousProbeDataList = new List<InteractiveProbeData>() { probeData };
                return;
            }

            InteractiveProbeData prevProbeData = previousProbeDataList.Find(
                x => x.IsSameProbe(probeData) && x.HasChanges(probeData));
            if (prevProbeData == null || (!probe.Used && !prevProbeData.Used))
                return;

            List<InteractiveProbeData> probesToAdd = new List<InteractiveProbeData>();
            List<InteractiveProbeData> probesToRemove = new List<InteractiveProbeData>();
            List<Tuple<InteractiveProbeData, InteractiveProbeData>> probesToEdit =
                new List<Tuple<InteractiveProbeData, InteractiveProbeData>>()
                { Tuple.Create(prevProbeData, probeData)};

            UpdateProbesForCharts(probesToAdd, probesToRemove, probesToEdit);

            // The existing snapshot entry is updated in place, keeping its identity and position
            // in the list.
            probeData.CopyTo(prevProbeData);
        }

        #region Update probes

        /// <summary>
        /// Does nothing unless the waveform document for this schematic is loaded, has a chart
        /// collection and is shown. Only charts with no related chart id are updated. Afterwards
        /// the windows are redrawn and the collection is marked modified.
        /// </summary>
        private void UpdateProbesForCharts(
            List<InteractiveProbeData> probesToAdd,
            List<InteractiveProbeData> probesToRemove,
            List<Tuple<InteractiveProbeData, InteractiveProbeData>> probesToEdit)
        {
            if (!SdfUtils.IsSdfDocumentLoaded(schDocument))
                return;

            SDFInterfaces.ISDFDocument sdfDocument = SdfUtils.GetLoadedSdfDocument(schDocument);
            SDFInterfaces.IChartCollection chartCollection = sdfDocument?.GetProperty_ChartCollection() as SDFInterfaces.IChartCollection;
            RT_ClientServerInterface.IServerDocument serverDocument = sdfDocument as RT_ClientServerInterface.IServerDocument;
            if (chartCollection == null || serverDocument == null || !serverDocument.GetIsShown())
                return;

            int chartCount = chartCollection.GetProperty_ChartCount();
            for (int i = 0; i < chartCount; ++i)
            {
                SDFInterfaces.IChart chart = chartCollection.GetProperty_Chart(i);
                if (string.IsNullOrEmpty(chart.GetProperty_RelatedChartId()))
                    UpdateProbesForSingleChart(chart, probesToAdd, probesToRemove, probesToEdit);
            }

            // Update view.
            chartCollection.GetProperty_ViewManager().InvalidateWindows();
            chartCollection.SetProperty_Modified(true);
        }

        /// <summary>
        /// Works only on the first plot, creating one if the chart has none and making it active.
        /// The wave lists are read once and shared by the add, remove and edit steps. Those steps
        /// update plottedWaves as they go, so each step sees the waves placed or dropped before it.
        /// </summary>
        private void UpdateProbesForSingleChart(
            SDFInterfaces.IChart chart,
            List<InteractiveProbeData> probesToAdd,
            List<InteractiveProbeData> probesToRemove,
            List<Tuple<InteractiveProbeData, InteractiveProbeData>> probesToEdit)
        {
            if (chart.GetProperty_PlotCount() == 0)
                chart.InsertNewPlot(null);
            SDFInterfaces.IPlot plot = chart.GetProperty_Plot(0);
            chart.SetProperty_ActivePlot(plot);

            List<SDFInterfaces.ISourceWave> sourceWaves = GetSourceWaves(chart);
            List<SDFInterfaces.IPlottedWave> plottedWaves = GetPlottedWaves(plot);

            AddWavesForProbes(chart, plot, sourceWaves, plottedWaves, probesToAdd);
            RemoveWavesForProbes(plot, plottedWaves, probesToRemove);
            EditWavesForProbes(chart, plot, sourceWaves, plottedWaves, probesToEdit);
        }

        #region Add

        private void AddWavesForProbes(
            SDFInterfaces.IChart chart,
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.ISourceWave> sourceWaves,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            List<InteractiveProbeData> probesToAdd)
        {
            foreach (InteractiveProbeData probe in probesToAdd)
                AddWavesForSingleProbe(chart, plot, sourceWaves, plottedWaves, probe);
        }

        /// <summary>
        /// Every source wave that matches the probe gets its own plotted wave.
        /// </summary>
        private void AddWavesForSingleProbe(
            SDFInterfaces.IChart chart,
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.ISourceWave> sourceWaves,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            InteractiveProbeData probe)
        {
            List<SDFInterfaces.ISourceWave> relatedSourceWaves
                = sourceWaves.FindAll(x => IsProbeRelatedToWave(probe, x));
            foreach (SDFInterfaces.ISourceWave sourceWave in relatedSourceWaves)
                AddSingleWaveForSingleProbe(chart, plot, plottedWaves, sourceWave, probe);
        }

        private void AddSingleWaveForSingleProbe(
            SDFInterfaces.IChart chart,
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            SDFInterfaces.ISourceWave wave,
            InteractiveProbeData probe)
        {
            // The axis is picked, and inserted if needed, before it is selected and before the
            // wave is added.
            int axisIndex = GetAxisIndexForProbeWave(plot, plottedWaves, probe, out bool needNewAxis);

            if (needNewAxis)
                InsertPlotAxis(plot, axisIndex);

            plot.SelectAxis(axisIndex);

            string suffix = wave.GetProperty_Suffix();
            // Example: expression "V(OUT)" with suffix "xy" gives the y-expression "V(OUT)xy" and
            // the wave name "V(OUT) y".
            string yExpression = probe.Expression + suffix;
            string waveName = GetWaveNameByProbe(probe, suffix);
            Rt_SimView.TDataType dataType = wave.GetProperty_DataType();
            // A probe colour of 0x808080 is not passed through; 0xFFFFFFFF is used instead.
            uint color = probe.Color == 0x808080 ? 0xFFFFFFFF : probe.Color;
            var yUnits = new StringBuilder(wave.GetProperty_YUnits());
            string hint = wave.GetProperty_Hint();
            SDFInterfaces.IPlottedWave plottedWave =
                chart.AddEquationWave(yExpression, waveName, dataType, false, false, color, yUnits, suffix, hint);
            // If the chart did not create a wave, this source wave is skipped and nothing is
            // recorded.
            if (plottedWave == null)
                return;

            chart.CreateEquationWave(plottedWave.ExtractYExpression(), plottedWave.ExtractXExpression(), plottedWave);
            plot.GetProperty_SelectedAxisInterface().RescaleAxis();

            // Recording the wave lets later axis choices in the same update see it.
            plottedWaves.Add(plottedWave);
        }

        /// <summary>
        /// Packs the axes: voltage goes to 0, current to 1 and power to 2, and each index drops by
        /// one for every lower kind that is absent. Example: a power probe with no "v(" wave on
        /// axis 0 but an "i(" wave on axis 0 gets index 2 - 1 = 1. It needs a new axis if no "p("
        /// wave is on axis 1.
        /// </summary>
        private int GetAxisIndexForProbeWave(
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            InteractiveProbeData probe,
            out bool needNewAxis)
        {
            needNewAxis = false;
            int index = 0;

            switch (probe.Type)
            {
                case TSimProbeType.ET_SIM_PW_PROBE_TYPE_V:
                case TSimProbeType.ET_SIM_PW_PROBE_TYPE_VD:
                    index = 0;
                    needNewAxis = !HasWaveOfTypeOnAxis(plot, plottedWaves, "v", index);
                    break;

                case TSimProbeType.ET_SIM_PW_PROBE_TYPE_I:
                    index = 1;
                    if (!HasWaveOfTypeOnAxis(plot, plottedWaves, "v", 0))
                        --index;
                    needNewAxis = !HasWaveOfTypeOnAxis(plot, plottedWaves, "i", index);
                    break;

                case TSimProbeType.ET_SIM_PW_PROBE_TYPE_W:
                    index = 2;
                    if (!HasWaveOfTypeOnAxis(plot, plottedWaves, "v", 0))
                        --index;
                    if (!HasWaveOfTypeOnAxis(plot, plottedWaves, "i", 1) &&
                        !HasWaveOfTypeOnAxis(plot, plottedWaves, "i", 0))
                        --index;
                    needNewAxis = !HasWaveOfTypeOnAxis(plot, plottedWaves, "p", index);
                    break;
            }

            // A new axis is needed only when no wave of this kind is at the index and that axis
            // either does not exist or already holds waves. An existing empty axis is reused
            // instead.
            bool plotAxisExists = index < plot.GetProperty_AxisCount();
            bool axisIsEmpty = plotAxisExists && plot.GetProperty_AxisInterface(index).GetProperty_WaveCount() == 0;
            needNewAxis = needNewAxis && (!plotAxisExists || !axisIsEmpty);

            return index;
        }

        /// <summary>
        /// The kind is read from the equation prefix, case-insensitively and with or without a
        /// leading minus. For "v", both "V(OUT)" and "-v(OUT)" match.
        /// </summary>
        private bool HasWaveOfTypeOnAxis(
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            string type,
            int expectedAxisIndex)
        {
            return plottedWaves.Exists(x =>
                (x.GetProperty_EquationString().StartsWith(type + "(", StringComparison.OrdinalIgnoreCase)
                    || x.GetProperty_EquationString().StartsWith("-" + type + "(", StringComparison.OrdinalIgnoreCase))
                && plot.IndexOfAxis(plot.GetAxisForWave(x)) == expectedAxisIndex);
        }

        /// <summary>
        /// After NewAxis, walks from the last axis down to index + 1, moving all waves of the axis
        /// below into the current one. Inserting each at position 0 while reading backwards keeps
        /// their order. Example: with axes 0..2 and index 1, the count becomes 4, axis 3 takes axis
        /// 2's waves, and axis 2 takes axis 1's, leaving axis 1 empty.
        /// </summary>
        private void InsertPlotAxis(SDFInterfaces.IPlot plot, int index)
        {
            plot.NewAxis();

            for (int i = plot.GetProperty_AxisCount() - 1; i > index; --i)
            {
                SDFInterfaces.IPlotAxis axis = plot.GetProperty_AxisInterface(i);
                SDFInterfaces.IPlotAxis prev = plot.GetProperty_AxisInterface(i - 1);

                for (int j = prev.GetProperty_WaveCount() - 1; j >= 0; --j)
                {
                    SDFInterfaces.IPlottedWave wave = prev.GetProperty_WaveInterface(j);
                    prev.RemoveWave(j);
                    axis.InsertWave(0, wave, true);
                }
            }
        }

        #endregion

        #region Remove

        private void RemoveWavesForProbes(
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            List<InteractiveProbeData> probesToRemove)
        {
            foreach (InteractiveProbeData probe in probesToRemove)
                RemoveWavesForSingleProbe(plot, plottedWaves, probe);
        }

        /// <summary>
        /// Matching uses the expression, name and colour held in the given snapshot, so it must be
        /// the snapshot the waves were plotted with.
        /// </summary>
        private void RemoveWavesForSingleProbe(
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            InteractiveProbeData probe)
        {
            List<SDFInterfaces.IPlottedWave> relatedPlottedWaves
                = plottedWaves.FindAll(x => IsProbeRelatedToWave(probe, x));
            foreach (SDFInterfaces.IPlottedWave plottedWave in relatedPlottedWaves)
                RemoveSingleWave(plot, plottedWaves, plottedWave);
        }

        private void RemoveSingleWave(
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            SDFInterfaces.IPlottedWave wave)
        {
            SDFInterfaces.IPlotAxis waveAxis = plot.GetAxisForWave(wave);
            // The axis index is captured before the wave is removed, because an axis left empty is
            // then selected by that index and deleted.
            int axisIndex = plot.IndexOfAxis(waveAxis);

            plot.RemoveWave(wave);
            plottedWaves.Remove(wave);

            if (waveAxis.GetProperty_WaveCount() == 0)
            {
                plot.SelectAxis(axisIndex);
                plot.RemoveSelectedAxis();
            }
        }

        #endregion

        #region Edit

        private void EditWavesForProbes(
            SDFInterfaces.IChart chart,
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.ISourceWave> sourceWaves,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            List<Tuple<InteractiveProbeData, InteractiveProbeData>> probesToEdit)
        {
            foreach (Tuple<InteractiveProbeData, InteractiveProbeData> editProbes in probesToEdit)
            {
                InteractiveProbeData prevProbe = editProbes.Item1;
                InteractiveProbeData probe = editProbes.Item2;
                EditWavesForSingleProbe(chart, plot, sourceWaves, plottedWaves, prevProbe, probe);
            }
        }

        private void EditWavesForSingleProbe(
            SDFInterfaces.IChart chart,
            SDFInterfaces.IPlot plot,
            List<SDFInterfaces.ISourceWave> sourceWaves,
            List<SDFInterfaces.IPlottedWave> plottedWaves,
            InteractiveProbeData prevProbe,
            InteractiveProbeData probe)
        {
            // The cases are tried in order. Selecting adds waves, deselecting removes them, and a
            // new expression or type replaces them. Otherwise only the name or colour differs, and
            // the existing waves are edited in place.
            bool probeSelected = probe.Used && !prevProbe.Used;
            bool probeDeselected = !probe.Used && prevProbe.Used;
            bool probeChanged = probe.Expression != prevProbe.Expression || probe.Type != prevProbe.Type;

            if (probeSelected)
            {
                AddWavesForSingleProbe(chart, plot, sourceWaves, plottedWaves, probe);
                return;
            }

            if (probeDeselected)
            {
                // Matching uses the previous snapshot, which holds the name and colour the waves
                // were plotted with.
                RemoveWavesForSingleProbe(plot, plottedWaves, prevProbe);
                return;
            }

            if (probeChanged)
            {
                RemoveWavesForSingleProbe(plot, plottedWaves, prevProbe);
                AddWavesForSingleProbe(chart, plot, sourceWaves, plottedWaves, probe);
                return;
            }

            List<SDFInterfaces.IPlottedWave> relatedPlottedWaves
                    = plottedWaves.FindAll(x => IsProbeRelatedToWave(prevProbe, x));
            foreach (SDFInterfaces.IPlottedWave plottedWave in relatedPlottedWaves)
                EditSingleWaveForSingleProbe(plottedWave, prevProbe, probe);
        }

        private void EditSingleWaveForSingleProbe(
            SDFInterfaces.IPlottedWave wave,
            InteractiveProbeData prevProbe,
            InteractiveProbeData probe)
        {
            // The new name keeps the wave's own suffix, formatted as in GetWaveNameByProbe.
            if (probe.CustomName != prevProbe.CustomName)
            {
                string suffix = wave.GetProperty_Suffix();
                string waveName = GetWaveNameByProbe(probe, suffix);
                wave.SetProperty_Name(waveName);
            }

            // A probe colour of 0x808080 leaves the wave's colour as it is.
            if (probe.Color != prevProbe.Color && probe.Color != 0x808080)
                wave.SetProperty_Color(probe.Color);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Compares the source wave's name, with its suffix cut off, case-insensitively. For VD
        /// probes, the expression up to the first comma plus ")" is used, so "X(a,b)" matches a
        /// wave named "X(a)". Other types drop a leading minus, so "-V(OUT)" matches "V(OUT)".
        /// </summary>
        private bool IsProbeRelatedToWave(InteractiveProbeData probe, SDFInterfaces.ISourceWave wave)
        {
            string waveName = GetWaveNameWihoutSuffix(wave.GetProperty_Name(), wave.GetProperty_Suffix());
            switch (probe.Type)
            {
                case TSimProbeType.ET_SIM_PW_PROBE_TYPE_VD:
                    string expr = probe.Expression;
                    int index = expr.IndexOf(',');
                    string prefix = expr.Substring(0, index);
                    return string.Equals(prefix + ")", waveName, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Equals(GetUnsignedExpressionByProbe(probe), waveName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// A plotted wave belongs to the probe only when its equation, minus the suffix, equals the
        /// expression. Its name, minus the suffix, must equal the custom name (or the expression if
        /// there is none), and the colours must agree. A probe colour of 0x808080 matches any wave
        /// colour. A wave renamed or recoloured in the chart therefore no longer matches.
        /// </summary>
        private bool IsProbeRelatedToWave(
            InteractiveProbeData probe, SDFInterfaces.IPlottedWave wave)
        {
            string expression = probe.Expression;
            string waveExpression = GetWaveNameWihoutSuffix(wave.GetProperty_EquationString(), wave.GetProperty_Suffix());
            bool sameExpressions = string.Equals(expression, waveExpression, StringComparison.OrdinalIgnoreCase);

            string probeName = !string.IsNullOrEmpty(probe.CustomName) ? probe.CustomName : expression;
            string waveNameWithoutSuffix = GetWaveNameWihoutSuffix(wave.GetProperty_Name(), wave.GetProperty_Suffix());
            bool sameNames = string.Equals(probeName, waveNameWithoutSuffix, StringComparison.OrdinalIgnoreCase);

            uint probeColor = probe.Color;
            uint waveColor = wave.GetProperty_Color();
            bool sameColors = probeColor == waveColor || probeColor == 0x808080;

            return sameExpressions && sameNames && sameColors;
        }

        /// <summary>
        /// A null suffix leaves the name bare, and a one-character suffix is appended as it is. A
        /// longer suffix has its first character replaced by a space: "xy" becomes " y".
        /// </summary>
        private string GetWaveNameByProbe(InteractiveProbeData probe, string suffix)
        {
            string waveName = !string.IsNullOrEmpty(probe.CustomName) ? probe.CustomName : probe.Expression;
            if (suffix?.Length > 1)
                suffix = " " + suffix.Substring(1);
            return waveName + suffix;
        }

        private string GetUnsignedExpressionByProbe(InteractiveProbeData probe)
        {
            if (probe.Expression.StartsWith("-"))
                return probe.Expression.Substring(1);

            return probe.Expression;
        }

        /// <summary>
        /// Cuts as many characters as the suffix has from the end, without checking that they equal
        /// the suffix.
        /// </summary>
        private string GetWaveNameWihoutSuffix(string fullName, string suffix)
        {
            if (string.IsNullOrEmpty(suffix))
                return fullName;

            return fullName.Substring(0, fullName.Length - suffix.Length);
        }

        private List<SDFInterfaces.ISourceWave> GetSourceWaves(SDFInterfaces.IChart chart)
        {
            List<SDFInterfaces.ISourceWave> result = new List<SDFInterfaces.ISourceWave>();

            int sourceWaveCount = chart.GetProperty_SourceWaveCount();
            for (int i = 0; i < sourceWaveCount; ++i)
            {
                SDFInterfaces.ISourceWave sourceWave = chart.GetProperty_SourceWave(i);
                result.Add(sourceWave);
            }

            return result;
        }

        /// <summary>
        /// The count comes from the plot, but the waves are read from its full wave list.
        /// </summary>
        private List<SDFInterfaces.IPlottedWave> GetPlottedWaves(SDFInterfaces.IPlot plot)
        {
            List<SDFInterfaces.IPlottedWave> result = new List<SDFInterfaces.IPlottedWave>();

            SDFInterfaces.IPlottedWaveList waveList = plot.GetFullWaveList();
            int plottedWaveCount = plot.GetProperty_WaveCount();
            for (int i = 0; i < plottedWaveCount; ++i)
            {
                SDFInterfaces.IPlottedWave wave = waveList.GetProperty_PlottedWave(i);
                result.Add(wave);
            }

            return result;
        }

        /// <summary>
        /// Builds a map keyed by the unique id name of each sim probe's first schematic probe,
        /// limited to probes on the given document (paths compared case-insensitively). For
        /// duplicate ids the first probe wins. The map is empty when there is no document, project
        /// or SIM probe manager. Probes are loaded from the project on every call.
        /// </summary>
        private Dictionary<string, ISimProbe> GetSimProbesBySchProbeIds(RT_Workspace.IDocument document)
        {
            Dictionary<string, ISimProbe> result = new Dictionary<string, ISimProbe>();

            RT_Workspace.IProject project = document?.DM_Project();
            if (project == null)
                return result;

            ISimProbeManager probeManager =
                (DXP.GlobalVars.Client.GetServerModuleByName("SIM") as ISimSupportServerModule)?.GetSimProbeManager();
            if (probeManager == null)
                return result;

            probeManager.LoadFromProject(project);

            string documentFullPath = document.DM_FullPath();
            int probeCount = probeManager.GetProbeCount();
            for (int i = 0; i < probeCount; ++i)
            {
                ISimProbe probe = probeManager.GetProbe(i);
                if (probe.GetProbeSchProbeCount() == 0)
                    continue;

                RT_Workspace.INetItem netItem = probe.GetProbeSchProbe(0);
                if (string.Equals(documentFullPath, netItem.DM_OwnerDocumentFullPath(), StringComparison.OrdinalIgnoreCase))
                {
                    string uniqueIdName = netItem.DM_UniqueIdName();
                    if (!result.ContainsKey(uniqueIdName))
                        result.Add(uniqueIdName, probe);
                }
            }

            return result;
        }

        /// <summary>
        /// Skips VD negative probes and probes with no matching sim probe. The lookup uses the
        /// workspace's focused document, not schDocument.
        /// </summary>
        private List<InteractiveProbeData> GetProbeDataList(List<ProbeSource> probeList)
        {
            RT_Workspace.IDocument document = DXP.GlobalVars.DXPWorkSpace?.DM_FocusedDocument() as RT_Workspace.IDocument;
            Dictionary<string, ISimProbe> allSimProbes = GetSimProbesBySchProbeIds(document);

            List<InteractiveProbeData> result = new List<InteractiveProbeData>();
            foreach (ProbeSource probe in probeList)
            {
                if (!probe.IsVdNegProbe && allSimProbes.TryGetValue(probe.UniqueId, out ISimProbe simProbe))
                    result.Add(new InteractiveProbeData(probe, simProbe));
            }

            return result;
        }

        #endregion

        #endregion
    }
}
