/*
 * One row of the series element table: designator, pass state, voltage and resistance, the current
 * limit with the actual current and its margin in amps and percent, and the actual voltage drop.
 * Every value is text, like the other report rows.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class SeriesElementPerformanceSummary : ISeriesElementPerformanceSummary
    {
        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Pass / Fail")]
        public string Passed { get; set; }

        [DisplayName("Voltage (V)")]
        public string Voltage { get; set; }

        [DisplayName("Resistance (Ohms)")]
        public string Resistance { get; set; }

        [DisplayName("Max Current (A)")]
        public string MaxCurrent { get; set; }

        [DisplayName("Actual Current (A)")]
        public string ActualCurrent { get; set; }

        [DisplayName("Margin (A)")]
        public string MarginAbsolute { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent { get; set; }

        [DisplayName("Actual Voltage Drop (V)")]
        public string ActualVoltageDrop { get; set; }
    }
}
