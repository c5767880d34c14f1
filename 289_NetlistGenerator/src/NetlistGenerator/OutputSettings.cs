/*
 * Plain settings holder with no behavior: the analysis setup and advanced settings models, one
 * flag per analysis kind from operating point through S-parameters, and flags for a time limit and
 * for showing messages.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace NetlistGenerator
{
    public class OutputSettings
    {
        public AnalysisSetupModel AnalysisSetup { get; set; }

        public AdvancedSettingsModel AdvancedSettings { get; set; }

        public bool OperatingPoint { get; set; }

        public bool DcSweep { get; set; }

        public bool Transient { get; set; }

        public bool AcSweep { get; set; }

        public bool TransferFunction { get; set; }

        public bool PoleZero { get; set; }

        public bool Noise { get; set; }

        public bool SParameters { get; set; }

        public bool TimeLimit { get; set; }

        public bool ShowMessages { get; set; }
    }
}
