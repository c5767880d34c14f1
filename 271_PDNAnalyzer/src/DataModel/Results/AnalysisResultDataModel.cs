/*
 * Holds the pass flag and the absolute and percentage figures for voltage drop, current density
 * and maximum via current of one analysis. Only the voltage-drop and current-density percentages
 * go through ValidatePercentValue on set; every other property stores exactly what it is given.
 */
using Melnotro.Quadrics.Layout.VoltageDrop;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Results
{
    internal class AnalysisResultDataModel : IAnalysisResultDataModel
    {
        private double voltageDropPercent;
        private double currentDensityPercent;

        public bool Passed { get; set; }
        public double VoltageDrop { get; set; }
        public double MaxViaCurrent { get; set; }
        public double CurrentDensity { get; set; }

        public double VoltageDropPercent
        {
            get => voltageDropPercent;
            set
            {
                // The extension's return value replaces the incoming value before it reaches the
                // field, so a later read returns the validated figure rather than the raw one.
                value = value.ValidatePercentValue();
                voltageDropPercent = value;
            }
        }

        public double CurrentDensityPercent
        {
            get => currentDensityPercent;
            set
            {
                value = value.ValidatePercentValue();
                currentDensityPercent = value;
            }
        }

        public double MaxViaCurrentPercent { get; set; }
    }
}
