/*
 * Gives the current and default local history preferences, and stores a changed set through
 * SaveSettings.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IPreferencesLocalHistoryService
    {
        void SaveSettings(ILocalHistoryPreferences localHistory);
        ILocalHistoryPreferences GetLocalHistoryPreferences();
        ILocalHistoryPreferences GetDefaultLocalHistoryPreferences();
    }
}
