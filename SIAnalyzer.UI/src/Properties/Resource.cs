/*
 * Exposes the SI analyzer UI's localized strings as static properties, each reading its key from
 * one shared ResourceManager. The manager is made on first use from the embedded resource base
 * name and the assembly of this class; every property then calls GetString with its own name as
 * key and the optional Culture. Nothing is cached here beyond the manager itself, so a change of
 * Culture affects the next read of any property.
 */
using System.Globalization;
using System.Resources;

namespace SIAnalyzer.UI.Properties;

/// <summary>
/// The SI analyzer UI's texts (Resource.resx beside this file). The first commit held neither the
/// designer nor the .resx: the texts are plain working values chosen from their names.
/// </summary>
public static class Resource
{
    /// <summary>
    /// Backing field of ResourceManager; null until the first property read creates it.
    /// </summary>
    private static ResourceManager resourceManager;

    /// <summary>
    /// The base name must equal the embedded resource's full name; when no resources of that name
    /// are found, GetString throws MissingManifestResourceException rather than returning null.
    /// </summary>
    public static ResourceManager ResourceManager =>
        resourceManager ??= new ResourceManager("SIAnalyzer.UI.Properties.Resource", typeof(Resource).Assembly);

    /// <summary>
    /// Null by default, which makes GetString use the thread's current UI culture; setting it
    /// forces one culture for every later lookup.
    /// </summary>
    public static CultureInfo Culture { get; set; }

    /// <summary>
    /// Each property's key is spelled the same as the property; if the two drift apart, the lookup
    /// finds nothing and the property returns null.
    /// </summary>
    public static string EpScanPanelForm_EndValueMustBeBetweenMinAndMax => ResourceManager.GetString("EpScanPanelForm_EndValueMustBeBetweenMinAndMax", Culture);

    /// <summary>
    /// Read again on every access, so a culture change between two reads can give two different
    /// texts.
    /// </summary>
    public static string EpScanPanelForm_EndValueMustBeGreaterThanStartValue => ResourceManager.GetString("EpScanPanelForm_EndValueMustBeGreaterThanStartValue", Culture);

    public static string EpScanPanelForm_LowerTolerance => ResourceManager.GetString("EpScanPanelForm_LowerTolerance", Culture);

    public static string EpScanPanelForm_MaxDelay => ResourceManager.GetString("EpScanPanelForm_MaxDelay", Culture);

    public static string EpScanPanelForm_StartValueMustBeBetweenMinAndMax => ResourceManager.GetString("EpScanPanelForm_StartValueMustBeBetweenMinAndMax", Culture);

    public static string EpScanPanelForm_StartValueMustBeLessThanEndValue => ResourceManager.GetString("EpScanPanelForm_StartValueMustBeLessThanEndValue", Culture);

    public static string EpScanPanelForm_UpperTolerance => ResourceManager.GetString("EpScanPanelForm_UpperTolerance", Culture);

    public static string EpScanPanelForm_Z0Target => ResourceManager.GetString("EpScanPanelForm_Z0Target", Culture);

    /// <summary>
    /// Keys from here on share the SIAnalyzer_ prefix; lookup is by exact key, and ResourceManager
    /// ignores case only when its IgnoreCase is set.
    /// </summary>
    public static string SIAnalyzer_AllNets => ResourceManager.GetString("SIAnalyzer_AllNets", Culture);

    public static string SIAnalyzer_AllowableLoss => ResourceManager.GetString("SIAnalyzer_AllowableLoss", Culture);

    public static string SIAnalyzer_Analyzing => ResourceManager.GetString("SIAnalyzer_Analyzing", Culture);

    public static string SIAnalyzer_AssignSpecification => ResourceManager.GetString("SIAnalyzer_AssignSpecification", Culture);

    public static string SIAnalyzer_AtLeastOneBound => ResourceManager.GetString("SIAnalyzer_AtLeastOneBound", Culture);

    public static string SIAnalyzer_ChooseWhether => ResourceManager.GetString("SIAnalyzer_ChooseWhether", Culture);

    public static string SIAnalyzer_CopySuffix => ResourceManager.GetString("SIAnalyzer_CopySuffix", Culture);

    public static string SIAnalyzer_Delay => ResourceManager.GetString("SIAnalyzer_Delay", Culture);

    public static string SIAnalyzer_Failed => ResourceManager.GetString("SIAnalyzer_Failed", Culture);

