/*
 * Gives the current and default SVN libraries preferences, and stores a changed set through
 * SaveSettings.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IPreferencesSvnLibrariesService
    {
        ISvnLibrariesPreferences GetDefaultSvnLibrariesPreferences();
        ISvnLibrariesPreferences GetSvnLibrariesPreferences();
        void SaveSettings(ISvnLibrariesPreferences svnLibrariesPreferences);
    }
}
