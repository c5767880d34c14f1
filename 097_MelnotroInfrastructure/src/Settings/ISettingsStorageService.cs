namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// Where settings sections are kept.
    /// </summary>
    public interface ISettingsStorageService
    {
        /// <summary>
        /// The stored section, or null when there is none (or it can not be read).
        /// </summary>
        SettingsSectionDto GetSection(SettingsSectionId sectionId);

        void UpdateSection(SettingsSectionDto section);

        void RemoveSection(SettingsSectionId sectionId);
    }
}
