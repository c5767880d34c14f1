using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting
{
    /// <summary>
    /// The groups of the full report's settings table (another version's model, written from the
    /// report's calls).
    /// </summary>
    public enum SettingsCategory
    {
        Temperature,
        Ripple,
        Vias,
        Fields,
        SourceCurrentDensity,
        MeshSettings,
        MinimumPlaneSpacing,
        PinResolvingStrategy,
        SolverConvergence,
    }

    /// <summary>
    /// One group of the settings table, shown as one row: the group's name (its words split) and the
    /// values set in it, each as "name: value" (numbers in the invariant culture), joined by "; ".
    /// Which value a field carries depends on the group (the report's builder sets them).
    /// </summary>
    public class GlobalSettingsItem : IAnalyzerGlobalSettingsItem
    {
        public SettingsCategory Category { get; set; }
        public string Mode { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double MaxValue2 { get; set; }
        public double MaxValue3 { get; set; }
        public double WorstCaseIndicatorValue { get; set; }
        public double MaxFrequency { get; set; }
        public double ThermalConductivity { get; set; }
        public double R { get; set; }
        public bool PinResolvingCenterPad { get; set; }
        public bool PinResolvingEscape { get; set; }
        public string Power { get; set; }
        public DimPreferences DimPreferences { get; set; }

        public string Parameter => Regex.Replace(Category.ToString(), "(?<=[a-z])(?=[A-Z])", " ");

        public string Value
        {
            get
            {
                var parts = new List<string>();
                void Add(string name, double value)
                {
                    if (value != 0)
                        parts.Add(name + ": " + value.ToString(CultureInfo.InvariantCulture));
                }

                if (!string.IsNullOrEmpty(Mode))
                    parts.Add("Mode: " + Mode);
                Add("Min", MinValue);
                Add("Max", MaxValue);
                Add("Max 2", MaxValue2);
                Add("Max 3", MaxValue3);
                Add("Worst case indicator", WorstCaseIndicatorValue);
                Add("Max frequency", MaxFrequency);
                Add("Thermal conductivity", ThermalConductivity);
                Add("R", R);
                if (Category == SettingsCategory.PinResolvingStrategy)
                {
                    parts.Add("Center pad: " + (PinResolvingCenterPad ? "Yes" : "No"));
                    parts.Add("Escape: " + (PinResolvingEscape ? "Yes" : "No"));
                }

                if (!string.IsNullOrEmpty(Power))
                    parts.Add(Power.Trim().Replace("\r\n", "; ").Replace("\n", "; "));
                return string.Join("; ", parts);
            }
        }
    }
}
