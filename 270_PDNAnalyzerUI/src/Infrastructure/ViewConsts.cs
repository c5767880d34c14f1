/*
 * Holds shared default sizes for dialog windows and sections, plus the string names of UI
 * commands, as compile-time constants.
 */
namespace PDNAnalyzer.UI.Infrastructure;

public static class ViewConsts
{
    /// <summary>
    /// Because these are const, their values are copied into any assembly that uses them at build
    /// time, so changing one requires rebuilding those assemblies.
    /// </summary>
    public const int DefaultWindowSelectorWidth = 440;
    public const int DefaultWindowSelectorHeight = 380;

    public const int DefaultWindowSourceWidth = 550;

    public const int DefaultWindowVoltageSourceHeight = 440;

    public const int DefaultWindowResistorHeight = 440;

    public const int DefaultWindowCurrentHeight = 440;

    public const int DefaultWindowVRMHeight = 460;

    public const int DefaultWindowSMPSVRMHeight = 490;

    public const int DefaultWindowSMPSSenseHeight = 540;

    public const int DefaultExtendedNetSectionHeight = 100;

    public const int DefaultAutoRecognitionSettingsWidth = 440;
    public const int DefaultAutoRecognitionSettingsHeight = 380;

    /// <summary>
    /// Command names used as string keys; each value equals its constant's name without the Command
    /// suffix.
    /// </summary>
    public static class Commands
    {
        public const string ChangeMeasurementUnitsCommand = "ChangeMeasurementUnits";
        public const string SwitchToTreeViewCommand = "SwitchToTreeView";
        public const string SwitchToPlainViewCommand = "SwitchToPlainView";
        public const string SwitchToReportViewCommand = "SwitchToReportView";
        public const string SwitchToFullReportViewCommand = "SwitchToFullReportView";
        public const string SaveTemplateToFileCommand = "SaveTemplateToFile";
        public const string LoadTemplateFromFileCommand = "LoadTemplateFromFile";
        public const string SaveTemplateCopyToFileCommand = "SaveTemplateCopyToFile";
        public const string ManageNetsCommand = "ManageNets";
        public const string AutorecognitionTopologyCommand = "AutorecognitionTopology";
        public const string AnalyzeNetworkCommand = "AnalyzeNetwork";
        public const string CancelAnalyzeCommand = "CancelAnalyze";
        public const string ExportToServerCommand = "ExportToServer";
    }
}
