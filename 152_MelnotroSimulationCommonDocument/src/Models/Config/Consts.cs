/*
 * Holds the string keys and fixed option values that simulation settings are stored and compared
 * under, grouped by analysis, plus one lookup table from integration method to display name. Every
 * member is a compile-time const except OptionMethodName, so other assemblies get these strings
 * copied in at build time and must be rebuilt to see a changed value. Many keys carry an analysis
 * prefix such as "DC_", "AC_" or "TRAN_". The members whose names end in N have no trailing number
 * in their values. Several short values, such as "LIN" and "_", are repeated as separate
 * constants, and each copy can change on its own.
 */
using System;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    /// <summary>
    /// Contains only constants and one static table; nothing here reads or writes settings, so each
    /// value matters solely to code that compares against it or builds keys from it.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// These equal what bool.ToString() returns for true and false, so a flag written with
        /// ToString matches them; note the capital first letter, unlike the "YES", "1" and "0" flag
        /// values further down.
        /// </summary>
        public const string True = "True";
        public const string False = "False";

        // Optional analysis
        // Operating point analysis
        public const string OpAnalysis = "OP_Analysis";

        /// <summary>
        /// The three display types for operating point results are plain words with no "OP_"
        /// prefix, unlike the analysis key above.
        /// </summary>
        public const string OpDisplayTypeVoltage = "Voltage";
        public const string OpDisplayTypeCurrent = "Current";
        public const string OpDisplayTypePower = "Power";

        // Transfer function analysis
        public const string TfAnalysis = "TF_Analysis";
        /// <summary>
        /// Transfer function uses an enable key plus source and reference keys, all sharing the
        /// "TF_" prefix.
        /// </summary>
        public const string TfEnabled = "TF_Enabled";
        public const string TfSource = "TF_Source";
        public const string TfReference = "TF_Reference";

        // Pole/zero analysis
        public const string PzAnalysis = "PZ_Analysis";
        /// <summary>
        /// The member names describe roles, but the stored keys are numbered: input node is
        /// "PZ_Node1", its reference "PZ_Node2", output "PZ_Node3" and output reference "PZ_Node4".
        /// </summary>
        public const string PzEnabled = "PZ_Enabled";
        public const string PzInputNode = "PZ_Node1";
        public const string PzInputRefNode = "PZ_Node2";
        public const string PzOutputNode = "PZ_Node3";
        public const string PzOutputRefNode = "PZ_Node4";
        public const string PzAnalType = "PZ_AnalType";
        /// <summary>
        /// Values stored under PzAnalType are poles only, zeros only, or both; PzTfType below takes
        /// "VOL" or "CUR" in the same way.
        /// </summary>
        public const string PzAnalTypePoles = "POL";
        public const string PzAnalTypeZeros = "ZER";
        public const string PzAnalTypePolesAndZeros = "PZ";
        public const string PzTfType = "PZ_TfType";
        public const string PzTfTypeVoltage = "VOL";
        public const string PzTfTypeCurrent = "CUR";

        // Sweeps
        // Dc sweep analysis
        public const string DcAnalysis = "DC_Analysis";
        /// <summary>
        /// The primary sweep has source, start, stop and step keys; the secondary set mirrors them
        /// and is switched by DcEnableSecondary, which is a separate key from its values.
        /// </summary>
        public const string DcPrimarySource = "DC_PrimarySource";
        public const string DcPrimaryStart = "DC_PrimaryStart";
        public const string DcPrimaryStop = "DC_PrimaryStop";
        public const string DcPrimaryStep = "DC_PrimaryStep";
        public const string DcEnableSecondary = "DC_EnableSecondary";
        public const string DcSecondarySource = "DC_SecondarySource";
        public const string DcSecondaryStart = "DC_SecondaryStart";
        public const string DcSecondaryStop = "DC_SecondaryStop";
        public const string DcSecondaryStep = "DC_SecondaryStep";
        /// <summary>
        /// The custom and variable keys here end without a number, unlike PzInputNode's "PZ_Node1"
        /// or ParamSweepParameter1's "ParamSweep_Parameter1".
        /// </summary>
        public const string DcCustomEnabledN = "DC_CustomEnabled";
        public const string DcCustomSourceN = "DC_CustomSource";
        public const string DcCustomStartN = "DC_CustomStart";
        public const string DcCustomStopN = "DC_CustomStop";
        public const string DcCustomStepN = "DC_CustomStep";
        /// <summary>
        /// DC, AC and TRAN each define the same eight variable keys under their own prefix, and
        /// each also has its own ShowMeasTableChart key.
        /// </summary>
        public const string DcVariableEnabledN = "DC_VariableEnabled";
        public const string DcVariableN = "DC_Variable";
        public const string DcXVariableN = "DC_XVariable";
        public const string DcVariablePlotN = "DC_VariablePlot";
        public const string DcVariableAxisN = "DC_VariableAxis";
        public const string DcVariableNameN = "DC_VariableName";
        public const string DcVariableUnitsN = "DC_VariableUnits";
        public const string DcVariableColorN = "DC_VariableColor";
        public const string DcShowMeasTableChart = "DC_ShowMeasTableChart";

        // Ac sweep analysis
        public const string AcAnalysis = "AC_Analysis";
        /// <summary>
        /// These hold the AC frequency range and point count; how the points are spread is stored
        /// separately under AcSweepType.
        /// </summary>
        public const string AcStartFrequency = "AC_StartFrequency";
        public const string AcStopFrequency = "AC_StopFrequency";
        public const string AcTestPoints = "AC_TestPoints";
        public const string AcVariableEnabledN = "AC_VariableEnabled";
        public const string AcVariableN = "AC_Variable";
        public const string AcXVariableN = "AC_XVariable";
        public const string AcVariablePlotN = "AC_VariablePlot";
        public const string AcVariableAxisN = "AC_VariableAxis";
        public const string AcVariableNameN = "AC_VariableName";
        public const string AcVariableUnitsN = "AC_VariableUnits";
        public const string AcVariableColorN = "AC_VariableColor";
        public const string AcShowMeasTableChart = "AC_ShowMeasTableChart";
        public const string AcSweepType = "AC_SweepType";
        /// <summary>
        /// These are the same three strings as the first three ParamSweep types further down, but
        /// defined separately, so changing one set leaves the other as it is.
        /// </summary>
        public const string AcSweepTypeLinear = "LIN";
        public const string AcSweepTypeDecade = "DEC";
        public const string AcSweepTypeOctave = "OCT";

        // Noise analysis
        public const string NoiseAnalysis = "Noise_Analysis";
        /// <summary>
        /// Noise has its own enable key next to the group key, with source, output and reference
        /// keys for the circuit points.
        /// </summary>
        public const string NoiseEnabled = "Noise_Enabled";
        public const string NoiseSource = "Noise_Source";
        public const string NoiseOutput = "Noise_Output";
        public const string NoiseReference = "Noise_Reference";
        public const string NoiseStart = "Noise_Start";
        public const string NoiseStop = "Noise_Stop";
        public const string NoiseTestPoints = "Noise_TestPoints";
        public const string NoisePointsPerSummary = "Noise_PointsPerSummary";
        /// <summary>
        /// Noise keeps its own sweep type key, but no noise-specific sweep type values are defined
        /// in this class.
        /// </summary>
        public const string NoiseSweepType = "Noise_SweepType";

        // Scattering parameters
        public const string SpAnalysis = "SP_Analysis";
        public const string SpEnabled = "SP_Enabled";
        /// <summary>
        /// SP has only an enable flag and these two keys, whose values carry no number.
        /// </summary>
        public const string SpPortN = "SP_Port";
        public const string SpImpedanceN = "SP_Impedance";

        // Transient analysis
        public const string TranAnalysis = "TRAN_Analysis";
        public const string TranStartTime = "TRAN_StartTime";
        public const string TranStopTime = "TRAN_StopTime";
        public const string TranStepTime = "TRAN_StepTime";
        public const string TranMaxStepTime = "TRAN_MaxStepTime";
        public const string TranUseInitialConditions = "TRAN_UseInitialConditions";
        /// <summary>
        /// The always-set-defaults flag and the default cycle and points-per-cycle keys are stored
        /// next to the explicit times as independent keys.
        /// </summary>
        public const string TranAlwaysSetDefaults = "TRAN_AlwaysSetDefaults";
        public const string TranDefaultCycles = "TRAN_DefaultCycles";
        public const string TranDefaultPointsPerCycle = "TRAN_DefaultPointsPerCycle";
        public const string TranVariableEnabledN = "TRAN_VariableEnabled";
        public const string TranVariableN = "TRAN_Variable";
        public const string TranXVariableN = "TRAN_XVariable";
        public const string TranVariablePlotN = "TRAN_VariablePlot";
        public const string TranVariableAxisN = "TRAN_VariableAxis";
        public const string TranVariableNameN = "TRAN_VariableName";
        public const string TranVariableUnitsN = "TRAN_VariableUnits";
        public const string TranVariableColorN = "TRAN_VariableColor";
        /// <summary>
        /// Fourier analysis has a group key and its own enable key, like TRAN_StressAnalysis and
        /// TRAN_StressEnabled below; fundamental frequency and harmonic count complete it.
        /// </summary>
        public const string TranFourierAnalysis = "TRAN_FourierAnalysis";
        public const string TranFourierEnabled = "TRAN_FourierEnabled";
        public const string TranFourierFundFreq = "TRAN_FourierFundFreq";
        public const string TranFourierNumHarmonics = "TRAN_FourierNumHarmonics";
        public const string TranShowMeasTableChart = "TRAN_ShowMeasTableChart";
        public const string TranStressAnalysis = "TRAN_StressAnalysis";
        public const string TranStressEnabled = "TRAN_StressEnabled";

        // Temperature sweep analysis
        public const string TempSweepAnalysis = "TempSweep_Analysis";
        /// <summary>
        /// Temperature sweep uses start, stop and step only, with no sweep type or enable key.
        /// </summary>
        public const string TempSweepStart = "TempSweep_Start";
        public const string TempSweepStop = "TempSweep_Stop";
        public const string TempSweepStep = "TempSweep_Step";

        // Parameter sweep analysis
        public const string ParamSweepAnalysis = "ParamSweep_Analysis";
        /// <summary>
        /// The first and second parameter sweeps use keys ending in 1 and 2, while the custom ones
        /// further down end in no number.
        /// </summary>
        public const string ParamSweepParameter1 = "ParamSweep_Parameter1";
        public const string ParamSweepType1 = "ParamSweep_Type1";
        public const string ParamSweepStart1 = "ParamSweep_Start1";
        public const string ParamSweepStop1 = "ParamSweep_Stop1";
        public const string ParamSweepStep1 = "ParamSweep_Step1";
        /// <summary>
        /// The member names say Relative, but the stored keys read "ParamSweep_SweepType1" and
        /// "ParamSweep_SweepType2". These are distinct from the "ParamSweep_Type1" and
        /// "ParamSweep_Type2" keys held by ParamSweepType1 and ParamSweepType2.
        /// </summary>
        public const string ParamSweepRelative1 = "ParamSweep_SweepType1";
        public const string ParamSweepSecondaryEnabled = "ParamSweep_SecondaryEnabled";
        public const string ParamSweepParameter2 = "ParamSweep_Parameter2";
        public const string ParamSweepType2 = "ParamSweep_Type2";
        public const string ParamSweepStart2 = "ParamSweep_Start2";
        public const string ParamSweepStop2 = "ParamSweep_Stop2";
        public const string ParamSweepStep2 = "ParamSweep_Step2";
        public const string ParamSweepRelative2 = "ParamSweep_SweepType2";
        public const string ParamSweepCustomEnabledN = "ParamSweep_CustomEnabled";
        public const string ParamSweepCustomParameterN = "ParamSweep_CustomParameter";
        public const string ParamSweepCustomTypeN = "ParamSweep_CustomType";
        public const string ParamSweepCustomStartN = "ParamSweep_CustomStart";
        public const string ParamSweepCustomStopN = "ParamSweep_CustomStop";
        public const string ParamSweepCustomStepN = "ParamSweep_CustomStep";
        /// <summary>
        /// Of these sweep type values, "LIST" exists only in this set and not among the AC sweep
        /// types.
        /// </summary>
        public const string ParamSweepTypeLinear = "LIN";
        public const string ParamSweepTypeDecade = "DEC";
        public const string ParamSweepTypeOctave = "OCT";
        public const string ParamSweepTypeList = "LIST";

        // Monte carlo analysis
        public const string MonteCarloAnalysis = "MonteCarlo_Analysis";
        /// <summary>
        /// Run count and seed are single keys; the tolerance keys below come one per component
        /// group.
        /// </summary>
        public const string MonteCarloNumberOfRuns = "MonteCarlo_NumberOfRuns";
        public const string MonteCarloSeed = "MonteCarlo_Seed";
        public const string MonteCarloResistorTolerance = "MonteCarlo_ResistorTolerance";
        public const string MonteCarloCapacitorTolerance = "MonteCarlo_CapacitorTolerance";
        public const string MonteCarloInductorTolerance = "MonteCarlo_InductorTolerance";
        public const string MonteCarloTransistorTolerance = "MonteCarlo_TransistorTolerance";
        public const string MonteCarloDcSourceTolerance = "MonteCarlo_DCSourceTolerance";
        public const string MonteCarloDigitalTpTolerance = "MonteCarlo_DigitalTpTolerance";
        public const string MonteCarloDistributionType = "MonteCarlo_DistributionType";
        /// <summary>
        /// These are the three values stored under MonteCarloDistributionType, upper case as
        /// written.
        /// </summary>
        public const string MonteCarloDistributionTypeUniform = "UNIFORM";
        public const string MonteCarloDistributionTypeGauss = "GAUSS";
        public const string MonteCarloDistributionTypeWorst = "WORST";

        // Sensitivity analysis
        public const string SensitivityAnalysis = "Sensitivity_Analysis";
        /// <summary>
        /// Group and custom deviations each have their own enable key. The groups come as enable
        /// and deviation key pairs for resistor, capacitor, inductor, transistor, DC source and
        /// global parameter.
        /// </summary>
        public const string SensitivityGroupDeviationsEnabled = "Sensitivity_GroupDeviationsEnabled";
        public const string SensitivityCustomDeviationsEnabled = "Sensitivity_CustomDeviationsEnabled";
        public const string SensitivityParameterEnabledN = "Sensitivity_ParameterEnabled";
        public const string SensitivityParameterN = "Sensitivity_Parameter";
        public const string SensitivityParameterDeviationN = "Sensitivity_ParameterDeviation";
        public const string SensitivityGroupResistorEnabled = "Sensitivity_GroupResistorEnabled";
        public const string SensitivityGroupResistorDeviation = "Sensitivity_GroupResistorDeviation";
        public const string SensitivityGroupCapacitorEnabled = "Sensitivity_GroupCapacitorEnabled";
        public const string SensitivityGroupCapacitorDeviation = "Sensitivity_GroupCapacitorDeviation";
        public const string SensitivityGroupInductorEnabled = "Sensitivity_GroupInductorEnabled";
        public const string SensitivityGroupInductorDeviation = "Sensitivity_GroupInductorDeviation";
        public const string SensitivityGroupTransistorEnabled = "Sensitivity_GroupTransistorEnabled";
        public const string SensitivityGroupTransistorDeviation = "Sensitivity_GroupTransistorDeviation";
        public const string SensitivityGroupDcSourceEnabled = "Sensitivity_GroupDcSourceEnabled";
        public const string SensitivityGroupDcSourceDeviation = "Sensitivity_GroupDcSourceDeviation";
        public const string SensitivityGroupGlobalParameterEnabled = "Sensitivity_GroupGlobalParameterEnabled";
        public const string SensitivityGroupGlobalParameterDeviation = "Sensitivity_GroupGlobalParameterDeviation";

        // Interface
        public const string SimulationName = "SimulationName";
        /// <summary>
        /// Interface keys sit outside any analysis prefix. "ShowActiveSignalsProbes" is the one
        /// value here that does not repeat its member name, since it drops the "SimViewSetup" part.
        /// </summary>
        public const string OldCfgLoaded = "OldCfgLoaded";
        public const string SimViewSetup = "SimViewSetup";
        public const string SimViewSetupShowActiveSignalsProbes = "ShowActiveSignalsProbes";

        // Options
        public const string OptionMethod = "OPTION_Method";
        public const string OptionSpiceReferenceNode = "OPTION_SpiceRefNode";
        public const string OptionDigitalSupplyVCC = "OPTION_DVCC";
        public const string OptionDigitalSupplyVDD = "OPTION_DVDD";
        /// <summary>
        /// All four option keys above begin with "OPTION_", the value of this prefix, so a prefix
        /// test with it also matches OptionMethod, OptionSpiceReferenceNode and both digital supply
        /// keys.
        /// </summary>
        public const string OptionPrefix = "OPTION_";

        /// <summary>
        /// Display names for six integration methods. The field is readonly but the dictionary is
        /// not, so its entries can still be changed and are shared by every user of the class. The
        /// indexer throws KeyNotFoundException for a method that has no entry here.
        /// </summary>
        public static readonly Dictionary<IntegrationMethodType, string> OptionMethodName =
            new Dictionary<IntegrationMethodType, string>()
            {
                { IntegrationMethodType.Trapezoidal, "Trapezoidal" },
                { IntegrationMethodType.Gear2, "Gear 2" },
                { IntegrationMethodType.Gear3, "Gear 3" },
                { IntegrationMethodType.Gear4, "Gear 4" },
                { IntegrationMethodType.Gear5, "Gear 5" },
                { IntegrationMethodType.Gear6, "Gear 6" },
            };

        /// <summary>
        /// "YES" is a word while set and reset are the digits "1" and "0", so a value compared
        /// against one form does not match the other.
        /// </summary>
        public const string OptionFlagYes = "YES";
        public const string OptionFlagSet = "1";
        public const string OptionFlagReset = "0";

        // Stress derating
        public const string StressDeratingPrefix = "StressDerating_";
        /// <summary>
        /// The prefix already ends with "_", the same text as this delimiter, so joining the prefix
        /// directly to a name needs no extra delimiter.
        /// </summary>
        public const string StressDeratingParamDelimiter = "_";

        // Global
        public const string AnalysesDataSavedIndex = "AnalysesDataSavedIndex";
        /// <summary>
        /// These values of AnalysesDataSavedIndex are kept as strings, so they compare as text
        /// rather than as numbers.
        /// </summary>
        public const string AnalysesDataSavedIndexSaveAllVoltagesCurrentsPowers = "2";
        public const string AnalysesDataSavedIndexSaveActiveSignalsAndProbes = "4";
        /// <summary>
        /// SheetsToNetlist takes "0" for the document or "1" for the project, also as strings.
        /// </summary>
        public const string SheetsToNetlist = "SheetsToNetlist";
        public const string SheetsToNetlistDocument = "0";
        public const string SheetsToNetlistProject = "1";

        // Unified variables
        public const string VariableN = "Variable";
        /// <summary>
        /// Putting "DC_", "AC_" or "TRAN_" in front of VariableN or any of these five values gives
        /// the matching per-analysis key. For example, "AC_" + "VariableUnits" equals
        /// AcVariableUnitsN. VariableEnabled and XVariable have no unified counterpart.
        /// </summary>
        public const string VariablePlotN = "VariablePlot";
        public const string VariableAxisN = "VariableAxis";
        public const string VariableNameN = "VariableName";
        public const string VariableUnitsN = "VariableUnits";
        public const string VariableColorN = "VariableColor";

        // Measurements
        public const string MeasurementDelimiter = "_";
        /// <summary>
        /// Measurement field names are bare words with no prefix of their own. MeasurementDelimiter
        /// is a separate constant from the histogram, plot and sensitivity delimiters, though all
        /// four hold "_".
        /// </summary>
        public const string MeasurementN = "Measurement";
        public const string MeasurementEnabled = "Enabled";
        public const string MeasurementName = "Name";
        public const string MeasurementType = "Type";
        public const string MeasurementParameterNameN = "ParameterName";
        public const string MeasurementParameterValueN = "ParameterValue";

        public const string MeasurementHistoDelimiter = "_";
        /// <summary>
        /// Compile-time concatenation: "_" + "MeasurementHisto" + "_" gives "_MeasurementHisto_",
        /// with an underscore on both sides. The N keys below start "MeasurementHisto_" with
        /// nothing in front, so they do not begin with this prefix.
        /// </summary>
        public const string MeasurementHistoPrefix = MeasurementHistoDelimiter + "MeasurementHisto" +
                                                     MeasurementHistoDelimiter;
        public const string MeasurementHistoChartIdN = "MeasurementHisto_ChartId";
        public const string MeasurementHistoMeasNumN = "MeasurementHisto_MeasNum";
        public const string MeasurementHistoNameN = "MeasurementHisto_Name";
        public const string MeasurementHistoUnitsN = "MeasurementHisto_Units";
        public const string MeasurementHistoPlotN = "MeasurementHisto_Plot";
        public const string MeasurementHistoAxisN = "MeasurementHisto_Axis";
        public const string MeasurementHistoColorN = "MeasurementHisto_Color";
        public const string MeasurementHistoBinsNumberN = "MeasurementHisto_BinsNumber";

        public const string MeasurementPlotDelimiter = "_";
        /// <summary>
        /// Built the same way, this gives "_MeasurementPlot_"; the plot N keys below start without
        /// the leading underscore.
        /// </summary>
        public const string MeasurementPlotPrefix = MeasurementPlotDelimiter + "MeasurementPlot" +
                                                    MeasurementPlotDelimiter;
        public const string MeasurementPlotChartIdN = "MeasurementPlot_ChartId";
        public const string MeasurementPlotMeasNumN = "MeasurementPlot_MeasNum";
        public const string MeasurementPlotNameN = "MeasurementPlot_Name";
        public const string MeasurementPlotUnitsN = "MeasurementPlot_Units";
        public const string MeasurementPlotPlotN = "MeasurementPlot_Plot";
        public const string MeasurementPlotAxisN = "MeasurementPlot_Axis";
        public const string MeasurementPlotColorN = "MeasurementPlot_Color";
        public const string MeasurementPlotXAxisN = "MeasurementPlot_XAxis";
        /// <summary>
        /// This prefix has no leading delimiter and yields "MeasurementPlot_"; the suffixes are
        /// "_ParameterName" and "_ParameterValue". Placing text such as "2" between prefix and
        /// suffix gives "MeasurementPlot_2_ParameterName".
        /// </summary>
        public const string MeasurementPlotParameterPrefixN = "MeasurementPlot" + MeasurementPlotDelimiter;
        public const string MeasurementPlotParameterSuffixNameN = MeasurementPlotDelimiter + "ParameterName";
        public const string MeasurementPlotParameterSuffixValueN = MeasurementPlotDelimiter + "ParameterValue";

        // Measurement sensitivity analysis

        public const string MeasurementSensDelimiter = "_";
        /// <summary>
        /// Both values end in a fixed "0", giving "MeasurementSens_ChartId0" and
        /// "MeasurementSens_MeasNum0". Unlike the histogram and plot N keys, these already carry a
        /// number.
        /// </summary>
        public const string MeasurementSensChartId = "MeasurementSens" + MeasurementSensDelimiter + "ChartId0";
        public const string MeasurementSensMeasNum = "MeasurementSens" + MeasurementSensDelimiter + "MeasNum0";

        /// <summary>
        /// There are two temperature keys: the legacy one written in option bracket form and the
        /// plain "Temp".
        /// </summary>
        public const string TempLegacy = "Option[TEMP]";
        public const string Temp = "Temp";

        /// <summary>
        /// This value contains spaces, unlike the other keys in this class.
        /// </summary>
        public const string MixedSimConfigProfile = "Mixed Sim Configuration";

        /// <summary>
        /// nameof makes the value "LaunchDate", so renaming this constant also changes the key
        /// text.
        /// </summary>
        public const string LaunchDate = nameof(LaunchDate);

        /// <summary>
        /// This suffix begins with "_", so appending it to a key such as Temp gives
        /// "Temp_UserValue".
        /// </summary>
        public const string UserValueSuffix = "_UserValue";

        /// <summary>
        /// This key and the two below have no prefix and equal their member names.
        /// </summary>
        public const string DoLimitTime = "DoLimitTime";

        public const string ShowMessages = "ShowMessages";

        public const string InteractiveProbeMode = "InteractiveProbeMode";
    }
}
