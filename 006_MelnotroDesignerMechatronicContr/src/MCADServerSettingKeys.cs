/*
 * Server setting key strings for MCAD features, all prefixed with "MCAD." and shaped as keyName
 * arguments for the IServerSettingsService getters. The constant names do not always repeat the
 * key text, as MCADModelName shows.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public static class MCADServerSettingKeys
{
    public const string EnableComponentsRecognition = "MCAD.EnableComponentsRecognition";
    public const string MCompanyComponentId = "MCAD.MCompanyComponentID";
    public const string ECompanyComponentId = "MCAD.ECompanyComponentID";
    public const string EnableMCADModelsUsage = "MCAD.EnableMCADModelsUsage";
    public const string MCADModelName = "MCAD.ECompParameterWithMCADModelName";
    public const string MComponentRecognitionType = "MCAD.MComponentRecognitionType";
    public const string EComponentModelNamingType = "MCAD.EComponentModelNamingType";
    public const string ComponentModelNamingCustomPropertyName = "MCAD.EComponentModelNamingCustomPropertyName";
}
