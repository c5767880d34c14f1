/*
 * One row of the failed via table: a via's net, location and drill size, its current limit, actual
 * current and margin, then the same three for current density. Currents and densities are numbers,
 * while margins are text.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class FailedViaSummary : IFailedViaSummary
    {
        [DisplayName("Net")]
        public string Net { get; set; }

        [DisplayName("Location")]
        public string Location { get; set; }

        [DisplayName("Drill Diameter")]
        public string DrillDiameter { get; set; }

        [DisplayName("Max Current (A)")]
        public double MaxCurrent { get; set; }

        [DisplayName("Actual Current (A)")]
        public double ActualCurrent { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent1 { get; set; }

        [DisplayName("Max Current Density (A/m^2)")]
        public double MaxCurrentDensity { get; set; }

        [DisplayName("Actual Current Density (A/m^2)")]
        public double ActualCurrentDensity { get; set; }

        /// <summary>
        /// Second Margin (%) column, following the density pair; MarginPercent1 follows the current
        /// pair, and only the property name tells them apart.
        /// </summary>
        [DisplayName("Margin (%)")]
        public string MarginPercent2 { get; set; }
        /// <summary>
        /// Has no DisplayName, while the density labels name A/m^2 themselves.
        /// </summary>
        public CurrentDensityUnit CurrentDensityUnit { get; set; }
    }
}
