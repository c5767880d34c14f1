namespace Melnotro.WhereUsed;

/// <summary>
/// The texts the where-used rows show (the part's resources, written from their names).
/// </summary>
internal static class I18nResources
{
    public static string WhereUsedErrorMessage => "No preview is available for a project template.";
}
