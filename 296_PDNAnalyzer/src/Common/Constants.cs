/*
 * Shared read-only values for the analyzer: panel names and captions, drawing margins, colors, pen
 * widths and fonts, simulation base values, view and technology names, user-facing status and
 * error texts, result file names, and limits for recent-item lists. Everything is static, so no
 * instance of these classes is needed to read them.
 */
using System.Drawing;

namespace PDNAnalyzer.Common
{
    /// <summary>
    /// Names and captions for the dummy simulation files and for the three panels, each as a
    /// name/caption pair.
    /// </summary>
    class ConstValue
    {
        /// <summary>
        /// The empty public constructor allows instances, though every member is static.
        /// </summary>
        public ConstValue()
        {
        }

        public static readonly string PDNServerName = "PDN Analyzer";
        /// <summary>
        /// The archive, board and HTML dummy names share a stem. The HTML name is the board name
        /// with ".htm" appended.
        /// </summary>
        public static readonly string DummyODBName = "SimulationDummy.tgz";
        public static readonly string DummyFileName = "SimulationDummy.PcbDoc";
        public static readonly string DummyHtmFileName = "SimulationDummy.PcbDoc.htm";

        /// <summary>
        /// Each panel has an internal name and a separate caption. The main and result captions
        /// differ only by the word "Result".
        /// </summary>
        public static readonly string PDNServerPanelName = "PDNServerPanel";
        public static readonly string PDNServerPanelCaption = "PDN Analyzer";

        public static readonly string PDNServerResultPanelName = "PDNServerResultPanel";
        public static readonly string PDNServerResultPanelCaption = "PDN Analyzer Result";

        public static readonly string PDNServerBatchProcessPanelName = "PDNServerBatchProcessPanel";
        public static readonly string PDNServerBatchProcessPanelCaption = "PDN Analyzer Batch Runner";
    }

    /// <summary>
    /// Margins, pen colors and widths, and fonts used when painting. The error and correct pens
    /// share the same width of 3, and the normal pen is 2.
    /// </summary>
    class GraphicConstants
    {
        /// <summary>
        /// The empty public constructor allows instances, though every member is static.
        /// </summary>
        public GraphicConstants ()
        {
        }
        //
        // Summary:
        //     Height of top margin
        public static readonly int TopMargin = 20;
        //
        // Summary:
        //     Height of bottom margin
        public static readonly int BottomMargin = 20;
        //
        // Summary:
        //     black, normal color
        public static readonly Color NormalColor = Color.Black;

        //
        // Summary:
        //     2, width of a normal pen
        public static readonly int NormalPenWidth = 2;

        //
        // Summary:
        //     Red, pass warning color
        public static readonly Color ErrorColor = Color.Red;

        //
        // Summary:
        //     3, width of a warning pen
        public static readonly int ErrorPenWidth = 3;

        //
        // Summary:
        //     Green, pass correctly color
        public readonly static Color CorrectColor = Color.Green;

        //
        // Summary:
        //     3, width of a correct pen
        public readonly static int CorrectPenWidth = 3;

        //
        //Normal font
        public readonly static Font DefaultFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

        //
        //Bold font
        public readonly static Font DefaultBoldFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

        /// <summary>
        /// Two Z offsets, one per overlay mode. Both are negative, and the 2D value is far smaller
        /// in magnitude than the 3D one.
        /// </summary>
        public readonly static double ZCorrectionFor3DOverlayMode = -3.5;
        public readonly static double ZCorrectionFor2DOverlayMode = -0.000001;
    }

    /// <summary>
    /// Base physical values, view and configuration names, and the message texts used around a
    /// simulation run.
    /// </summary>
    class SimulationConstants
    {
        public static readonly double BaseTemp = 25.000;
        public static readonly double BaseAlpha = 0.40;
        /// <summary>
        /// The PCB copper conductivity below is set lower than this pure copper value.
        /// </summary>
        public static readonly double BasePureCopperConductivity = 58800000;
        public static readonly double BasePcbCopperConductivity = 47000000;
        public static readonly double DefaultViaWallThickness = 0.7; // in mil

        /// <summary>
        /// The dialog title reuses the same text as ConstValue.PDNServerName.
        /// </summary>
        public static readonly string ErrorDialogTitle = "PDN Analyzer";
        /// <summary>
        /// Two standard view configuration names and two analyzer-specific ones, one 2D and one 3D
        /// of each.
        /// </summary>
        public static readonly string ViewStandard2dConfigName = "Melnotro Standard 2D";
        public static readonly string ViewStandard3dConfigName = "Melnotro 3D Blue";
        public static readonly string View2dConfigName = "Melnotro 2D PDN Analyzer";
        public static readonly string View3dConfigName = "Melnotro 3D PDN Analyzer";
        public static readonly string TechSet = "Melnotro_SELVENO_Extension";

        /// <summary>
        /// Startup errors covering version, licensing, missing project, missing PCB and unsupported
        /// document kind.
        /// </summary>
        public static readonly string InvalidADNumberErrorMessage = "The minimum version number of Melnotro Designer to run PDN Analyzer is 16.0.8";
        public static readonly string LicenseNotActivatedMessage = "PDN Analyzer functionality is not activated";
        public static readonly string FreeProjectErrorMessage = "Error: Document must be part of a project.";
        public static readonly string NoPCBFileOpenedErrorMessage = "Error: There is no PCB document opened in current project.";
        public static readonly string NotSupportedDocKindErrorMessage = "Error: PDN Analyzer can not run with this document.";

