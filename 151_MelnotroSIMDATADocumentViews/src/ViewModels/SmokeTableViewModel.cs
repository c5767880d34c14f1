/*
 * Builds the smoke table's rows from the first plot of a chart and keeps that chart, so the list
 * can be rebuilt when the hide-invalid option changes. Each plotted wave that is a smoke record
 * becomes one parameter row. CopyData gives a print copy its own row objects.
 */
using Melnotro.Controls.Wpf;
using System.Linq;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    public class SmokeTableViewModel
    {
        /// <summary>
        /// The last chart passed to UpdateParameterList; while it is null, toggling
        /// HideInvalidMeasurements just clears the list.
        /// </summary>
        private SDFInterfaces.IChart chart = null;
        private bool hideInvalidMeasurements = false;

        public SmokeTableViewModel()
        {
            Parameters = new ObservableCollectionEx<SmokeParameterViewModel>();
        }

        public bool HideInvalidMeasurements
        {
            get { return hideInvalidMeasurements; }
            set
            {
                hideInvalidMeasurements = value;
                // Any assignment, even of the current value, rebuilds the list from the stored
                // chart.
                this.UpdateParameterList(chart);
            }
        }
        public ObservableCollectionEx<SmokeParameterViewModel> Parameters { get; set; }
        public void UpdateParameterList(SDFInterfaces.IChart chart)
        {
            this.chart = chart;
            // The chart is stored before this check, and with no chart or no plots the list is
            // cleared outside the suppress block.
            if (chart is null || chart.GetProperty_PlotCount() < 1)
            {
                Parameters.Clear();
                return;
            }

            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                Parameters.Clear();
                var plot = chart.GetProperty_Plot(0);
                // A null plot gives a count of zero, and a null wave list makes every record null
                // so each is skipped; waves that are not smoke records are skipped too.
                var count = plot?.GetProperty_WaveCount() ?? 0;
                var waveList = plot?.GetFullWaveList();
                for (var index = 0; index < count; ++index)
                {
                    var smokeRecord = (waveList?.GetProperty_PlottedWave(index)) as SDFInterfaces.ISmokeRecord;
                    if (smokeRecord is null)
                        continue;

                    double percentage = smokeRecord.GetPercentage();
                    // Only with the option set are rows with an invalid measurement or a NaN
                    // percentage left out; otherwise they are kept.
                    if (HideInvalidMeasurements && (!smokeRecord.IsMeasurementValid() || double.IsNaN(percentage)))
                        continue;

                    SmokeParameterViewModel viewModel = new SmokeParameterViewModel
                    {
                        Component = smokeRecord.GetComponentName(),
                        Name = smokeRecord.GetParameterName(),
                        Value = smokeRecord.GetMeasuredValue(),
                        Limit = smokeRecord.GetLimit(),
                        Derating = smokeRecord.GetDerating(),
                        Percentage = percentage
                    };

                    Parameters.Add(viewModel);
                }
            }
        }
        public bool InMonochromePrintMode { get; set; }
        public void CopyData(SmokeTableViewModel dest)
        {
            // Row copies are appended to dest's current list, and the chart,
            // HideInvalidMeasurements and InMonochromePrintMode are not transferred.
            dest.Parameters.AddRangeSuppressChangeEvents(Parameters.Select(x => x.Copy()));
        }
    }
}
