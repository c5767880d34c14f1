using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Results
{
    /// <summary>
    /// Represent a single simulation result.
    /// </summary>
    public class SimulationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationResult"/> class.
        /// </summary>
        /// <param name="type">The simulation result type.</param>
        /// <param name="name">The simulation result name.</param>
        /// <param name="description">The simulation result description.</param>
        /// <param name="date">The date and time of simulation running.</param>
        /// <param name="isLocked">The simulation is locked.</param>
        public SimulationResult(SimulationResultType type, string name, string description, DateTimeOffset date, bool isLocked)
        {
            Type = type;
            Name = name;
            Description = description;
            Date = date;
            IsLocked = isLocked;
            // The default description starts empty and is filled only by SetDefaultDescription, so
            // it stays empty until a config is supplied.
            DefaultDescription = string.Empty;
        }
        
        /// <summary>
        /// Set default description to simulation result depending on config parameters.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        public void SetDefaultDescription(string config)
        {
            // Recomputes from the given config each call; a null or empty config resets the
            // default description to an empty string.
            DefaultDescription = GetAnalysysDefaultDescription(config);
        }

        /// <summary>
        /// Gets the simulation result type.
        /// </summary>
        public SimulationResultType Type { get; }

        /// <summary>
        /// Gets or sets the simulation result name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the simulation result description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the simulation result default description.
        /// </summary>
        public string DefaultDescription { get; private set; }

        /// <summary>
        /// Gets or sets the date and time of simulation running.
        /// </summary>
        public DateTimeOffset Date { get; set; }

        /// <summary>
        /// Gets or sets whether the simulation is locked.
        /// </summary>
        public bool IsLocked { get; set; }

        #region DefaultDescription

        /// <summary>
        /// Returns the analysys default description.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private string GetAnalysysDefaultDescription(string config)
        {
            // Null or empty config yields an empty description rather than a partial directive.
            if (string.IsNullOrEmpty(config))
            {
                return string.Empty;
            }

            // Result types not listed here fall through and get an empty description.
            switch (Type)
            {
                    
                case SimulationResultType.OperationPoint:
                    return GetOpDefaultDescription(config);
                case SimulationResultType.DCSweep:
                    return GetDcDefaultDescription(config);
                case SimulationResultType.Transient:
                    return GetTransientDefaultDescription(config);
                case SimulationResultType.ACSweep:
                    return GetAcDefaultDescription(config);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the OP analysis default description.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private string GetOpDefaultDescription(string config)
        {
            // Order of checks fixes the order in the bracket, for example ".op [TF, PZ]" when both
            // are enabled.
            var advancedAnalyzes = new List<string>();
            if (Utils.AnalysisEnabled(config, "TF_Analysis"))
            {
                advancedAnalyzes.Add("TF");
            }
            if (Utils.AnalysisEnabled(config, "PZ_Analysis"))
            {
                advancedAnalyzes.Add("PZ");
            }
            var description = ".op";
            // Sweep analyses are appended after the type-specific ones, for example ".op [TF,
            // Temp, MC]".
            AddAdvancedAnalyzesToDescription(ref description, config, advancedAnalyzes);
            return description;
        }

        /// <summary>
        /// Returns the DC analysis default description.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private string GetDcDefaultDescription(string config)
        {
            // Every value is read even when the secondary sweep is disabled; only the secondary
            // values are left out of the text then.
            Utils.GetParamValue(config, "DC_PrimarySource", out var sourcePrim, true);
            Utils.GetParamValue(config, "DC_PrimaryStart", out var startPrim, true);
            Utils.GetParamValue(config, "DC_PrimaryStop", out var stopPrim, true);
            Utils.GetParamValue(config, "DC_PrimaryStep", out var stepPrim, true);
            Utils.GetParamValue(config, "DC_EnableSecondary", out var enable2, true);
            Utils.GetParamValue(config, "DC_SecondarySource", out var source2, true);
            Utils.GetParamValue(config, "DC_SecondaryStart", out var start2, true);
            Utils.GetParamValue(config, "DC_SecondaryStop", out var stop2, true);
            Utils.GetParamValue(config, "DC_SecondaryStep", out var step2, true);
            // Example: source V1, start 0, stop 5, step 0.1 gives ".dc V1 0 5 0.1".
            var description = $".dc {sourcePrim} {startPrim} {stopPrim} {stepPrim}";
            if (Utils.StringToBool(enable2))
            {
                // With the secondary sweep enabled the four secondary values follow on the same
                // line, for example ".dc V1 0 5 0.1 V2 0 1 0.5".
                description += $" {source2} {start2} {stop2} {step2}";
            }
            // DC has no type-specific extras, so only enabled sweep analyses can add a bracket.
            AddAdvancedAnalyzesToDescription(ref description, config, new List<string>());
            return description;
        }

        /// <summary>
        /// Returns the transient analysis default description.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private string GetTransientDefaultDescription(string config)
        {
            var advancedAnalyzes = new List<string>();
            if (Utils.AnalysisEnabled(config, "TRAN_FourierAnalysis"))
            {
                advancedAnalyzes.Add("Fourier");
            }
            if (Utils.AnalysisEnabled(config, "TRAN_StressAnalysis"))
            {
                advancedAnalyzes.Add("Stress");
            }
            Utils.GetParamValue(config, "TRAN_StepTime", out var stepTime, true);
            Utils.GetParamValue(config, "TRAN_StopTime", out var stopTime, true);
            Utils.GetParamValue(config, "TRAN_AlwaysSetDefaults", out var alwaysSetDefaults, true);
            Utils.GetParamValue(config, "TRAN_DefaultCycles", out var defaultCycles, true);
            Utils.GetParamValue(config, "TRAN_DefaultPointsPerCycle", out var defaultPointsPerCycle, true);
            // When defaults are always set, step and stop time are ignored and the period form is
            // written instead.
            var useParams = !Utils.StringToBool(alwaysSetDefaults);
            // Example: step 1u and stop 10m give ".tran 1u 10m"; with defaults, 5 cycles and 100
            // points give ".tran period 5 100".
            var description = ".tran " + (useParams ? $"{stepTime} {stopTime}" : $"period {defaultCycles} {defaultPointsPerCycle}");
            AddAdvancedAnalyzesToDescription(ref description, config, advancedAnalyzes);
            return description;
        }

        /// <summary>
        /// Returns the AC analysis default description.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private string GetAcDefaultDescription(string config)
        {
            Utils.GetParamValue(config, "AC_SweepType", out var acSweepType, true);
            Utils.GetParamValue(config, "AC_TestPoints", out var testPoints, true);
            Utils.GetParamValue(config, "AC_StartFrequency", out var startFreq, true);
            Utils.GetParamValue(config, "AC_StopFrequency", out var stopFreq, true);
            // When SP analysis is enabled it replaces the AC form, and Noise is not reported even
            // if enabled.
            if (Utils.AnalysisEnabled(config, "SP_Analysis"))
            {
                // The sweep type is lower-cased; a missing value leaves an empty slot between
                // spaces.
                var description = $".sp {acSweepType?.ToLower()} {testPoints} {startFreq} {stopFreq}";
                AddAdvancedAnalyzesToDescription(ref description, config, new List<string>());
                return description;
            }
            else
            {
                var advancedAnalyzes = new List<string>();
                if (Utils.AnalysisEnabled(config, "Noise_Analysis"))
                {
                    advancedAnalyzes.Add("Noise");
                }
                var description = $".ac {acSweepType?.ToLower()} {testPoints} {startFreq} {stopFreq}";
                AddAdvancedAnalyzesToDescription(ref description, config, advancedAnalyzes);
                return description;
            }
        }

        /// <summary>
        /// Adds the advanced analyzes to description.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="config">The config parameters.</param>
        /// <param name="advancedAnalyzes">The advanced analyzes.</param>
        private void AddAdvancedAnalyzesToDescription(ref string description, string config, List<string> advancedAnalyzes)
        {
            // Mutates the passed list, so callers must pass a fresh list each time.
            var sweepList = GetSweepListFromConfig(config);
            advancedAnalyzes.AddRange(sweepList);
            if (advancedAnalyzes.Any())
            {
                // The bracket is added only when at least one extra analysis is enabled, for
                // example " [Fourier, Temp]".
                description = description + " [" + string.Join(", ", advancedAnalyzes) + "]";
            }
        }

        /// <summary>
        /// Returns the sweep advanced analysys list from config params.
        /// </summary>
        /// <param name="config">The config parameters.</param>
        /// <returns>String value.</returns>
        private List<string> GetSweepListFromConfig(string config)
        {
            // Fixed order Temp, Sweep, MC decides where these names appear in the bracket.
            List<string> sweepList = new List<string>();
            if (Utils.AnalysisEnabled(config, "TempSweep_Analysis"))
            {
                sweepList.Add("Temp");
            }
            if (Utils.AnalysisEnabled(config, "ParamSweep_Analysis"))
            {
                sweepList.Add("Sweep");
            }
            if (Utils.AnalysisEnabled(config, "MonteCarlo_Analysis"))
            {
                sweepList.Add("MC");
            }

            return sweepList;
        }

        #endregion
    }
}
