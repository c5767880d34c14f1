/*
 * Builds a losses chart and its net selection list from a map of nets to their checked loss
 * results. Each result becomes a line series of magnitude over frequency, and each constraint
 * boundary of that result becomes an area series and a line series, grouped as upper or lower
 * bounds. The selection list holds an "all" entry, an optional "failed" entry and one entry per
 * net. Toggling a group entry cascades to the matching per-net entries, which then show or hide
 * that net's line series. After all series exist, a lower chart boundary is derived from the
 * lowest plotted magnitude and used to fill the lower-bound areas.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.UI.ViewModels.Charting;
using SIAnalyzer.UI.ViewModels.Selectable;

namespace SIAnalyzer.UI.ViewModels
{
    public sealed class LossesChartViewModel : ChartViewModel
    {
        /// <summary>
        /// Bound series are gathered here while results are read, so they can be appended to the
        /// chart only after every line series.
        /// </summary>
        private readonly List<ArgumentValueSeriesBase> upperBoundCollection = new List<ArgumentValueSeriesBase>();
        private readonly List<ArgumentValueSeriesBase> lowerBoundCollection = new List<ArgumentValueSeriesBase>();
        /// <summary>
        /// Default of -30 holds until SetChartLowerBoundary replaces it at the end of
        /// InitChartData.
        /// </summary>
        private double chartLowerBoundary = -30.0;
        private readonly Dictionary<INetCommonDataModel, IEnumerable<ILossesCheckedResult>> models;

        public double ChartLowerBoundary
        {
            get => this.chartLowerBoundary;
            set => this.Set(ref this.chartLowerBoundary, value);
        }

        /// <summary>
        /// Positive form of the boundary, e.g. -40 gives 40; it is what the lower-bound areas are
        /// inverted with.
        /// </summary>
        public double ChartInvertLowerBoundary => this.ChartLowerBoundary * -1;

        /// <summary>
        /// Assigned in InitSelectableCollection; left unset when models is empty, because that
        /// method returns early.
        /// </summary>
        public ICollectionView SelectableNetsCollectionView { get; set; }

        public override IEnumerable<SelectableNetItemViewModel> EnumerateRegularItems()
        {
            // Drops the group entries ("all" and "failed") and keeps the per-net entries.
            return this.SelectableNetsCollectionView.Cast<SelectableViewModel>().Where(x => x is SelectableReportItemViewModel).Cast<SelectableNetItemViewModel>();
        }

        public LossesChartViewModel(Dictionary<INetCommonDataModel, IEnumerable<ILossesCheckedResult>> models, string argumentAxisLabel, string argumentUnit, string valueAxisLabel, string valueUnit) : base(argumentAxisLabel, argumentUnit, valueAxisLabel, valueUnit)
        {
            this.models = models;
            // Selection is built first, so when it marks every entry selected the chart collection
            // is still empty and no series changes; line series are instead created already
            // selected.
            this.InitSelectableCollection();
            this.InitChartData();
        }

        private void InitChartData()
        {
            // Restarting the color sequence gives the series the same colors in the same order on
            // each build.
            Helpers.ChartColorHelper.ResetColors();
            foreach (var model in this.models)
            {
                foreach (var lossesResult in model.Value)
                {
                    var pts = lossesResult.LossesResult.ChartPoints;
                    var seriesModel = new LineSeriesModel(this, Helpers.ChartColorHelper.GetNextColor(), model.Key, lossesResult.DisplayName, pts.Select(pt => new ArgumentValuePoint()
                    {
                        Value = pt.Magnitude,
                        Argument = pt.FrequencyGHz
                    }))
                    {
                        IsSelected = true
                    };
                    this.ChartSeriesCollection.Add(seriesModel);
                    foreach (var boundaryModel in lossesResult.Constraint.Boundaries)
                    {
                        // Yields the start point, then the end point; it is called once per series
                        // so the area and the line each get their own enumeration.
                        IEnumerable<ArgumentValuePoint> EnumerateBoundaryPoints()
                        {
                            yield return new ArgumentValuePoint()
                            {
                                Value = boundaryModel.StartMagnitude,
                                Argument = boundaryModel.StartFrequencyGHz
                            };
                            yield return new ArgumentValuePoint()
                            {
                                Value = boundaryModel.EndMagnitude,
                                Argument = boundaryModel.EndFrequencyGHz
                            };
                        }
                        // Both series of a boundary receive the result's line series, which links
                        // them to that net's curve.
                        if (boundaryModel.IsLowerBoundary)
                        {
                            this.lowerBoundCollection.Add(new LowerBoundAreaSeriesModel(this, seriesModel, EnumerateBoundaryPoints()));
                            this.lowerBoundCollection.Add(new LowerBoundLineSeriesModel(this, seriesModel, EnumerateBoundaryPoints()));
                        }
                        else
                        {
                            this.upperBoundCollection.Add(new UpperBoundAreaSeriesModel(this, seriesModel, EnumerateBoundaryPoints()));
                            this.upperBoundCollection.Add(new UpperBoundLineSeriesModel(this, seriesModel, EnumerateBoundaryPoints()));
                        }
                    }
                }
            }
            // Both crosses attach to the first line series added, i.e. the first result of the
            // first net in dictionary order.
            var firstLineSeries = this.ChartSeriesCollection.FirstOrDefault(x => x is LineSeriesModel) as LineSeriesModel;
            if (firstLineSeries != null)
            {
                this.CrossA.SelectedSeries = firstLineSeries;
                this.CrossB.SelectedSeries = firstLineSeries;
                this.CrossA.Color = firstLineSeries.SeriesBrush;
                this.CrossB.Color = firstLineSeries.SeriesBrush;
            }
            // Upper bounds are added before lower bounds, all after the line series.
            this.ChartSeriesCollection.AddRange(this.upperBoundCollection);
            this.ChartSeriesCollection.AddRange(this.lowerBoundCollection);
            // Must run after every series is added, since it scans line series for their minimum
            // and inverts the lower-bound areas.
            this.SetChartLowerBoundary();
            // An empty property name signals that all properties changed.
            this.RaisePropertyChanged(string.Empty);
        }

        private void InitSelectableCollection()
        {
            // A net counts as failed when any of its results has a MostDeviatedLossesViolation
            // value.
            var selectableItemModels = this.models.Select(x => new SelectableReportItemViewModel(x.Key, x.Value.Any(r => r.MostDeviatedLossesViolation.HasValue))).ToList();
            if (!selectableItemModels.Any())
            {
                return;
            }
            var selectableAllReportItemsModel = new SelectableAllReportItemsViewModel(new Melnotro.Controls.Wpf.ObservableCollectionEx<SelectableReportItemViewModel>(selectableItemModels));
            var selectableFailedReportItemsModel = new SelectableFailedReportItemsViewModel(new Melnotro.Controls.Wpf.ObservableCollectionEx<SelectableReportItemViewModel>(selectableItemModels.Where(x => x.HasLossesViolation)));
            var selectableItems = new List<SelectableViewModel>()
            {
                selectableAllReportItemsModel
            };
            // The "failed" entry is offered only if at least one net has a violation.
            if (selectableFailedReportItemsModel.Items.Any())
            {
                selectableItems.Add(selectableFailedReportItemsModel);
            }
            selectableItems.AddRange(selectableItemModels);
            this.SelectableNetsCollectionView = new ListCollectionView(selectableItems);
            // Handlers are attached in list order, so the "all" entry cascades to the net entries
            // before their own handlers are attached.
            foreach (var item in this.SelectableNetsCollectionView.Cast<SelectableViewModel>())
            {
                if (item is SelectableAllReportItemsViewModel allReportItemsVM)
                {
                    allReportItemsVM.PropertyChanged += this.AllNetsSelectionChanged;
                }
                else if (item is SelectableFailedReportItemsViewModel failedReportItemsVM)
                {
                    failedReportItemsVM.PropertyChanged += this.FailedNetsSelectionChanged;
                }
                else if (item is SelectableReportItemViewModel reportItemVM)
                {
                    reportItemVM.PropertyChanged += this.ReportItemSelectionChanged;
                }
                item.IsSelected = true;
            }
        }

        private void ReportItemSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is SelectableReportItemViewModel reportItem)
            {
                // Only line series belonging to the same net model follow the entry's selection.
                foreach (var series in this.ChartSeriesCollection.Where(x => x is LineSeriesModel linemodel && linemodel.Model.Equals(reportItem.Model)))
                {
                    series.IsSelected = reportItem.IsSelected;
                }
            }
            // IsVisible is re-raised on every cross so bindings re-read it after series selection
            // changes.
            foreach (var cross in this.Crosses)
            {
                cross.RaisePropertyChanged(nameof(cross.IsVisible));
            }
        }

        private void FailedNetsSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only nets flagged with a losses violation follow the "failed" entry.
            if (sender is SelectableFailedReportItemsViewModel selectedAll)
            {
                foreach (var item in this.SelectableNetsCollectionView.Cast<SelectableViewModel>())
                {
                    if (item is SelectableReportItemViewModel reportItemVM && reportItemVM.HasLossesViolation)
                    {
                        item.IsSelected = selectedAll.IsSelected;
                    }
                }
            }
        }

        private void AllNetsSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is SelectableAllReportItemsViewModel selectedAll)
            {
                foreach (var item in this.SelectableNetsCollectionView.Cast<SelectableViewModel>())
                {
                    // Group entries are skipped; only per-net entries follow the "all" entry.
                    if (item is SelectableReportItemViewModel)
                    {
                        item.IsSelected = selectedAll.IsSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Lowest magnitude minus a 5 margin, snapped to a multiple of 5 and pushed one step lower
        /// if needed to keep the minimum inside. Example: minimum -27 gives -32, ceiling(-6.4)*5 =
        /// -30, and 30-5 = 25 &lt; 27 so -35. Minimum -32.3 gives -37.3, then -35, and 30 &lt; 32.3
        /// so -40.
        /// </summary>
        private void SetChartLowerBoundary()
        {
            // Starting at -25 means the boundary is never above -30, even when all values are
            // higher or there are no points.
            double minLoss = -25.0;
            double marginLoss = -5.0;
            foreach (var model in this.ChartSeriesCollection)
            {
                if (model is LineSeriesModel seriesModel && seriesModel.DataSeries.Any())
                {
                    var minValue = seriesModel.DataSeries.Min(x => x.Value);
                    minLoss = minValue < minLoss ? minValue : minLoss;
                }
            }
            double regular = minLoss + marginLoss;
            double remainder = regular % 5;
            double regularAbs = System.Math.Abs(marginLoss);
            // Values already on a multiple of 5, such as the default -30, are kept as they are.
            if (remainder != 0)
            {
                regular = System.Math.Ceiling(regular / regularAbs) * regularAbs;
                if (System.Math.Abs(regular) - regularAbs < System.Math.Abs(minLoss))
                {
                    regular += marginLoss;
                }
            }
            this.ChartLowerBoundary = regular;
            foreach (var areaModel in this.ChartSeriesCollection)
            {
                if (areaModel is LowerBoundAreaSeriesModel areaModelLower)
                {
                    areaModelLower.InvertData(this.ChartInvertLowerBoundary);
                }
            }
        }
    }
}
