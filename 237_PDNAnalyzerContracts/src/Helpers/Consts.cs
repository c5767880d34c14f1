/*
 * Shared names, file extensions, unit labels and default numeric settings for the analyzer, held
 * as constants and read-only static fields and grouped into nested static classes by area. The
 * nested classes cover visualisation, auto-recognition, graphics, analytics, beta features,
 * output, global commands, reports, simulation and tests. The only run-time work is the static
 * initialisation of the sets, lists and array. A const is copied into every assembly that reads it
 * when that assembly is built, so changing one needs those callers rebuilt. A static readonly
 * field is read from this class each time it is used.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.Helpers

{
    public class Consts
    {
        /// <summary>
        /// Both sets use the default string comparer, so lookups are case-sensitive: "GND" is found
        /// but "gnd" is not. The fields are readonly, but the sets can still be changed through
        /// them, and any change is seen by every user in the process.
        /// </summary>
        public static readonly HashSet<string> CommonGroundBusNames = new HashSet<string>() { "GND", "AGND", "GROUND", "AGROUND" };
        public static readonly HashSet<string> CommonVoltageBusNames = new HashSet<string>() { "VCC", "VDD", "VSS", "VEE", "POWER", "PWR" };

        public const string ProjectName = "Power Analyzer by Keysight";
        public const string DocKind = "PDNAKeysight";
        public const string ServerName = "PDNAnalyzerKeysight";
        public const string PDNAServerPanelName = "PDNAKeysightViolationPanelView";
        /// <summary>
        /// Both extensions include the leading dot. They differ in letter case, so an exact ordinal
        /// comparison against a file extension must match that case.
        /// </summary>
        public const string RegularPCBDocExtension = ".pcbdoc";
        public const string RegularKeysightDocExtension = ".pdnaK";

        public const string VoltageDesignator = "V";
        public const string AmpereDesignator = "A";
        public const string OhmDesignator = "Ohm";
        public const string PercentDesignator = "%";

        public const string InfinityDesignator = "∞";

        public const string TechSet = "Melnotro_Power_Analyzer_by_Keysight";
        public const string PDNASaveToServerFeature = "KillSwitch_CoSimulatePOC";

        public const string DefaultMeasurementSystem = "mil";

        public const double DefaultResistanceOutValue = 0.001;
        public const double DefaultMaxCurrentCriteriaValue = 10d;
        public const double DefaultMaxPowerPinsCriteriaValue = 10.0d;
        public const double DefaultTotalLoadCurrentValue = 0.15;
        public const double DefaultVrmResistanceOutValue = 100d;

        public const double DefaultBiasCurrentValue = 0.000001;
        public const double DefaultMaxIOutValue = 10.0d;
        public const double DefaultMaxPowerDissipationValue = 5.0d;
        public const double DefaultMaxPowerPinsCurrentValue = 10.0d;
        public const double DefaultEfficiencyValue = 90.0d;
        
        /// <summary>
        /// The 2D and 3D heatmap file names end in ".txt" rather than in the View2dConfigArgs or
        /// View3dConfigArgs extensions used by the other config names.
        /// </summary>
        public static class Visualisation
        {
            public const string View2dConfigArgs = ".config_2dsimple";
            public const string Standard2dConfigFileName = "Standard_2D.config_2dsimple";
            public const string ClearLayer2dConfigFileName = "Melnotro 2D ClearLayerView.config_2dsimple";
            public const string HeatmapWithOverlay2dConfigFileName = "2DOverlayViewConfig.config_2dsimple";
            public const string Heatmap2dConfigFileName = "2DViewConfig.txt";

            public const string View3dConfigArgs = ".config_3d";
            public const string Standard3dConfigFileName = "Standard_3D.config_3d";
            public const string HeatmapWithOverlay3dConfigFileName = "3DOverlayViewConfig.config_3d";
            public const string Heatmap3dConfigFileName = "3DViewConfig.txt";

            public const double MinArrowSizeInMills = 0.5;
            public const double NoiseSuppressionLevel = 1.0;
            /// <summary>
            /// This is computed at compile time from NoiseSuppressionLevel, here 1.0 × 1.0 = 1.0,
            /// and it follows any edit to that constant on rebuild.
            /// </summary>
            public const double NoiseSuppressionLevelSqr = NoiseSuppressionLevel * NoiseSuppressionLevel;
            public const double EquipotentialLinesFontSize = 20d;
            public const int EquipotentialLinesDotSize = 6;

            /// <summary>
            /// The field cannot be reassigned, but its elements can be overwritten through it,
            /// which would change the defaults for every later reader.
            /// </summary>
            public static readonly double[] DefaultEquipotentialLinesValues = { 30, 50, 70 };
        }

        public static class AutoRecognition
        {
            /// <summary>
            /// These flags are const bools, so each branch that tests them is fixed when the
            /// calling code is built.
            /// </summary>
            public const bool UsePowerPort = true;
            public const bool UseSupplyNet = true;
            public const bool UseNetName = true;

            /// <summary>
            /// These lists keep their insertion order, and, like the sets above, their contents can
            /// be changed through the readonly fields.
            /// </summary>
            public static readonly List<string> NetNameMasks = new List<string> { "xVx", "x.xV", "x,xV" };
            public static readonly List<string> ResistorDesignators = new List<string>() { "R*", "RA*" };
            public static readonly List<string> DefaultConnectorsDesignators = new List<string> { "CN*", "X*" };
            public static readonly List<string> CapacitorsDesignators = new List<string>() { "C*", "CAP*" };
            public static readonly List<string> InductorsDesignators = new List<string>() { "L*" };
            public static readonly List<string> CustomSeriesDesignators = new List<string>() { "FB*", "F*", "S*" };
            public static readonly List<string> VRMKeywords = new List<string>() { "PWR", "REG", "Regulator", "Voltage", "Switch" };
        }

        public static class Graphic
        {
            /// <summary>
            /// The colours are consts, but the two Z corrections are static readonly. The Z values
            /// are therefore read from this class at run time and are not copied into callers.
            /// </summary>
            public const uint ArrowsColor = 0xDFDFDF;
            public const uint EquipotentialLinesLightColor = 0xFFFFFF;
            public const uint EquipotentialLinesDarkColor = 0x000000;
            public static readonly double ZCorrectionFor3DOverlayMode = -3.5d;
            public static readonly double ZCorrectionFor2DOverlayMode = -0.000001;
        }

        public static class Analytics
        {
            public const string OpenDocument = "OpenDocument";
        }

        public static class BetaFeatures
        {
            public const string UserProgram = "BetaUserProgram";
            public const string TechSet = "Beta_Features";
            public const string AllowFeatures = "System.AllowBetaFeatures";
        }

        public static class Generation
        {
            public const string OutputFolder = "PowerAnalyzerByKeysight_Output";
        }

        public static class GlobalCommand
        {
            public const string UndoCommand = "Undo";
            public const string RedoCommand = "Redo";
        }

        public static class Report
        {
            public const string ReportsCollectionFolderName = "HTMLReport";
            public const string ReportsTempFolderName = "Temp";
            public const string PcbDocumentTypeName = "PCB";
            public const string PassLabel = "Pass";
            public const string FailLabel = "Fail";
        }
        public static class Simulation
        {
            /// <summary>
            /// The MinAbs thresholds for voltage, current and resistance are all 0.0001, while
            /// SeriesMinAbsResistanceValue is 100 times smaller at 0.000001.
            /// </summary>
            public const double VRMIterationChangeRatioLimit = 0.001;
            public const double MinRpin = 0.001;
            public const double MinAbsVoltageValue = 0.0001;
            public const double MinAbsCurrentValue = 0.0001;
            public const double MinAbsResistanceValue = 0.0001;
            public const double SeriesMinAbsResistanceValue = 0.000001;

            public const double DefaultViaPlatingThickness = 0.7d;
            public const double DefaultBaseTemperature = 77.0d;

            public const double DefaultVia1MaxCurrent = 1.0d;
            public const double DefaultVia1Size = 1.0d;
            public const double DefaultVia2MaxCurrent = 2.0d;
            public const double DefaultVia2Size = 2.0d;
            public const double DefaultTemperatureCompensation = 0.00386d;
            /// <summary>
            /// DefaultMaxViaDensity is a double, while the two current-density defaults below are
            /// ints of the same magnitude. A value of 100000000 fits well inside int's limit of
            /// about 2.1 billion.
            /// </summary>
            public const double DefaultMaxViaDensity = 100000000.0d;

            public const int DefaultInternalLayersMaxCurrentDensity = 100000000;
            public const int DefaultSurfaceLayersMaxCurrentDensity = 100000000;
            public const bool DefaultEnableCurrentDensityNoiseFiltering = true;

            public const double DefaultPureCopperConductivity = 58800000;
            public const double DefaultPcbCopperConductivity = 47000000;

            /// <summary>
            /// The three sizes multiply to 40 × 40 × 5 = 8000.
            /// </summary>
            public const int ViasRegularNetCacheNetSizeX = 40;
            public const int ViasRegularNetCacheNetSizeY = 40;
            public const int ViasRegularNetCacheNetSizeZ = 5;

            public const double DefaultSimulationMeshSize = 19.685;         

        }

        public static class Tests
        {
            /// <summary>
            /// This name ends in ".PcbDoc", which differs in case from RegularPCBDocExtension
            /// (".pcbdoc"), so a case-sensitive extension check would not match it.
            /// </summary>
            public const string DummyFileName = "SimulationDummy.PcbDoc";
        }
    }
}