    public static string SIAnalyzer_GenerateReport => ResourceManager.GetString("SIAnalyzer_GenerateReport", Culture);

    public static string SIAnalyzer_GeneratingReport => ResourceManager.GetString("SIAnalyzer_GeneratingReport", Culture);

    public static string SIAnalyzer_Impedance => ResourceManager.GetString("SIAnalyzer_Impedance", Culture);

    public static string SIAnalyzer_InsertionLosses => ResourceManager.GetString("SIAnalyzer_InsertionLosses", Culture);

    public static string SIAnalyzer_Loading => ResourceManager.GetString("SIAnalyzer_Loading", Culture);

    public static string SIAnalyzer_LossesChartArgumentLabel => ResourceManager.GetString("SIAnalyzer_LossesChartArgumentLabel", Culture);

    public static string SIAnalyzer_LossesChartArgumentUnit => ResourceManager.GetString("SIAnalyzer_LossesChartArgumentUnit", Culture);

    public static string SIAnalyzer_LossesChartValueLabel => ResourceManager.GetString("SIAnalyzer_LossesChartValueLabel", Culture);

    public static string SIAnalyzer_LossesChartValueUnit => ResourceManager.GetString("SIAnalyzer_LossesChartValueUnit", Culture);

    public static string SIAnalyzer_ManageNets => ResourceManager.GetString("SIAnalyzer_ManageNets", Culture);

    public static string SIAnalyzer_ManageSpecifications => ResourceManager.GetString("SIAnalyzer_ManageSpecifications", Culture);

    public static string SIAnalyzer_NameCannotBeEmpty => ResourceManager.GetString("SIAnalyzer_NameCannotBeEmpty", Culture);

    public static string SIAnalyzer_NameIsUsedPlease => ResourceManager.GetString("SIAnalyzer_NameIsUsedPlease", Culture);

    /// <summary>
    /// The three NeedToBe keys are separate lookups, each resolved on its own against the same
    /// culture.
    /// </summary>
    public static string SIAnalyzer_NeedToBeV1 => ResourceManager.GetString("SIAnalyzer_NeedToBeV1", Culture);

    public static string SIAnalyzer_NeedToBeV2 => ResourceManager.GetString("SIAnalyzer_NeedToBeV2", Culture);

    public static string SIAnalyzer_NeedToBeV3 => ResourceManager.GetString("SIAnalyzer_NeedToBeV3", Culture);

    /// <summary>
    /// Like every key here, this one is read as a whole text; any number in its name is part of the
    /// key, not a value the code checks.
    /// </summary>
    public static string SIAnalyzer_RangeExceeded20GHz => ResourceManager.GetString("SIAnalyzer_RangeExceeded20GHz", Culture);

    public static string SIAnalyzer_ReportSettings => ResourceManager.GetString("SIAnalyzer_ReportSettings", Culture);

    public static string SIAnalyzer_ReturnLosses => ResourceManager.GetString("SIAnalyzer_ReturnLosses", Culture);

    public static string SIAnalyzer_ReviewAndResolve => ResourceManager.GetString("SIAnalyzer_ReviewAndResolve", Culture);

    /// <summary>
    /// Chart label and unit texts come as separate keys, so each can be translated on its own.
    /// </summary>
    public static string SIAnalyzer_TdrChartArgumentLabel => ResourceManager.GetString("SIAnalyzer_TdrChartArgumentLabel", Culture);

    public static string SIAnalyzer_TdrChartArgumentUnit => ResourceManager.GetString("SIAnalyzer_TdrChartArgumentUnit", Culture);

    public static string SIAnalyzer_TdrChartValueLabel => ResourceManager.GetString("SIAnalyzer_TdrChartValueLabel", Culture);

    public static string SIAnalyzer_TdrChartValueUnit => ResourceManager.GetString("SIAnalyzer_TdrChartValueUnit", Culture);

    public static string SIAnalyzer_Untitled => ResourceManager.GetString("SIAnalyzer_Untitled", Culture);

    public static string SIAnalyzer_UpToFrequency => ResourceManager.GetString("SIAnalyzer_UpToFrequency", Culture);

    /// <summary>
    /// The last key; a property added below needs a matching entry in the resource file under the
    /// same name, or it reads as null.
    /// </summary>
    public static string SIAnalyzer_ValueOf => ResourceManager.GetString("SIAnalyzer_ValueOf", Culture);

}
