/*
 * Holds the fixed user-facing texts of the PDN Analyzer services. These are readiness and
 * validation messages for models, result error formats with String.Format placeholders, layer
 * stackup errors, and the file names and progress messages of a solver run. Every member is a
 * static readonly string, so callers read them without an instance. The class has no access
 * modifier and so is internal to its assembly.
 */
namespace PDNA.Services
{
    class ModelErrorMessages
    {
        public static readonly string InvalidADNumberErrorMessage = "The minimum version number of Melnotro Designer to run PDN Analyzer is 16.0.8";

        public static readonly string LicenseNotActivatedMessage = "PDN Analyzer functionality is not activated";

        public static readonly string FreeProjectErrorMessage = "Error: Document must be part of a project.";

        public static readonly string NoPCBFileOpenedErrorMessage = "Error: There is no PCB document opened in current project.";

        public static readonly string NotSupportedDocKindErrorMessage = "Error: PDN Analyzer can not run with this document.";

        public static readonly string SimulateReadyMessage = "Ready to simulate";

        public static readonly string SimulateNoSinkMessage = "No current sink load";

        public static readonly string SimulateSourceMissingMessage = "Source missing";

        public static readonly string SimulateLoadMissingMessage = "Loads missing";

        public static readonly string SimulateSourcePowerMissingMessage = "Source power net missing";

        public static readonly string SimulateLoadPowerMissingMessage = "Loads power net missing";

        public static readonly string SimulateGroundMissingMessage = "Ground net missing";

        public static readonly string PowerComponentMissingMessage = "Power component missing";

        public static readonly string PowerPinsMissingMessage = "Power component pin(s) missing";

        public static readonly string GroundComponentMissingMessage = "Ground component missing";

        public static readonly string GroundPinsMissingMessage = "Ground component pin(s) missing";

        public static readonly string LoadZeroAmpErrorMessage = "Current sink has zero amperage";

        /// <summary>
        /// Phrased as a question, so it is shown where the user can answer yes or no.
        /// </summary>
        public static readonly string TooManyNetsWarningMessage = "Many nets between source and loads, proceed with simulation?";

        /// <summary>
        /// Takes three arguments: {0} is the source shown in angle brackets, {1} the allowed and
        /// {2} the actual magnitude, e.g. A, 2 and 3 give "Source &lt;A&gt; ... Allowed: 2, Actual:
        /// 3".
        /// </summary>
        public static readonly string SourceCurrentResultErrorMessage = "Error: Source <{0}> exceeded max allowed PWR supply DC current magnitude. Allowed: {1}, Actual: {2}";

        public static readonly string SourcePwrPinResultErrorMessage = "Error: Source <{0}> exceeded max allowed PWR pin current magnitude. Allowed: {1}, Actual: {2}";

        public static readonly string SourceGndPinResultErrorMessage = "Error: Source <{0}> exceeded max allowed GND pin current magnitude. Allowed: {1}, Actual: {2}";

        /// <summary>
        /// Uses the same three-placeholder layout as the source messages, but reports a load whose
        /// voltage fell below the minimum.
        /// </summary>
        public static readonly string LoadResultErrorMessage = "Error: Load <{0}> did not meet minimum required DC Voltage magnitude. Minimum: {1}, Actual: {2}";

        /// <summary>
        /// {0} receives the layer name, and the dielectric constant message below uses the same
        /// single placeholder.
        /// </summary>
        public static readonly string LayerThicknessisZeroErrorMessage = "Invalid layer stackup: the thickness of layer '{0}' is zero";

        public static readonly string LayerDielectricConstantLessThanOneErrorMessage = "Invalid layer stackup: the dielectric constant of layer '{0}' is less than 1";

        #region SolverScript Service

        /// <summary>
        /// NoMeshResultFile is built from this name, so renaming it also changes that message.
        /// </summary>
        public static readonly string MeshFileName = "fields.json";

        public static readonly string VoltageCurrentResultFile = "volt_curr.csv";

        public static readonly string RunSuccessfulMessage = "Simulation completed successfully";

        public static readonly string RunCompleteWithErrorMessage = "Simulation completed with errors";

        public static readonly string RunFailedMessage = "Simulation failed, see details in the message panel";

        public static readonly string RunCancelledMessage = "Simulation cancelled";

        public static readonly string GenerateODBMessage = "Generating ODB++ files...";

        public static readonly string GenerateSettingsMessage = "Generating simulate settings file...";

        public static readonly string RunSolverMessage = "Running PIDC solver...";

        public static readonly string NoResultFolder = "Can't find the result folder";

        /// <summary>
        /// Static field initializers run in textual order, so VoltageCurrentResultFile must stay
        /// declared above this line. If it were moved below, it would still be null here and the
        /// message would read only " doesn't exist".
        /// </summary>
        public static readonly string NoResultFile = VoltageCurrentResultFile + " doesn't exist";

        /// <summary>
        /// Built the same way from MeshFileName and bound by the same ordering rule.
        /// </summary>
        public static readonly string NoMeshResultFile = MeshFileName + " doesn't exist";

        #endregion
    }
}
