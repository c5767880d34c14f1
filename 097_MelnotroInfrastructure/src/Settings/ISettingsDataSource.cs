namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// Settings sections as objects over a storage: changes are kept until CommitChanges writes
    /// them.
    /// </summary>
    public interface ISettingsDataSource
    {
        bool HasChanges { get; }

        /// <summary>
        /// The section, or null when it is not stored or holds data of another type.
        /// </summary>
        SettingsSection<T> GetSection<T>(SettingsSectionId sectionId);

        void UpdateSection<T>(SettingsSection<T> section);

        void CommitChanges();

        /// <summary>
        /// Forgets the sections read and the changes not committed, so the next reads come from the
        /// storage.
        /// </summary>
        void Invalidate();
    }
}
