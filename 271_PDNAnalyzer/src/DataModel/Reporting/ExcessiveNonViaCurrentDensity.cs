/*
 * One row of the excessive current density table for a net, layer and location, with limit and
 * actual density as numbers and the margin as text.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class ExcessiveNonViaCurrentDensity : IExcessiveNonViaCurrentDensity
    {
        [DisplayName("Net")]
        public string Net { get; set; }

        [DisplayName("Layer")]
        public string Layer { get; set; }

        [DisplayName("Location")]
        public string Location { get; set; }

        [DisplayName("Max Current Density")]
        public double MaxCurrentDensity { get; set; }

        [DisplayName("Actual Current Density")]
        public double ActualCurrentDensity { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent { get; set; }
        
        /// <summary>
        /// Unit of the two density values; only this property has no DisplayName.
        /// </summary>
        public CurrentDensityUnit CurrentDensityUnit { get; set; }
    }
}
