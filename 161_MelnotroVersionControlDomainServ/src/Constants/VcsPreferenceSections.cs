/*
 * Defines preference section names as string constants, so every caller uses the same spelling for
 * each section.
 */
namespace Melnotro.VersionControl.DomainServices.Constants;
public static class VcsPreferenceSections
{
    public const string DesignVaults = "DesignVaults";
    public const string LocalHistory = "LocalHistory";
    public const string StorageManager = "StorageManager";
    /// <summary>
    /// The stored value is capitalised SVNDbLib, unlike this constant's own name.
    /// </summary>
    public const string SvnDbLib = "SVNDbLib";
    public const string Providers = "Providers";
}
