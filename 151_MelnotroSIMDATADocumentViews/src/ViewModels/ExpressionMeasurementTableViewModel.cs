/*
 * Builds and maintains a WPF table of measurement rows gathered from a chart and its related
 * charts, with one column per run. UpdateMeasurementsList walks every plotted wave that carries
 * measurements. It keys each measurement by a group string and by its index on the wave, so
 * matching measurements from all runs collect under one key. It then either rebuilds the rows or
 * only appends new run columns to the rows already there. ExpressionMeasurements and
 * ExpressionMeasurementRunInfo are kept parallel, with each row's Values filled in the column
 * order of the run headers. Selection methods keep an anchor row for shift-range selection and
 * pass cell selection down to row values, and CopySelected turns the selected rows into
 * tab-separated clipboard text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.SimData.DocumentViews.Model;
using SDFInterfaces;
using System.Windows.Forms;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    public class ExpressionMeasurementTableViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Dictionary key for one table row: the group string from GetMeasGroup plus the
        /// measurement's index on its wave.
        /// </summary>
        private class MeasurementKey
        {
            public string Group { get; set; }
            public int MeasNum { get; set; }
        }

        /// <summary>
        /// Collects one row's data across runs; Measurements and Waves are parallel lists, so index
        /// i of each comes from the same wave, in the order the waves are visited.
        /// </summary>
        private class MeasurementInfo
        {
            public List<IMeasurement> Measurements { get; set; }
            public List<IPlottedWave> Waves { get; set; }
            public string GroupName { get; set; }
        }

        /// <summary>
        /// Compares keys by value, so the same group and index found on different waves land in one
        /// dictionary entry.
        /// </summary>
        private class MeasurementComparer : IEqualityComparer<MeasurementKey>
        {
            public bool Equals(MeasurementKey x, MeasurementKey y)
            {
                return x?.Group == y?.Group && x?.MeasNum == y?.MeasNum;
            }
            public int GetHashCode(MeasurementKey obj)
            {
                // The hash is the sum of both parts' hashes, which agrees with Equals because
                // equal keys have equal parts.
                return obj.Group.GetHashCode() + obj.MeasNum.GetHashCode();
            }
        }

        #region variables
        /// <summary>
        /// Header of the single column used when no wave has a run suffix; ShowExpandButton
        /// compares against it.
        /// </summary>
        private const string HeaderValue = "Value";

        private ICollectionView measurementsView;

        /// <summary>
        /// Anchor row for shift-click range selection; a ctrl-toggle or a plain click sets it, but
        /// range selection itself does not.
        /// </summary>
        private ExpressionMeasurement activeExpressionMeasurement;
        #endregion

        #region properties
        public Action OnUpdate { get; set; }
        public IChart Chart { get; private set; }

        /// <summary>
        /// Created on first access and then cached, so the group description is added only once.
        /// </summary>
        public ICollectionView MeasurementsView => this.measurementsView ?? (this.measurementsView = this.GetMeasurementsView());

        public ObservableCollectionEx<ExpressionMeasurement> ExpressionMeasurements { get; } = new ObservableCollectionEx<ExpressionMeasurement>();

        public ObservableCollectionEx<ExpressionMeasurement.RunInfo> ExpressionMeasurementRunInfo { get; } = new ObservableCollectionEx<ExpressionMeasurement.RunInfo>();

        /// <summary>
        /// True only when at least one run-suffix column exists, that is, when the first header is
        /// not the placeholder.
        /// </summary>
        public bool ShowExpandButton => this.ExpressionMeasurementRunInfo.Count > 0 && this.ExpressionMeasurementRunInfo.First().Header != HeaderValue;

        public bool InChartMode { get; set; }

        public bool InMonochromePrintMode { get; set; }
        #endregion

        //---------------------------------------------------------------------

        private ICollectionView GetMeasurementsView()
        {
            // WPF binds to this default view of the collection, so the grouping set here shows in
            // bound controls.
            var collection = CollectionViewSource.GetDefaultView(ExpressionMeasurements);
            collection.GroupDescriptions.Add(new PropertyGroupDescription(ExpressionMeasurement.GroupPropertyName));
            return collection;
        }

        public ExpressionMeasurement SelectedExpressionMeasurement
        {
            get
            {
                // Returns a row only when exactly one is selected; zero or several selected rows
                // give null.
                int count = ExpressionMeasurements.Count(x => x.Selected);
                return count == 1 
                    ? ExpressionMeasurements.First(x => x.Selected)
                    : null;
            }
        }

        /// <summary>
        /// Ctrl takes precedence over shift, so with both held the row is toggled, not
        /// range-selected. OnUpdate is invoked after every branch, including when model is null.
        /// </summary>
        public void SelectExpressionMeasurementWithModifier(ExpressionMeasurement model, bool ctrl, bool shift)
        {
            if (ctrl)
            {
                SwitchExpressionMeasurementSelection(model);
            }
            else if (shift)
            {
                SelectAllExpressionMeasurementInInterval(model);
            }
            else
            {
                SelectSingleExpressionMeasurement(model);
            }

            OnUpdate?.Invoke();
        }

        /// <summary>
        /// Toggles one row without touching the others and moves the anchor to it; a null model
        /// changes nothing.
        /// </summary>
        private void SwitchExpressionMeasurementSelection(ExpressionMeasurement model)
        {
            if (model == null)
            {
                return;
            }

            if (!model.Selected)
            {
                SelectExpressionMeasurement(model);
            }
            else
            {
                UnselectExpressionMeasurement(model);
            }

            activeExpressionMeasurement = model;
        }

        /// <summary>
        /// Selects every row between the anchor and model inclusive and deselects all others; the
        /// anchor stays put, so repeated shift-clicks extend from the same row. If the anchor is
        /// null or no longer listed, its index -1 is clamped to 0; e.g. with the anchor missing and
        /// model at index 3, rows 0 to 3 are selected.
        /// </summary>
        private void SelectAllExpressionMeasurementInInterval(ExpressionMeasurement model)
        {
            var modelIndex = ExpressionMeasurements.IndexOf(model);
            if (modelIndex == -1)
            {
                return;
            }

            var activeIndex = Math.Max(ExpressionMeasurements.IndexOf(activeExpressionMeasurement), 0);

            var min = Math.Min(activeIndex, modelIndex);
            var max = Math.Max(activeIndex, modelIndex);
            for (var i = 0; i < ExpressionMeasurements.Count; i++)
            {
                var x = ExpressionMeasurements[i];
                if (min <= i && i <= max)
                {
                    SelectExpressionMeasurement(x);
                }
                else
                {
                    UnselectExpressionMeasurement(x);
                }
            }
        }
        
        /// <summary>
        /// Deselects all other rows, selects model if one is given and makes it the anchor; a null
        /// model clears both the selection and the anchor.
        /// </summary>
        private void SelectSingleExpressionMeasurement(ExpressionMeasurement model)
        {
            foreach (var x in ExpressionMeasurements)
            {
                if (!ReferenceEquals(x, model))
                {
                    UnselectExpressionMeasurement(x);
                }
            }

            if (model != null)
            {
                SelectExpressionMeasurement(model);
            }

            activeExpressionMeasurement = model;
        }

        /// <summary>
        /// A previously chosen cell is kept only for rows with two or more values; rows with fewer
        /// get all cells deselected.
        /// </summary>
        private void SelectExpressionMeasurement(ExpressionMeasurement model)
        {
            model.Selected = true;
            
            var valueModel = model.SelectedValue;
            if (model.Values.Count < 2)
            {
                valueModel = null;
            }
            SelectExpressionMeasurementValue(model, valueModel);
        }

        private void UnselectExpressionMeasurement(ExpressionMeasurement model)
        {
            model.Selected = false;
            SelectExpressionMeasurementValue(model, null);
        }

        /// <summary>
        /// Makes valueModel the only selected cell of the row, and null deselects all cells. In
        /// chart mode it does nothing and leaves the cell flags as they are.
        /// </summary>
        public void SelectExpressionMeasurementValue(ExpressionMeasurement model, ExpressionMeasurement.ValueInfo valueModel)
        {
            if (model == null || InChartMode)
            {
                return;
            }

            foreach (var x in model.Values)
            {
                if (!ReferenceEquals(x, valueModel))
                {
                    x.Selected = false;
                }
            }

            if (valueModel != null)
            {
                valueModel.Selected = true;
            }
        }

        /// <summary>
        /// Selects every row through the same per-row path, without moving the anchor or invoking
        /// OnUpdate.
        /// </summary>
        public void SelectAll()
        {
            foreach (var x in ExpressionMeasurements)
            {
                SelectExpressionMeasurement(x);
            }
        }

        /// <summary>
        /// Builds tab-separated text: a header line of "Name" and the run headers, then each
        /// selected row's name and, if the row is enabled, its values. A group-name line is
        /// inserted whenever the group differs from the previous selected row's group, so rows must
        /// already be ordered by group for each group to appear once.
        /// </summary>
        public void CopySelected()
        {
            int count = ExpressionMeasurements.Count(x => x.Selected);
            if (count == 0)
            {
                return;
            }

            var resultString = "Name\t";
            var headerValues = ExpressionMeasurementRunInfo.Select(x => x.Header);
            resultString += string.Join("\t", headerValues);

            // Starts empty, so the first selected row's group is always written unless its name is
            // empty.
            var prevGroup = string.Empty;
            foreach (var x in ExpressionMeasurements)
            {
                if (!x.Selected)
                {
                    continue;
                }

                var curGroup = x.GroupName;
                if (curGroup != prevGroup)
                {
                    resultString += Environment.NewLine;
                    resultString += curGroup;
                    prevGroup = curGroup;
                }

                var values = x.Values.Select(t => t.Value);

                resultString += Environment.NewLine;
                resultString += x.Name;

                if (x.Enabled)
                {
                    resultString += "\t";
                    resultString += string.Join("\t", values);
                }
            }

            Clipboard.SetText(resultString);
        }

        /// <summary>
        /// Appends copies of this table's run headers and rows to dest without clearing what dest
        /// already holds.
        /// </summary>
        public void CopyData(ExpressionMeasurementTableViewModel dest)
        {
            dest.ExpressionMeasurementRunInfo.AddRangeSuppressChangeEvents(ExpressionMeasurementRunInfo.Select(x => x.Copy()));
            dest.ExpressionMeasurements.AddRangeSuppressChangeEvents(ExpressionMeasurements.Select(x => x.Copy()));
        }

        /// <summary>
        /// Lazily yields the main chart first, then each chart in the same parent collection whose
        /// related-chart id equals the main chart's unique id; a null chart yields nothing.
        /// </summary>
        private IEnumerable<IChart> GetChartGroup(IChart mainChart)
        {
            if (mainChart == null)
            {
                yield break;
            }

            yield return mainChart;

            var mainChartId = mainChart.GetProperty_UniqueId();
            var chartCollection = mainChart.GetProperty_Parent();
            
            int chartIndex = 0;
            int totalCharts = chartCollection.GetProperty_ChartCount();
            while (chartIndex < totalCharts)
            {
                var chart = chartCollection.GetProperty_Chart(chartIndex);
                if (chart.GetProperty_RelatedChartId() == mainChartId)
                {
                    yield return chart;
                }
                chartIndex++;
            }
        }

        /// <summary>
        /// Fills the table from the main chart of sourceChart's group. When fullUpdate is false and
        /// rows already exist, existing rows and values are kept and only columns past each row's
        /// current value count are filled, so new runs append on the right. In that case, keys that
        /// have no row yet are not added.
        /// </summary>
        public void UpdateMeasurementsList(IChart sourceChart, bool fullUpdate)
        {
            // A null source chart or parent leaves Chart null, which leads into the reset branch
            // below.
            Chart = sourceChart?.GetProperty_Parent()?.GetMainChart(sourceChart);

            if (Chart == null)
            {
                // Reset to no rows and a single placeholder column, so ShowExpandButton becomes
                // false.
                this.ExpressionMeasurements.Clear();
                using (ExpressionMeasurementRunInfo.DeclareSuppressChangeEventsBlock())
                {
                    this.ExpressionMeasurementRunInfo.Clear();
                    this.ExpressionMeasurementRunInfo.Add(new ExpressionMeasurement.RunInfo { Header = HeaderValue });
                    this.OnPropertyChanged(nameof(ShowExpandButton));
                }

                OnUpdate?.Invoke();

                return;
            }

            
            var expressionMeasurePair = new Dictionary<MeasurementKey, MeasurementInfo>(new MeasurementComparer());

            // Run headers in the order their suffixes are first met while walking charts, plots
            // and waves; each suffix appears once and keeps the hint of the first wave that had
            // it.
            var suffixes = new List<ExpressionMeasurement.RunInfo>();
            
            foreach (var chart in GetChartGroup(Chart))
            {
                var numberOfPlots = chart.GetProperty_PlotCount();
                for (int plotIndex = 0; plotIndex < numberOfPlots; plotIndex++)
                {
                    var plot = chart.GetProperty_Plot(plotIndex);
                    var fullWaveList = plot?.GetFullWaveList();

                    var numberOfWaves = plot?.GetProperty_WaveCount() ?? 0;
                    for (int waveIndex = 0; waveIndex < numberOfWaves; waveIndex++)
                    {
                        var wave = fullWaveList?.GetProperty_PlottedWave(waveIndex);
                        var numberOfMeasurements = wave?.GetProperty_TotalMeasurements() ?? 0;
                        if (numberOfMeasurements <= 0)
                        {
                            continue;  // skip the wave
                        }

                        var waveName = GetWaveName(wave);

                        var suffix = GetRunSuffix(wave);
                        
                        var hint = wave.GetProperty_Hint();
                        var xEquation = RemoveRunSuffix(wave.GetProperty_XEquationString(), suffix);
                        // Removes the "x: <equation>" part from the hint, along with leading
                        // spaces and commas, since the x equation already forms part of the group;
                        // a hint left empty becomes null.
                        if (!string.IsNullOrEmpty(hint) && !string.IsNullOrEmpty(xEquation))
                        {
                            var hintPart = "x: " + xEquation;
                            hint = hint.Replace(hintPart, string.Empty).TrimStart(' ', ',');
                            if (hint == string.Empty) hint = null;
                        }

                        if (!string.IsNullOrEmpty(suffix) && !suffixes.Exists(x => x.Header == suffix))
                        {
                            suffixes.Add(new ExpressionMeasurement.RunInfo { Header = suffix, Info = hint });
                        }

                        var measGroupName = RemoveRunSuffix(waveName, suffix);
                        // Waves from different runs of the same trace get the same group string,
                        // so their measurements with the same index collect under one key.
                        var measGroup = GetMeasGroup(wave, suffix, measGroupName, plot, plotIndex);

                        for (int measNum = 0; measNum < numberOfMeasurements; ++measNum)
                        {
                            var measurement = wave.GetProperty_Measurement(measNum);
                            var expKey = new MeasurementKey { Group = measGroup, MeasNum = measNum };
                            if (!expressionMeasurePair.ContainsKey(expKey))
                            {
                                expressionMeasurePair.Add(expKey, new MeasurementInfo { Measurements = new List<IMeasurement>(), Waves = new List<IPlottedWave>(), GroupName = measGroupName });
                            }

                            var value = expressionMeasurePair[expKey];
                            value.Measurements.Add(measurement);
                            value.Waves.Add(wave);
                        }
                    }
                }
            }

            // With no suffixes the data has no runs, so one placeholder column holds each row's
            // single value.
            if (suffixes.Count == 0)
            {
                suffixes.Add(new ExpressionMeasurement.RunInfo { Header = HeaderValue });
            }

            
            using (this.ExpressionMeasurements.DeclareSuppressChangeEventsBlock())
            {
                using (this.ExpressionMeasurementRunInfo.DeclareSuppressChangeEventsBlock())
                {
                    // Non-short-circuit OR on two bools: both sides are evaluated, and the result
                    // is the same as with ||.
                    if (this.ExpressionMeasurements.Count == 0 | fullUpdate)
                    {
                        // Recreate new items
                        this.ExpressionMeasurements.Clear();

                        // Grab everything from scratch, either because we did not have anything, or there is a full
                        // update.
                        foreach (var rec in expressionMeasurePair)
                        {
                            var measurements = rec.Value.Measurements;
                            var measGroup = rec.Key.Group;
                            var groupName = rec.Value.GroupName;
                            var measureNum = rec.Key.MeasNum;
                            // The row's name and enabled flag come from the first measurement in
                            // visit order; every entry has at least one, since an entry is created
                            // only right before a measurement is added to it.
                            var name = measurements.FirstOrDefault()?.GetProperty_Name();
                            var enabled = measurements.FirstOrDefault()?.GetProperty_Enabled() ?? false;
                            this.ExpressionMeasurements.Add(new ExpressionMeasurement(name, measGroup, groupName, measureNum, enabled, InChartMode, InMonochromePrintMode, OnUpdate));
                        }
                        // Headers are cleared together with the rows, so the header append below
                        // starts at column 0 and stays aligned with the new, empty Values lists.
                        this.ExpressionMeasurementRunInfo.Clear();
                    }

                    // Add a new column with displayed data
                    foreach (var rec in expressionMeasurePair)
                    {
                        var measurements = rec.Value.Measurements;
                        var waves = rec.Value.Waves;
                        var group = rec.Key.Group;
                        var measNum = rec.Key.MeasNum;
                        var item = this.ExpressionMeasurements.FirstOrDefault(x => x.Group == group && x.MeasNum == measNum);
                        if (item != null)
                        {
                            var itemStart = item.Values.Count;
                            // Each column takes the measurement of the wave whose run suffix matches
                            // its header. A column this row has no wave for gets an empty cell when a
                            // later column has one; otherwise filling stops there.
                            var itemEnd = suffixes.Count;

                        
                            // Example with headers "1", "2", "3" and a row whose waves have
                            // suffixes "1" and "3": column 0 takes index 0. Column 1 finds no
                            // wave, but a later column has one, so it gets a NaN placeholder.
                            // Column 2 takes index 1.
                            for (int ii = itemStart; ii < itemEnd; ++ii)
                            {
                                var runIndex = waves.FindIndex(w => GetRunSuffix(w) == suffixes[ii].Header);
                                // Suffixless waves are matched by position, so column ii takes the
                                // ii-th collected measurement.
                                if (runIndex < 0 && string.IsNullOrEmpty(GetRunSuffix(waves[0])))
                                {
                                    runIndex = ii;
                                }
                                if (runIndex < 0 && suffixes.Skip(ii + 1).Any(x => waves.Exists(w => GetRunSuffix(w) == x.Header)))
                                {
                                    item.Values.Add(new ExpressionMeasurement.ValueInfo { DoubleValue = double.NaN, Value = Common.MiscUtils.NoValue, Info = suffixes[ii].Info });
                                    continue;
                                }
                                // Filling stops when no wave matches and none matches later, or
                                // when a positional index runs past the collected measurements;
                                // the remaining cells stay absent.
                                if (runIndex < 0 || runIndex >= measurements.Count)
                                {
                                    break;
                                }
                                item.AddValue(measurements[runIndex], waves[runIndex], suffixes[ii]);
                            }
                        }
                    }
                    
                    // Only headers beyond those already present are appended, matching the value
                    // columns filled above.
                    var currentCount = this.ExpressionMeasurementRunInfo.Count;
                    var totalCount = suffixes.Count;
                    for (int ii = currentCount; ii < totalCount; ++ii)
                    {
                        this.ExpressionMeasurementRunInfo.Add(suffixes[ii]);
                    }

                    this.OnPropertyChanged(nameof(ShowExpandButton));
                }
            }

            OnUpdate?.Invoke();
        }
        
        private string GetWaveName(IPlottedWave wave)
        {
            var value = wave.GetProperty_Name();
            if (string.IsNullOrEmpty(value))
            {
                value = wave.GetProperty_EquationString();
            }
            return value;
        }

        /// <summary>
        /// Returns the wave's suffix without its first character, or an empty string when the wave
        /// has no suffix.
        /// </summary>
        private string GetRunSuffix(IPlottedWave wave)
        {
            var value = wave.GetProperty_Suffix();
            if (!string.IsNullOrEmpty(value))
            {
                return value.Substring(1);
            }
            return string.Empty;
        }

        /// <summary>
        /// Removes the suffix plus the one character before it; e.g. source "abc.2" with suffix "2"
        /// has length 5, so Remove(5 - 1 - 1) leaves "abc". Source comes back unchanged when either
        /// string is empty or source does not end with suffix.
        /// </summary>
        private string RemoveRunSuffix(string source, string suffix)
        {
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(suffix) || !source.EndsWith(suffix))
            {
                return source;
            }

            return source.Remove(source.Length - suffix.Length - 1);
        }

        /// <summary>
        /// With a suffix, the group joins the suffix-free x equation, the suffix-free name, y
        /// units, plot index, axis index and measurement count, so only waves that agree on all of
        /// these line up as runs of one row.
        /// </summary>
        private string GetMeasGroup(IPlottedWave wave, string suffix, string groupName, IPlot plot, int plotNum)
        {
            if(string.IsNullOrEmpty(suffix)) // when measuring "fresh" data, just use a hash code to isolate
            {
                return wave.GetHashCode().ToString();
            }

            var xEquation = RemoveRunSuffix(wave.GetProperty_XEquationString(), suffix);
            var yUnits    = wave.GetProperty_YUnits();
            var axis      = plot.GetAxisForWave(wave);
            var axisNum   = plot.IndexOfAxis(axis);
            var measCount = wave.GetProperty_TotalMeasurements();

            return $"x: {xEquation}, y: {groupName}, units: {yUnits}, plot: {plotNum}, axis: {axisNum}, measNum: {measCount}";
        }
    }
}