        /// <summary>
        /// Readiness texts. One general message, then missing-item messages per role, then a "ready
        /// to simulate" message per role (power, sources, loads, ground).
        /// </summary>
        public static readonly string SimulateReadyMessage = "Ready to simulate";
        public static readonly string SimulateNoSinkMessage = "No current sink load";
        public static readonly string SimulateSourceMissingMessage = "Source missing";
        public static readonly string SimulateLoadMissingMessage = "Loads missing";
        public static readonly string SimulatePowerMissingMessage = "Power net missing";
        public static readonly string SimulateLoadPowerMissingMessage = "Loads power net missing";
        public static readonly string SimulateGroundMissingMessage = "Ground net missing";
        public static readonly string PowerComponentMissingMessage = "Power component missing";
        public static readonly string PowerPinsMissingMessage = "Power component pin(s) missing";
        public static readonly string GroundComponentMissingMessage = "Ground component missing";
        public static readonly string GroundPinsMissingMessage = "Ground component pin(s) missing";
        public static readonly string PowerReadySimulateMessage = "Power: ready to simulate";
        public static readonly string SourcesReadySimulateMessage = "Sources: ready to simulate";
        public static readonly string LoadsReadySimulateMessage = "Loads: ready to simulate";
        public static readonly string GroundReadySimulateMessage = "Ground: ready to simulate";
        public static readonly string LoadZeroAmpErrorMessage = "Current sink has zero amperage";
        public static readonly string TooManyNetsWarningMessage = "Many nets between source and loads, proceed with simulation?";

        /// <summary>
        /// Format strings for string.Format. {0} is the source or load name, {1} the allowed or
        /// minimum value, and {2} the actual value. All three source messages report current and
        /// the load message reports voltage.
        /// </summary>
        public static readonly string SourceCurrentResultErrorMessage = "Error: Source <{0}> exceeded max allowed PWR supply DC current magnitude. Allowed: {1}, Actual: {2}";
        public static readonly string SourcePwrPinResultErrorMessage = "Error: Source <{0}> exceeded max allowed PWR pin current magnitude. Allowed: {1}, Actual: {2}";
        public static readonly string SourceGndPinResultErrorMessage = "Error: Source <{0}> exceeded max allowed GND pin current magnitude. Allowed: {1}, Actual: {2}";
        public static readonly string LoadResultErrorMessage = "Error: Load <{0}> did not meet minimum required DC Voltage magnitude. Minimum: {1}, Actual: {2}";

        /// <summary>
        /// {0} receives the name of the offending stackup layer.
        /// </summary>
        public static readonly string LayerThicknessisZeroErrorMessage = "Invalid layer stackup: the thickness of layer '{0}' is zero";
        public static readonly string LayerDielectricConstantLessThanOneErrorMessage = "Invalid layer stackup: the dielectric constant of layer '{0}' is less than 1";

        /// <summary>
        /// Names of the files read from a result folder: one JSON mesh file and five CSV files.
        /// </summary>
        public static readonly string MeshFileName = "fields.json";
        public static readonly string CsvPinsResultFile = "pins.csv";
        public static readonly string CsvViasResultFile = "vias.csv";
        public static readonly string CsvVPinsResultFile = "vpins.csv";
        public static readonly string CsvVpin2PinResultFile = "vpin2pin.csv";
        public static readonly string CsvVComp2IdFile = "vcomp2id.csv";

        /// <summary>
        /// Progress and outcome texts, one for each stage or end state of a run.
        /// </summary>
        public static readonly string RunSuccessfulMessage = "Simulation completed successfully";
        public static readonly string RunCompleteWithErrorMessage = "Simulation completed. Found violations";
        public static readonly string RunFailedMessage = "Simulation failed, see details in the message panel";
        public static readonly string RunCancelledMessage = "Simulation cancelled";
        public static readonly string GenerateODBMessage = "Generating ODB++ files...";
        public static readonly string GenerateSettingsMessage = "Generating simulate settings file...";
        public static readonly string RunSolverMessage = "Running PIDC solver...";
        public static readonly string NoResultFolder = "Can't find the result folder";
        /// <summary>
        /// These concatenations read earlier static fields. Static readonly initializers run in
        /// declaration order, so CsvPinsResultFile, CsvViasResultFile and MeshFileName must stay
        /// declared above these lines, or they would still be null here.
        /// </summary>
        public static readonly string NoPinsResultFile = CsvPinsResultFile + " doesn't exist";
        public static readonly string NoViassResultFile = CsvViasResultFile + " doesn't exist";
        public static readonly string NoMeshResultFile = MeshFileName + " doesn't exist";
        /// <summary>
        /// Ends with a space, so the caller's appended name follows directly.
        /// </summary>
        public static readonly string LoadAndAnalyzeResult = "Load and analyze result for ";
        public static readonly string FoundViolationMessage = "Found violations";
        public static readonly string NoViolationMessage = "No violations";

        /// <summary>
        /// Validation texts for numeric inputs, one for zero and one for negative values.
        /// </summary>
        public static readonly string ZeroValueError = "Zero value is not allowed";
        public static readonly string NegativeValueError = "Negative value is not allowed";
    }

    /// <summary>
    /// Size caps for the lists of recent projects and recent configurations, ten each.
    /// </summary>
    class OptionsConstants
    {
        public OptionsConstants ()
        {
        }
        public readonly static int MaxRecentProjectCount = 10;
        public readonly static int MaxRecentConfigCount = 10;
    }
}
