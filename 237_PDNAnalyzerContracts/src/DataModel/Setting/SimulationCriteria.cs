namespace PDNAnalyzer.Contracts.DataModel.Setting
{
    /// <summary>
    /// The criteria of a simulation run as the full report's settings table lists them (another
    /// version's model, written from the report's calls): temperatures, ripple, vias, fields, source
    /// current density, mesh, minimum plane spacing, pin resolving and the solver's convergence.
    /// Nothing of this version sets them: a document holds the defaults.
    /// </summary>
    public class SimulationCriteria
    {
        public double TemperatureMin { get; set; }
        public double TemperatureMax { get; set; }

        public string RippleMode { get; set; }
        public double RippleMinFrequency { get; set; }
        public double RippleMaxFrequency { get; set; }

        public string ViasMode { get; set; }
        public double ViasDetailedReplacementRatio { get; set; }

        public string FieldsMode { get; set; }
        public double FieldsStepSize { get; set; }
        public double FieldsMaxFrequency { get; set; }

        public string SourceCurrentDensityMode { get; set; }
        public double SourceCurrentDensityIgnoreBelow { get; set; }
        public double SourceCurrentDensitySpiralResolution { get; set; }

        public string MeshMode { get; set; }
        public double MeshStepSize { get; set; }
        public double ViaEdgeRatio { get; set; }
        public double MeshStepFrequency { get; set; }
        public double ThermalConductivity { get; set; }

        public string MpsMode { get; set; }
        public double PlaneToPlaneThickness { get; set; }
        public double HyperLynxXstartMil { get; set; }

        public bool PinResolvingCenterPad { get; set; }
        public bool PinResolvingEscape { get; set; }

        public string SolverMode { get; set; }
        public double? SolverMinVoltageChange { get; set; }
        public double? SolverMinVoltageChangePercentage { get; set; }
        public double? SolverTimeFrequencyChange { get; set; }
        public double SolverPassesPerDecade { get; set; }
        public double SolverMaxFrequency { get; set; }
    }
}
