/*
 * Unprefixed local setting keys, unlike the "MCAD." server keys.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public static class MCADSettingKeys
{
    public const string CompanyComponentId = "CompanyComponentId";
    public const string DMSModelName = "DMSMODELNAME";
}
