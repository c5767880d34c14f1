/*
 * Display models for a sensitivity table. UpdateParameterList reads the first plot of a chart and
 * turns each wave that is an ISensitivityRecord into a row holding absolute and relative
 * sensitivities. The row class formats those numbers through helpers in its base class, which show
 * NaN as a no-value text and add percent signs where needed.
 */
using SDFInterfaces;
using Melnotro.Controls.Wpf;
using Melnotro.SimData.DocumentViews.Common;
using System.Linq;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    /// <summary>
    /// One table row: the numeric properties are plain stored values, and the string properties
    /// format them again on every read.
    /// </summary>
    public class SensitivityParameterViewModel : ParameterWithHistogramViewModelBase
    {
        /// <summary>
        /// Parameter absolute sensitivity
        /// </summary>
        public double AbsValue { get; set; }

        /// <summary>
        /// Parameter absolute sensitivity as percentage
        /// </summary>
        public double AbsValuePercentage { get; set; }

        /// <summary>
        /// Parameter relative sensitivity
        /// </summary>
        public double RelValue { get; set; }

        /// <summary>
        /// Parameter relative sensitivity, either as actual value or as percentage.
        /// This depends on IsRelDeviationPercent.
        /// </summary>
        public double RelDeviation { get; set; }

        /// <summary>
        /// Normalized relative deviation.
        /// </summary>
        public double NormalizedRelDeviation { get; set; }

        /// <summary>
        /// Parameter relative sensitivity is percentage
        /// </summary>
        public bool IsRelDeviationPercent { get; set; }

        public string AbsValueString => ValueToText(AbsValue);
        public string AbsValuePercentageString => PercentageToText(AbsValuePercentage, 2);
        public string AbsValuePercentageTooltip => PercentageToTooltip(AbsValuePercentage);

        public string RelValueString => ValueToText(RelValue);
        /// <summary>
        /// RelDeviation is shown as a two-decimal percentage or as a plain value, chosen by
        /// IsRelDeviationPercent.
        /// </summary>
        public string RelDeviationString => IsRelDeviationPercent ? PercentageToText(RelDeviation, 2) : ValueToText(RelDeviation);
        public string RelDeviationTooltip => PercentageToTooltip(RelDeviation);

        /// <summary>
        /// Returns a new row carrying the name and every numeric and flag value of this one.
        /// </summary>
        public SensitivityParameterViewModel Copy()
        {
            return new SensitivityParameterViewModel
            {
                Name = this.Name,
                AbsValue = this.AbsValue,
                AbsValuePercentage = this.AbsValuePercentage,
                RelValue = this.RelValue,
                RelDeviation = this.RelDeviation,
                NormalizedRelDeviation = this.NormalizedRelDeviation,
                IsRelDeviationPercent = this.IsRelDeviationPercent,
            };
        }
    }

    /// <summary>
    /// Shared formatting helpers for parameter rows; NaN always shows as MiscUtils.NoValue.
    /// </summary>
    public class ParameterWithHistogramViewModelBase
    {
        public string Name { get; set; }

        protected string ValueToText(double value)
        {
            if (double.IsNaN(value))
            {
                return MiscUtils.NoValue;
            }
            return MiscUtils.ValueToText(value);
        }

        /// <summary>
        /// Infinity is printed with default double formatting, NaN as the no-value text, and any
        /// other value with fixed decimals and a percent sign; e.g. 12.3456 with precision 2 gives
        /// "12.35%".
        /// </summary>
        protected string PercentageToText(double percentage, int precision)
        {
            if (double.IsInfinity(percentage))
            {
                return $"{percentage}";
            }
            if (double.IsNaN(percentage))
            {
                return MiscUtils.NoValue;
            }
            return $"{percentage.ToString($"F{precision}")}%";
        }

        /// <summary>
        /// Same special cases as PercentageToText, but finite values go through ValueToText instead
        /// of a fixed number of decimals.
        /// </summary>
        protected string PercentageToTooltip(double percentage)
        {
            if (double.IsInfinity(percentage))
            {
                return $"{percentage}";
            }
            if (double.IsNaN(percentage))
            {
                return MiscUtils.NoValue;
            }
            return $"{ValueToText(percentage)}%";
        }
    }

    public class SensitivityTableViewModel : NotifyPropertyChangedBase
    {
        private string measurementName;

        public SensitivityTableViewModel()
        {
            Parameters = new ObservableCollectionEx<SensitivityParameterViewModel>();
        }

        /// <summary>
        /// Replaces all rows using plot 0 only, so later plots are ignored, and waves that are not
        /// sensitivity records are skipped. A null chart or a chart with no plots clears both the
        /// name and the rows instead.
        /// </summary>
        public void UpdateParameterList(IChart chart)
        {
            if (chart == null || chart.GetProperty_PlotCount() < 1)
            {
                MeasurementName = string.Empty;
                Parameters.Clear();
                return;
            }

            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                // Rows are cleared inside the same block that refills them, so the list is rebuilt
                // from scratch on every call.
                Parameters.Clear();

                var plot = chart.GetProperty_Plot(0);
                var numberOfWaves = plot?.GetProperty_WaveCount() ?? 0;
                var waves = plot?.GetFullWaveList();
                for (int k = 0; k < numberOfWaves; ++k)
                {
                    // Both a null wave list and a wave of another type give null here, so either
                    // case adds no row.
                    var rec = waves?.GetProperty_PlottedWave(k) as ISensitivityRecord;
                    if (rec != null)
                    {
                        var model = new SensitivityParameterViewModel
                        {
                            Name = rec.GetParameterName(),
                            AbsValue = rec.GetAbsoluteSensitivity(),
                            AbsValuePercentage = rec.GetAbsoluteSensitivityPercentage(),
                            RelValue = rec.GetRelativeSensitivity(),
                            RelDeviation = rec.GetRelativeDeviation(),
                            IsRelDeviationPercent = rec.IsRelativeDeviationPercent(),
                            NormalizedRelDeviation = rec.GetNormalizedRelativeDeviation(),
                        };
                        Parameters.Add(model);
                    }
                }

                // The same plot's title names the measurement; a null plot gives a null name.
                MeasurementName = plot?.GetProperty_Title();
            }
        }

        //---------------------------------------------------------------------
        // bindings

        public string MeasurementName
        {
            get => measurementName;
            set => Set(ref measurementName, value);
        }

        public ObservableCollectionEx<SensitivityParameterViewModel> Parameters { get; set; }

        public bool InMonochromePrintMode { get; set; }

        /// <summary>
        /// Writes the backing field directly, bypassing the MeasurementName setter, and appends row
        /// copies without clearing dest's existing rows.
        /// </summary>
        public void CopyData(SensitivityTableViewModel dest)
        {
            dest.measurementName = measurementName;
            dest.Parameters.AddRangeSuppressChangeEvents(Parameters.Select(x => x.Copy()));
        }
    }
}
